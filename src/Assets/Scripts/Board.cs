/*
 * Builds a 10 by 10 array of tile clones for each instance and keeps each square's pathable and
 * pieceOnSquare in step through SetSquare. Only the instance named "Board" becomes script and
 * places the pieces; the other grids hold highlight images. setSquareBufferStart and
 * setSquareBufferEnd record a move's ends, resetPathable empties the first and changePathable puts
 * selectedPiece on the second.
 */
using UnityEngine;

public class Board : MonoBehaviour {

	public static Board script;
	public Transform tile;
	public PieceMoveScript[] pieces;
	public GameObject[,] thisBoard;
	public PieceMoveScript selectedPiece;
	public int mouseX;
	public int mouseY;
	public int playerTurn = 1;
	public int[] squareBufferStart = new int[2];
	public int[] squareBufferEnd = new int[2];

	// Lays out the tiles: [row, column], squares 1 to 8, the border null
	void Awake () {
		if (gameObject.name == "Board") script = this;
		thisBoard = new GameObject[10, 10];
		for (int row = 1; row < 9; row++) {
			for (int column = 1; column < 9; column++) {
				// Row 1, column 1 lands at (-3.5, -3.5) and row 8, column 8 at (3.5, 3.5), so
				// ArrowMove's +5 and cast map a position back to its square.
				Transform square = Instantiate (tile, new Vector3 (column - 4.5f, row - 4.5f, 0), Quaternion.identity) as Transform;
				square.gameObject.name = gameObject.name + " " + row + " " + column;
				SquareScript squareScript = square.GetComponent<SquareScript> ();
				// Only tiles with a SquareScript learn their square; the highlight tiles have
				// none.
				if (squareScript != null) {
					squareScript.SetRow (row);
					squareScript.SetColumn (column);
				}
				thisBoard [row, column] = square.gameObject;
			}
		}
	}

	void Start () {
		// Runs after every Awake, so pieces is set and the tiles exist.
		if (script == this) SetPieces ();
	}

	public GameObject[,] GetBoard () {
		return thisBoard;
	}

	// every piece marks its square and stands on it
	public void SetPieces () {
		foreach (PieceMoveScript piece in pieces) {
			SetSquare (piece.row, piece.column, piece);
			piece.currentY = piece.row;
			piece.currentX = piece.column;
			piece.transform.position = thisBoard [piece.row, piece.column].transform.position;
		}
	}

	// the square holds the piece, or is left empty for null
	public void SetSquare (int row, int column, PieceMoveScript piece) {
		SquareScript square = thisBoard [row, column].GetComponent<SquareScript> ();
		// pathable is the player number, 1 or 2, or 0 when the square is empty.
		square.pathable = piece == null ? 0 : piece.player;
		square.pieceOnSquare = piece == null ? null : piece.transform;
	}

	public void setSquareBufferStart () {
		squareBufferStart [0] = selectedPiece.currentY;
		squareBufferStart [1] = selectedPiece.currentX;
	}

	public void setSquareBufferEnd () {
		// mouseX goes in slot 0, which changePathable passes as the row.
		squareBufferEnd [0] = mouseX;
		squareBufferEnd [1] = mouseY;
	}

	public void resetPathable () {
		SetSquare (squareBufferStart [0], squareBufferStart [1], null);
	}

	public void changePathable () {
		SetSquare (squareBufferEnd [0], squareBufferEnd [1], selectedPiece);
	}

	// turns every attack image off; with refresh, pathable is set anew from the piece on each square
	public void AttackMode (int player, bool refresh) {
		GameObject[,] attack = GameObject.Find ("Attack Grid").GetComponent<Board> ().GetBoard ();
		for (int row = 1; row < 9; row++) {
			for (int column = 1; column < 9; column++) {
				attack [row, column].renderer.enabled = false;
				// With refresh, each square's pathable and pieceOnSquare are rewritten from the
				// piece on it.
				if (refresh) {
					Transform piece = thisBoard [row, column].GetComponent<SquareScript> ().pieceOnSquare;
					SetSquare (row, column, piece == null ? null : piece.GetComponent<PieceMoveScript> ());
				}
			}
		}
	}
}
