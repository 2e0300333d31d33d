using UnityEngine;

public class SquareScript : MonoBehaviour {

	public Board boardScript;
	public GameObject[,] movement;
	public GameObject[,] attack;
	public GameObject[,] heal;
	public Transform pieceOnSquare;
	public Transform queenCursor;
	public int row;
	public int column;
	public int pathable;

	// Use this for initialization
	void Start () {
		// Cached once here; OnMouseDown and OnMouseEnter use these, so they must not run before
		// Start.
		movement = GameObject.Find("Movement Grid").GetComponent<Board>().GetBoard();
	 	heal = GameObject.Find("Heal Grid").GetComponent<Board>().GetBoard();
   	 	attack = GameObject.Find("Attack Grid").GetComponent<Board>().GetBoard();
	   	boardScript = GameObject.Find ("Board").GetComponent<Board>();
		queenCursor = GameObject.Find ("Queen Cursor").transform;
		
	}
	
	// Update is called once per frame
	void Update () {
			
	}


	void OnMouseDown(){
		if(boardScript.selectedPiece == null) return;
		// The attack grid is indexed by mouseX and mouseY from the last OnMouseEnter, not by this
		// square's row and column. Pathable holds the number of the player on the square, 0 if
		// empty, so only squares held by the other side are attacked.
		if(boardScript.selectedPiece.player == 1 && pathable == 2 && attack[boardScript.mouseX, boardScript.mouseY].renderer.enabled){
			boardScript.selectedPiece.Attack(attack[boardScript.mouseX, boardScript.mouseY].transform.position, row, column); //player should not be able to attack their own pieces
		}
		else if(boardScript.selectedPiece.player == 2 && pathable == 1 && attack[boardScript.mouseX, boardScript.mouseY].renderer.enabled){
			boardScript.selectedPiece.Attack(attack[boardScript.mouseX, boardScript.mouseY].transform.position, row, column); //player should not be able to attack their own pieces
		}
		// The move needs both a lit movement tile and the selected piece's side having the turn.
		if(movement[boardScript.mouseX, boardScript.mouseY].renderer.enabled && boardScript.selectedPiece.player == boardScript.playerTurn){ //movement[boardScript.mouseX, boardScript.mouseY].renderer.enabled is only true if the piece can make this move
			// Must run before squareBufferEnd is read below; [0] becomes currentY and [1]
			// currentX, which must match row and column.
			boardScript.setSquareBufferEnd(); //sets square buffer end to the coordinates of this square
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().SetTarget(transform.position, row, column);
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().Reset(false);
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().currentY= boardScript.squareBufferEnd[0];
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().currentX = boardScript.squareBufferEnd[1];
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().row = row; //sets shared piece script row and column vars
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().column = column; //sets shared piece script row and column vars
			if(boardScript.playerTurn == 1){
				boardScript.resetPathable();
				boardScript.changePathable();
			}
			else{
				boardScript.resetPathable();
				boardScript.changePathable();
			}
			boardScript.selectedPiece = null; // Set to null so you can't move around twice in one turn
		}
		else if(boardScript.selectedPiece != null){
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().Reset(false);
			boardScript.AttackMode(boardScript.selectedPiece.player, true); //updates pathable with what the current player can attack NOW
			boardScript.selectedPiece.GetComponent<PieceMoveScript>().RecallGUI();
		}
	}
	
	void OnMouseEnter(){
		// mouseX takes the row and mouseY the column, so every grid is indexed [row, column].
		boardScript.mouseX = GetRow(); 		boardScript.mouseY = GetColumn();
		if(attack[boardScript.mouseX, boardScript.mouseY].renderer.enabled && boardScript.selectedPiece.pieceType == "Queen"){
				queenCursor.transform.position = transform.position;
		}
	}
	 
	void OnMouseExit(){
	}
	
	public void SetRow(int newRow){
		row = newRow;
	}
	
	public int GetRow(){
		return row;
	}
	
	public void SetColumn(int newColumn){
		column = newColumn;
	}
	
	public int GetColumn(){
		return column;
	}
	
}
