using UnityEngine;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One node of the move tree. Layer 0 of a state holds the side ("1" or "2") and layer 1 the piece
/// type. A child records where the piece ends up (moveCoord), what it hits (attackCoord) and the
/// score from Eval.
/// </summary>
public class Node : MonoBehaviour {

	//do not assign, make new vector2
	public Vector2 moveCoord;
	public Vector2 attackCoord;
	//+1 for damage taken, -1 for death, 0 for nothing
	public int evalScore;
	//keeps track of parent's state
	public Node parent;
	//list of children
	public ArrayList children;
	//the best solution!
	public Node bestMove;
	//the top node of the parse tree
	public static Node rootNode;
	//board state for this node
	private string [, ,] currentState;
	//are you trying to minimize opponent's health, or are you trying to max own health?
	public string minmax;
	public Node nodePrefab;
	//whose turn?
	public string playerTurn;
	public string opponentTurn;
	//what piece?
	public string pieceType;
	public Node newNode;
	public string quad;
	public Node[] kids;
	private static Dictionary<string, int> g;
	private static Dictionary<string, int> h;
	private static Dictionary<string, int> k;

	// Use this for initialization
	void Start () {

		kids = new Node[100];

	}

	// Update is called once per frame
	void Update () {

	}

	// Print the kids of a node
	public void PrintKids(){
		for (int i = 0; i < children.Count; i ++) {
			print (i);
		}
	}

	/*
	 * thisParent = if this is the first node ever, it'll have null parents.
	 */
	//initializes the node, able to get rid of things if they don't matter
	public void Initialize(string piece, Node thisParent, Vector2 move, Vector2 attack, int score, string [, ,] state){

		//is this the root node? (yes if there are no parents lol)
		if (thisParent == null) {
			// rootNode is static and shared by every node; the newest parentless node replaces it,
			// and parent is left untouched.
			rootNode = this;
		} else {
			parent = thisParent;
		}

		//keep all nodes under one object in the hierarchy
		this.transform.parent = AIScript.script.rootkeeper.transform;

		this.pieceType = piece;
		this.moveCoord = move;
		this.attackCoord = attack;
		this.evalScore = score;
		children = new ArrayList ();
		//is this even worth it?
		if (evalScore != -1) {
			thisParent.AddChild (this);
		}
		// The array is stored as given, not copied. Children made from one destination share it,
		// so no node may edit it in place; move generation only ever edits a MakeCopy.
		this.currentState = state;

		if (parent != null) {
			// Levels alternate between max and min, so a child's playerTurn is always its parent's
			// opponentTurn. A child built from an attack therefore sees the attacked side as its
			// own playerTurn. The queen splash in IsPieceTaken and QueenTargets both count that
			// side.
			if (parent.minmax == "min") {
				minmax = "max";
			} else {
				minmax = "min";
			}
		} else {
			//is the root node
			minmax = "max";
		}

		//whoever is max is player, because it seems more intuitive when debugging
		if (minmax == "max") {
			// The root is max, so the root moves side "2" and every min level moves side "1".
			playerTurn = "2";
			opponentTurn = "1";
		} else {
			playerTurn = "1";
			opponentTurn = "2";
		}

		// actually run the heuristic for this piece
		if (this != rootNode) {
			// Eval runs last because it reads playerTurn, attackCoord and currentState, all set
			// above. The root is skipped since it carries no move or attack of its own.
			Eval ();
		}

	}

	// This function is just for troubleshooting my code.
	private void printstate(){
		// Walks rows and columns 1 to 8, printing the side and then the type of each square.
		for (int i = 1; i < 9; i++) {
			print ("row " + i);
			for (int j = 1; j < 9; j++) {
				print (currentState [i, j, 0]);
				print (currentState [i, j, 1]);
			}
		}

	}

	//adds a childNode to this node
	private void AddChild(Node child){
		children.Add (child);
	}

	/* This bad boy evaluates each node, assigning it points (and therefore choosing the best moves).
	 * It's divided into subsections based on which piece is playing
	 */
	public void Eval(){

		// The raw score is the number of hits (a bishop can bring several, the king brings
		// HealCheck's 20), scaled per piece type. Example: a rook hit scores 1*5 = 5, and 5 + 30 =
		// 35 if it kills a queen. A king heal scores 20*5 = 100. A score of 0 skips the board
		// lookup.
		switch (pieceType) {

		case "Rook":
			//points for attacking
			evalScore = evalScore * 5;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (5);
			}
			break;
		case "Knight":
			//points for attacking
			evalScore = evalScore * 2;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (100);
			}
			break;
		case "Pawn":
			//points for attacking
			evalScore = evalScore * 15;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (15);
			}
			break;
		case "Bishop":
			//points for attacking
			evalScore = evalScore * 4;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (4);
			}
			break;
		case "Queen":
			//points for attacking
			evalScore = evalScore * 10;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (10);
			}
			break;
		case "King":
			//points for attacking
			evalScore = evalScore * 5;
			//check to see if the attack killed
			if (evalScore != 0) {
				IsPieceTaken (5);
			}
			break;
		}
	}

	//checks to see if a piece HP hits 0-- rewards points for piece taken.
	public void IsPieceTaken(int damage){
		// HP is read from the live board at attackCoord, not from currentState, so the kill check
		// uses the pieces' present HP whatever the tree has simulated. The square must hold a
		// piece with CombatMechanics and PieceMoveScript. damage is the fixed hit per piece type:
		// a target at HP 5 dies to a rook (5) but not to a bishop (4).
		Transform onPeice = Board.script.thisBoard [(int)attackCoord.x, (int)attackCoord.y].GetComponent<SquareScript> ().pieceOnSquare;
		// if a piece died
		if (onPeice.GetComponent<CombatMechanics> ().HP - damage <= 0) {
			evalScore += PieceValue (onPeice.GetComponent<PieceMoveScript> ().pieceType);
		}

		/* When you're attacking the queen, you also hit every space next to it. This is a huge heuristic!
		 * a) The piece being attacked and the ones left and right of it
		 * b) The piece above the one being attacked
		 * c) The piece below the one being attacked
		 * d) The place the queen lands. (Handled already)
		 */ 
		if (pieceType == "Queen") {
			// Splash squares are matched against this node's playerTurn and use the same damage as
			// the main hit.
			for (int i = -1; i < 2; i++) {
				//a)
				if (currentState [(int)attackCoord.x+i, (int)attackCoord.y, 0] == playerTurn && Board.script.thisBoard [(int)attackCoord.x+i, (int)attackCoord.y].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<CombatMechanics> ().HP - damage <= 0) {
					evalScore += PieceValue (Board.script.thisBoard [(int)attackCoord.x+i, (int)attackCoord.y].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<PieceMoveScript> ().pieceType);
				}
			}
			//b)
			if (currentState [(int)attackCoord.x, (int)attackCoord.y+1, 0] == playerTurn && Board.script.thisBoard [(int)attackCoord.x, (int)attackCoord.y+1].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<CombatMechanics> ().HP - damage <= 0) {
				evalScore += PieceValue (Board.script.thisBoard [(int)attackCoord.x, (int)attackCoord.y+1].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<PieceMoveScript> ().pieceType);
			}
			//c)
			if (currentState [(int)attackCoord.x, (int)attackCoord.y-1, 0] == playerTurn && Board.script.thisBoard [(int)attackCoord.x, (int)attackCoord.y-1].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<CombatMechanics> ().HP - damage <= 0) {
				evalScore += PieceValue (Board.script.thisBoard [(int)attackCoord.x, (int)attackCoord.y-1].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<PieceMoveScript> ().pieceType);
			}
		}
	}


	// Constant definition for each piece
	public int PieceValue(string type){
		// Points added for a kill. The king's 1000 far outweighs a kill of any other single piece;
		// unknown types add nothing.
		int val;
		switch (type) {

		case "Rook":
			val = 25;
			break;
		case "Knight":
			val = 23;
			break;
		case "Pawn":
			val = 20;
			break;
		case "Bishop":
			val = 23;
			break;
		case "Queen":
			val = 30;
			break;
		case "King":
			val = 1000;
			break;
		default:
			val = 0;
			break;
		}
		return val;
	}


	// This creates nodes for every move.
	public void GenMoves(){
		// Board coordinates run from 1 to 8 in both directions and index 0 is never scanned, which
		// lets Vector2.zero serve as the no-attack marker.
		for (int i = 1; i < 9; i++) {
			for (int j = 1; j < 9; j++) {
				//if it's the right color
				if (currentState [i, j, 0] == playerTurn) {

					switch (currentState [i, j, 1]) {

					//for rook positintns:
					case "Rook":
						// playerPieces is indexed by type: 0 pawn, 1 knight, 2 bishop, 3 rook, 4
						// queen, 5 king. A type whose piece there has no HP left generates no
						// moves. Each piece starts from its own copy of currentState, so one
						// piece's moves never reach another's.
						if (AIScript.script.playerPieces [3].GetComponent<CombatMechanics> ().HP > 0) {
							RookMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;

					//for knights
					case "Knight":
						if (AIScript.script.playerPieces [1].GetComponent<CombatMechanics> ().HP > 0) {
							KnightMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;

					//Pawn
					case "Pawn":
						if (AIScript.script.playerPieces [0].GetComponent<CombatMechanics> ().HP > 0) {
							PawnMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;

					//Bishop
					case "Bishop":
						if (AIScript.script.playerPieces [2].GetComponent<CombatMechanics> ().HP > 0) {
							BishopMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;

					//Queen
					case "Queen":
						if (AIScript.script.playerPieces [4].GetComponent<CombatMechanics> ().HP > 0) {
							QueenMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;

					//KING
					case "King":
						if (AIScript.script.playerPieces [5].GetComponent<CombatMechanics> ().HP > 0) {
							KingMoveFirst (AIScript.script.MakeCopy (currentState), i, j);
						}
						break;
					}
				}
			}
		}

	}

	//moves
	public void RookMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		//up
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (y + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x, y + i, 0] != "1" && copiedState[x,y+i,0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x, y + i, 0] = playerTurn;
					copiedState [x, y + i, 1] = copiedState [x, y, 1];
					RookAttack (copiedState, x, y + i);
				} else {
					break;
				}
			}
		}
		//down
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (y - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x, y - i, 0] != "1" && copiedState[x,y-i,0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x, y - i, 0] = playerTurn;
					copiedState [x, y - i, 1] = copiedState [x, y, 1];
					RookAttack (copiedState, x, y - i);
				} else {
					break;
				}
			}
		}
		//left
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (x - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x - i, y, 0] != "1" && copiedState[x-i,y,0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x -i, y, 0] = playerTurn;
					copiedState [x -i, y, 1] = copiedState [x, y, 1];
					RookAttack (copiedState, x-i, y);
				} else {
					break;
				}
			}
		}
		//right
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (x + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x + i, y, 0] != "1" && copiedState[x+i,y,0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x + i, y, 0] = playerTurn;
					copiedState [x + i, y, 1] = copiedState [x, y, 1];
					RookAttack (copiedState, x+i, y);
				} else {
					break;
				}
			}
		}
		// push a null onto the stack so that the rook tries it's best to stay close
		copiedState = AIScript.script.MakeCopy (state);
		// Staying put still gets an attack step, so attacks from the current square are considered
		// too.
		RookAttack (copiedState, x, y);
	}

	public void RookAttack(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		//up
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (y + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be an opponent
				if (copiedState [x, y + i, 0] == opponentTurn) {
					// The spawn position and rotation only matter until Initialize reparents the
					// node.
					newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
					AddChild (newNode);
					newNode.Initialize ("Rook", this, new Vector2 (x, y), new Vector2 (x, (y + i)), 1, state);
					break;
				}
			}
		}
		//down
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (y - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be an opponent
				if (copiedState [x, y - i, 0] == opponentTurn) {
					newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
					AddChild (newNode);
					newNode.Initialize ("Rook", this, new Vector2 (x, y), new Vector2 (x, (y - i)), 1, state);
					break;
				}
			}
		}
		//left
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (x - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be an opponent
				if (copiedState [x - i, y, 0] == opponentTurn) {
					newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
					AddChild (newNode);
					newNode.Initialize ("Rook", this, new Vector2 (x, y), new Vector2 ((x-i), y), 1, state);
					break;
				}
			}
		}
		//right
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (x + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be an opponent
				if (copiedState [x + i, y, 0] == opponentTurn) {
					newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
					AddChild (newNode);
					newNode.Initialize ("Rook", this, new Vector2 (x, y), new Vector2 ((x+i), y), 1, state);
					break;
				}
			}
		}
		//push a null onto the stack so that the rook tries it's best to stay close
		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		AddChild (newNode);
		newNode.Initialize ("Rook", this, new Vector2 (x, y), Vector2.zero, 0, state);
	}

	public void KnightMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		copiedState = AIScript.script.MakeCopy (state);
		//right and up
		if (x+2 < 9 && y+1 < 9 && copiedState [x+2, y+1, 0] != "1" && copiedState[x+2, y+1, 0] != "2") {
			// The vacated square is marked "0", which the empty tests treat like string.Empty.
			copiedState [x, y, 0] = "0";
			copiedState [x+2, y+1, 0] = playerTurn;
			copiedState [x+2, y+1, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x+2, y+1);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//right and down
		if (x+2 < 9 && y-1 > 0 && copiedState [x+2, y-1, 0] != "1" && copiedState[x+2, y-1, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x+2, y-1, 0] = playerTurn;
			copiedState [x+2, y-1, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x+2, y-1);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//up and right
		if (x+1 < 9 && y+2 < 9 && copiedState [x+1, y+2, 0] != "1" && copiedState[x+1, y+2, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x+1, y+2, 0] = playerTurn;
			copiedState [x+1, y+2, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x+1, y+2);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//down and right
		if (x+1 < 9 && y-2 > 0 && copiedState [x+1, y-2, 0] != "1" && copiedState[x+1, y-2, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x+1, y-2, 0] = playerTurn;
			copiedState [x+1, y-2, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x+1, y-2);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//left and up
		if (x-2 > 0 && y+1 < 9 && copiedState [x-2, y+1, 0] != "1" && copiedState[x-2, y+1, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x-2, y+1, 0] = playerTurn;
			copiedState [x-2, y+1, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x-2, y+1);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//left and down
		if (x-2 > 0 && y-1 > 0 && copiedState [x-2, y-1, 0] != "1" && copiedState[x-2, y-1, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x-2, y-1, 0] = playerTurn;
			copiedState [x-2, y-1, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x-2, y-1);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//up and left
		if (x-1 > 0 && y+2 < 9 && copiedState [x-1, y+2, 0] != "1" && copiedState[x-1, y+2, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x-1, y+2, 0] = playerTurn;
			copiedState [x-1, y+2, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x-1, y+2);
		}
		copiedState = AIScript.script.MakeCopy (state);
		//down and left
		if (x-1 > 0 && y-2 > 0 && copiedState [x-1, y-2, 0] != "1" && copiedState[x-1, y-2, 0] != "2") {
			copiedState [x, y, 0] = "0";
			copiedState [x-1, y-2, 0] = playerTurn;
			copiedState [x-1, y-2, 1] = copiedState [x, y, 1];
			KnightAttack (copiedState, x-1, y-2);
		}
		copiedState = AIScript.script.MakeCopy (state);
		// Attacks from the knight's current square, without moving.
		KnightAttack (copiedState, x, y);
	}

	public void KnightAttack(string [ , , ] state, int x, int y){

		//right
		if (x+2 < 9 && y+1 < 9 && state[x+2,y+1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x + 2, y + 1), 1, state);
		}
		if (x+2 < 9 && y-1 > 0 && state[x+2,y-1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x + 2, y - 1), 1, state);	
		}
		if (x+1 < 9 && y+2 < 9 && state[x+1,y+2, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x + 1, y + 2), 1, state);
		}
		if (x+1 < 9 && y-2 > 0 && state[x+1,y-2, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x + 1, y - 2), 1, state);
		}
		// left
		if (x-2 > 0 && y+1 < 9 && state[x-2,y+1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x - 2, y + 1), 1, state);
		}
		if (x-2 > 0 && y-1 > 0 && state[x-2 ,y-1, 0] == opponentTurn){
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x - 2, y - 1), 1, state);
		}
		if (x-1 > 0 && y+2 < 9 && state[x-1,y+2, 0] == opponentTurn){
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x - 1, y + 2), 1, state);
		}
		if (x-1 > 0 && y-2 > 0 && state[x-1,y-2, 0] == opponentTurn){
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Knight", this, new Vector2 (x, y), new Vector2 (x - 1, y - 2), 1, state);
		}

		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		newNode.Initialize ("Knight", this, new Vector2 (x, y), Vector2.zero, 0, state);
		AddChild (newNode);
	}


	public void PawnMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		// Covers the eight neighbours. i = j = 0 is the pawn's own square, which holds playerTurn
		// and fails the empty test, so staying put is handled by the call after the loop.
		for (int i = -1; i < 2; i++) {
			for (int j = -1; j < 2; j++) {
				copiedState = AIScript.script.MakeCopy (state);
				if (x + i > 0 && x + i < 9 && y + j > 0 && y + j < 9) {
					if (copiedState [x + i, y + j, 0] != "1" && copiedState [x + i, y + j, 0] != "2") {
						copiedState [x, y, 0] = "0";
						copiedState [x + i, y + j, 0] = playerTurn;
						copiedState [x + i, y + j, 1] = copiedState [x, y, 1];
						PawnAttack (copiedState, x + i, y + j);
					}
				}
			}
		}
		copiedState = AIScript.script.MakeCopy (state);
		PawnAttack (copiedState, x, y);
	}

	public void PawnAttack(string [ , , ] state, int x, int y){

		for (int i = -1; i < 2; i++) {
			for (int j = -1; j < 2; j++) {
				// Any adjacent opponent, diagonals included, is a target; the pawn's own square
				// never matches because it holds playerTurn.
				if (x + i > 0 && x + i < 9 && y + j > 0 && y + j < 9 && state[x+i,y + j, 0] == opponentTurn) {
					newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
					AddChild (newNode);
					newNode.Initialize ("Pawn", this, new Vector2 (x, y), new Vector2 (x+i, y +j), 1, state);
				}
			}
		}
		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		AddChild (newNode);
		newNode.Initialize ("Pawn", this, new Vector2 (x, y), Vector2.zero, 0, state);
	}

	//Bishops!
	public void BishopMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		//diagonal up right
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x + i < 9 && y + i < 9 && copiedState [x + i, y + i, 0] != "1" && copiedState[x+i, y+i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x + i, y + i, 0] = playerTurn;
				copiedState [x + i, y + i, 1] = copiedState [x, y, 1];
				BishopAttack (copiedState, x+i, y+i);
			} else {
				break;
			}
		}
		//diagonal down right
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x + i < 9 && y - i > 0 && copiedState [x + i, y - i, 0] != "1" && copiedState[x+i, y-i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x + i, y - i, 0] = playerTurn;
				copiedState [x + i, y - i, 1] = copiedState [x, y, 1];
				BishopAttack (copiedState, x+i, y-i);
			} else {
				break;
			}
		}
		//diagonal up left
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x - i > 0 && y + i < 9 && copiedState [x - i, y + i, 0] != "1" && copiedState[x-i, y+i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x - i, y + i, 0] = playerTurn;
				copiedState [x - i, y + i, 1] = copiedState [x, y, 1];
				BishopAttack (copiedState, x-i, y+i);
			} else {
				break;
			}
		}
		//diagonal down left
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x - i > 0 && y - i > 0 && copiedState [x - i, y - i, 0] != "1" && copiedState[x-i, y-i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x - i, y - i, 0] = playerTurn;
				copiedState [x - i, y - i, 1] = copiedState [x, y, 1];
				BishopAttack (copiedState, x-i, y-i);
			} else {
				break;
			}
		}
		copiedState = AIScript.script.MakeCopy (state);
		BishopAttack (copiedState, x, y);
	}

	public void BishopAttack(string [ , , ] state, int x, int y){

		int numUpLeft = 0;
		int numDownLeft = 0;
		int numUpRight = 0;
		int numDownRight = 0;
		int xUpLeft = 0;
		int yUpLeft = 0;
		int xDownLeft = 0;
		int yDownLeft = 0;
		int xUpRight = 0;
		int yUpRight = 0;
		int xDownRight = 0;
		int yDownRight = 0;

		// Every opponent square on each diagonal is counted, not just the first. The coordinates
		// kept are those of the farthest one, since a later i overwrites them. Example: opponents
		// 2 and 5 steps up-right give a score of 2 aimed at the one 5 steps away. Eval turns that
		// into 8 and checks a kill against that square only.
		for (int i = 1; i < 9; i++) {
			//diagonal up right
			if (x + i < 9 && y + i < 9 && state [x + i, y + i, 0] == opponentTurn) {
				numUpRight++;
				xUpRight = x + i;
				yUpRight = y + i;
			}
			//diagonal down right
			if (x + i < 9 && y - i > 0 && state [x + i, y - i, 0] == opponentTurn) {
				numDownRight++;
				xDownRight = x + i;
				yDownRight = y - i;
			}
			//diagonal up left
			if (x - i > 0 && y + i < 9 && state [x - i, y + i, 0] == opponentTurn) {
				numUpLeft++;
				xUpLeft = x - i;
				yUpLeft = y + i;
			}
			//diagonal down left
			if (x - i > 0 && y - i > 0 && state [x - i, y - i, 0] == opponentTurn) {
				numDownLeft++;
				xDownLeft = x - i;
				yDownLeft = y - i;
			}
		}
		if (numUpRight != 0) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Bishop", this, new Vector2 (x, y), new Vector2 (xUpRight, yUpRight), numUpRight, state);
		}
		if (numUpLeft != 0) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Bishop", this, new Vector2 (x, y), new Vector2 (xUpLeft, yUpLeft), numUpLeft, state);
		}
		if (numDownRight != 0) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Bishop", this, new Vector2 (x, y), new Vector2 (xDownRight, yDownRight), numDownRight, state);
		}
		if (numDownLeft != 0) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Bishop", this, new Vector2 (x, y), new Vector2 (xDownLeft, yDownLeft), numDownLeft, state);
		}
		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		AddChild (newNode);
		newNode.Initialize ("Bishop", this, new Vector2 (x, y), Vector2.zero, 0, state);
	}

	//This one's just a combination of the bishop and the rook!
	public void QueenMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		//up
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (y + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x, y + i, 0] != "1" && copiedState [x, y + i, 0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x, y + i, 0] = playerTurn;
					copiedState [x, y + i, 1] = copiedState [x, y, 1];
					QueenAttack (copiedState, x, y + i);
				} else {
					break;
				}
			}
		}
		//down
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (y - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x, y - i, 0] != "1" && copiedState [x, y - i, 0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x, y - i, 0] = playerTurn;
					copiedState [x, y - i, 1] = copiedState [x, y, 1];
					QueenAttack (copiedState, x, y - i);
				} else {
					break;
				}
			}
		}
		//left
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds

			if (x - i > 0) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x - i, y, 0] != "1" && copiedState [x - i, y, 0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x - i, y, 0] = playerTurn;
					copiedState [x - i, y, 1] = copiedState [x, y, 1];
					QueenAttack (copiedState, x - i, y);
				} else {
					break;
				}
			}
		}
		//right
		for (int i = 1; i < 9; i++) {
			//needs to be in-bounds
			if (x + i < 9) {
				copiedState = AIScript.script.MakeCopy (state);
				//needs to be empty
				if (copiedState [x + i, y, 0] != "1" && copiedState [x + i, y, 0] != "2") {
					copiedState [x, y, 0] = string.Empty;
					copiedState [x + i, y, 0] = playerTurn;
					copiedState [x + i, y, 1] = copiedState [x, y, 1];
					QueenAttack (copiedState, x + i, y);
				} else {
					break;
				}
			}
		}
		//diagonal up right
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x + i < 9 && y + i < 9 && copiedState [x + i, y + i, 0] != "1" && copiedState [x + i, y + i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x + i, y + i, 0] = playerTurn;
				copiedState [x + i, y + i, 1] = copiedState [x, y, 1];
				QueenAttack (copiedState, x + i, y + i);
			} else {
				break;
			}
		}
		//diagonal down right
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x + i < 9 && y - i > 0 && copiedState [x + i, y - i, 0] != "1" && copiedState [x + i, y - i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x + i, y - i, 0] = playerTurn;
				copiedState [x + i, y - i, 1] = copiedState [x, y, 1];
				QueenAttack (copiedState, x + i, y - i);
			} else {
				break;
			}
		}
		//diagonal up left
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x - i > 0 && y + i < 9 && copiedState [x - i, y + i, 0] != "1" && copiedState [x - i, y + i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x - i, y + i, 0] = playerTurn;
				copiedState [x - i, y + i, 1] = copiedState [x, y, 1];
				QueenAttack (copiedState, x - i, y + i);
			} else {
				break;
			}
		}
		//diagonal down left
		for (int i = 1; i < 9; i++) {
			copiedState = AIScript.script.MakeCopy (state);
			//needs to be in-bounds and empty
			if (x - i > 0 && y - i > 0 && copiedState [x - i, y - i, 0] != "1" && copiedState [x - i, y - i, 0] != "2") {
				copiedState [x, y, 0] = "0";
				copiedState [x - i, y - i, 0] = playerTurn;
				copiedState [x - i, y - i, 1] = copiedState [x, y, 1];
				QueenAttack (copiedState, x - i, y - i);
			} else {
				break;
			}
		}
		copiedState = AIScript.script.MakeCopy (state);
		QueenAttack (copiedState, x, y);
	}

	public void QueenAttack(string [ , , ] state, int x, int y){

		//up right diagonal
		if (x +1 < 9 && y + 1 < 9 && state [x + 1, y + 1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x + 1, y + 1), 1, state);
			// QueenTargets runs after Initialize, so its count is added after Eval's tenfold
			// multiply and after the kill check. Example: a hit that kills nothing, with three
			// target-side pieces around it, scores 1*10 + 3 = 13.
			newNode.QueenTargets (x + 1, y + 1);
		}
		//right
		if (x + 1 < 9 && state [x + 1, y,  0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x + 1, y), 1, state);
			newNode.QueenTargets (x + 1, y);
		}
		// far right
		if (x + 2 < 9  && state [x + 2, y, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x + 2, y), 1, state);
			newNode.QueenTargets (x + 2, y);
		}
		//far left
		if (x - 2 > 0 && state [x - 2, y, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x - 2, y), 1, state);
			newNode.QueenTargets (x - 2, y);
		}
		//far up
		if (y + 2 < 9 && state [x, y + 2, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x, y + 2 ), 1, state);
			newNode.QueenTargets (x, y + 2);
		}
		//far down
		if (y - 2 > 0 && state [x, y - 2, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x, y - 2 ), 1, state);
			newNode.QueenTargets (x, y - 2);
		}
		//down diagonal right
		if (x + 1 < 9 && y - 1 > 0 && state [x + 1, y - 1,  0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x + 1, y - 1), 1, state);
			newNode.QueenTargets (x + 1, y - 1);
		}
		//up
		if (y + 1 < 9 && state [x, y + 1,  0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x , y +1 ), 1, state);
			newNode.QueenTargets (x, y + 1);
		}
		//down
		if (y - 1 > 0 && state [x, y - 1,  0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x, y - 1), 1, state);
			newNode.QueenTargets (x, y - 1);
		}
		//up left diagonal
		if (x - 1 > 0 && y + 1 < 9 && state [x - 1, y + 1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x - 1, y + 1 ), 1, state);
			newNode.QueenTargets (x - 1, y + 1);
		}
		//left reg
		if (x - 1 > 0 && state [x - 1, y, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x - 1, y), 1, state);
			newNode.QueenTargets (x - 1, y);
		}
		//down left diagonal
		if (x - 1 > 0 && y - 1 > 0 && state [x - 1, y - 1, 0] == opponentTurn) {
			newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
			AddChild (newNode);
			newNode.Initialize ("Queen", this, new Vector2 (x, y), new Vector2 (x - 1, y - 1 ), 1, state);
			newNode.QueenTargets (x - 1, y - 1);
		}
		//for no change
		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		AddChild (newNode);
		newNode.Initialize ("Queen", this, new Vector2 (x, y), Vector2.zero, 0, state);
	}
	/// <summary>
	/// Counts squares holding this node's playerTurn (the attacked side) on the target's row from
	/// x-1 to x+1, plus the squares directly above and below. The target square itself is included,
	/// so the result runs from 1 to 5 when called from QueenAttack.
	/// </summary>
	private void QueenTargets(int x, int y){
		int numTargets = 0;
		for (int i = -1; i < 2; i++) {
			if (x + i < 9 && x + i > 0 && currentState [x + i, y, 0] == playerTurn) {
				numTargets++;
			}
		}
		if (y + 1 < 9 && currentState [x, y + 1, 0] == playerTurn) {
			numTargets++;
		}
		if (y - 1 > 0 && currentState [x, y - 1, 0] == playerTurn) {
			numTargets++;
		}
		evalScore += numTargets;
	}

	public void KingMoveFirst(string [ , , ] state, int x, int y){

		string [ , , ] copiedState;

		for (int i = -1; i < 2; i++) {
			for (int j = -1; j < 2; j++) {
				copiedState = AIScript.script.MakeCopy (state);
				if (x + i > 0 && x + i < 9 && y + j > 0 && y + j < 9) {
					if (copiedState [x + i, y + j, 0] != "1" && copiedState[x+i,y+j,0] != "2") {
						// Only layer 0 is rewritten for the king's move. Layer 1 keeps whatever
						// type each square already had, and KingHeal's "King" test reads that
						// layer.
						copiedState [x, y, 0] = "0";
						copiedState [x + i, y + j, 0] = playerTurn;
						KingHeal (copiedState, x + i, y + j);
						print ("move " + i + " " + j);
					}
				}
			}
		}
		copiedState = AIScript.script.MakeCopy (state);
		KingHeal (copiedState, x, y);
	}

	public void KingHeal(string [ , , ] state, int x, int y){

		for (int i = -1; i < 2; i++) {
			for (int j = -1; j < 2; j++) {
				// Children are made only for adjacent squares, the king's own included, that hold
				// the mover's side and are typed "King" in state. Their score is HealCheck's 20 or
				// 0.
				if (x + i > 0 && x + i < 9 && y + j > 0 && y + j < 9 && state[x+i,y+j, 0] == playerTurn && state[x+i,y+j,1] == "King") {

						newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
						AddChild (newNode);
						newNode.Initialize ("King", this, new Vector2 (x, y), new Vector2 (x + i, y + j), HealCheck (state, x + i, y + j), state);
					
				}
			}
		}
		newNode = Instantiate (nodePrefab, new Vector3 (0.0f, 40.0f, 0.0f), Quaternion.identity) as Node;
		AddChild (newNode);
		newNode.Initialize ("King", this, new Vector2 (x, y), Vector2.zero, 0, state);
	}

	//rewards healing once the piece is missing at least a quarter of its HP
	private int HealCheck(string [ , , ] state, int x, int y){
		print (x + "   " + y);
		print (state [x, y, 0]);
		// Reads the live board, so (x, y) must hold a piece there.
		CombatMechanics thisCombat = Board.script.thisBoard [x, y].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<CombatMechanics > ();
		// The cast floors the quarter. Example: maxHP 10 gives 10 - 2 = 8, so HP 8 or less earns
		// 20; maxHP 8 gives 8 - 2 = 6.
		if (thisCombat.HP <= thisCombat.maxHP - (int)(thisCombat.maxHP * 0.25f)) {
			return 20;
		}
		return 0;
	}

}
