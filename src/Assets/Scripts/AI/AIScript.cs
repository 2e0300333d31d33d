/*
 * Plays one turn for player 2 through the same calls a click makes. PlayTurn copies the board into
 * a string array, has a root Node generate children, and takes the child with the highest
 * evalScore. It then moves and attacks or heals with the matching piece of playerPieces, waiting
 * for the glide and the attack pause. Afterwards it destroys the nodes and gives the turn back to
 * player 1. The playing flag keeps Update from starting a second PlayTurn while one runs across
 * frames.
 */
using UnityEngine;
using System.Collections;

public class AIScript : MonoBehaviour {

	public static AIScript script;
	public GameObject rootkeeper;
	public Node nodePrefab;
	// player 2's pieces: 0 Pawn, 1 Knight, 2 Bishop, 3 Rook, 4 Queen, 5 King
	public PieceMoveScript[] playerPieces;
	GameObject[,] movement;
	GameObject[,] attack;
	bool playing;

	void Awake () {
		script = this;
	}

	void Start () {
		// Start runs after every Awake of the load, so both grids' tile arrays exist here.
		movement = GameObject.Find ("Movement Grid").GetComponent<Board> ().GetBoard ();
		attack = GameObject.Find ("Attack Grid").GetComponent<Board> ().GetBoard ();
	}

	void Update () {
		if (Board.script.playerTurn == 2 && !playing) {
			playing = true;
			StartCoroutine ("PlayTurn");
		}
	}

	// a copy of the state that changes to it don't reach
	public string[,,] MakeCopy (string[,,] state) {
		// Array.Clone copies the array but not the strings, which can't change, so writing a cell
		// of the copy leaves state as it was.
		return (string[,,])state.Clone ();
	}

	IEnumerator PlayTurn () {
		// [row, column, 0] the player of the piece on the square, [row, column, 1] its type
		string[,,] state = new string[10, 10, 2];
		for (int row = 1; row < 9; row++) {
			for (int column = 1; column < 9; column++) {
				Transform onSquare = Board.script.thisBoard [row, column].GetComponent<SquareScript> ().pieceOnSquare;
				if (onSquare != null) {
					PieceMoveScript piece = onSquare.GetComponent<PieceMoveScript> ();
					state [row, column, 0] = piece.player.ToString ();
					state [row, column, 1] = piece.pieceType;
				}
			}
		}
		Node root = Instantiate (nodePrefab, Vector3.zero, Quaternion.identity) as Node;
		root.Initialize ("", null, Vector2.zero, Vector2.zero, -1, state);
		root.GenMoves ();
		foreach (Node child in root.children) {
			// Strictly greater keeps the first of equal scores; with no children bestMove stays
			// null and the turn passes with no move.
			if (root.bestMove == null || child.evalScore > root.bestMove.evalScore) root.bestMove = child;
		}
		Node bestMove = root.bestMove;
		if (bestMove != null) {
			PieceMoveScript piece = null;
			foreach (PieceMoveScript playerPiece in playerPieces) {
				if (playerPiece.pieceType == bestMove.pieceType) piece = playerPiece;
			}
			// the move, through the same code as a player's click
			int row = (int)bestMove.moveCoord.x;
			int column = (int)bestMove.moveCoord.y;
			piece.SelectPiece ();
			piece.PieceSort (piece.pieceType, "move", true);
			// The move is made only if it goes somewhere and PieceSort lit that square on the
			// Movement Grid; otherwise Reset clears the selection.
			if ((piece.row != row || piece.column != column) && movement [row, column].renderer.enabled) {
				Click (row, column);
				while (piece.transform.position != Board.script.thisBoard [row, column].transform.position) yield return null;
			} else {
				piece.Reset (false);
			}
			// No square has row or column 0, so (0, 0) means no attack.
			if (bestMove.attackCoord != Vector2.zero) {
				int attackRow = (int)bestMove.attackCoord.x;
				int attackColumn = (int)bestMove.attackCoord.y;
				if (piece.pieceType == "King") {
					Board.script.thisBoard [attackRow, attackColumn].GetComponent<SquareScript> ().pieceOnSquare.GetComponent<CombatMechanics> ().Heal ();
				} else {
					piece.SelectPiece ();
					piece.PieceSort (piece.pieceType, "attack", true);
					if (attack [attackRow, attackColumn].renderer.enabled) {
						// The engine resumes the coroutine after the 3 seconds, which at 0.02 a
						// frame is 150 frames.
						Click (attackRow, attackColumn);
						// the same pause as player 1's attack
						yield return new WaitForSeconds (3f);
					} else {
						piece.Reset (false);
					}
				}
			}
		}
		foreach (Node child in root.children) {
			Destroy (child.gameObject);
		}
		Destroy (root.gameObject);
		Board.script.selectedPiece = null;
		Board.script.playerTurn = 1;
		playing = false;
	}

	// the square gets the mouse
	void Click (int row, int column) {
		// SendMessage runs the named method on each script of the square, hover before press.
		Board.script.thisBoard [row, column].SendMessage ("OnMouseEnter");
		Board.script.thisBoard [row, column].SendMessage ("OnMouseDown");
	}
}
