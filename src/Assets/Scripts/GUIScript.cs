using UnityEngine;

public class GUIScript : MonoBehaviour {

	public bool pieceIsSelected;
	public PieceMoveScript pieceMove;
	public ButtonScript move;
	public ButtonScript attack;
	public ButtonScript heal;
	public Transform selectSquare;
	bool king;

	// shows the GUI beside the square
	public void Position (Vector3 pos) {
		transform.position = pos + new Vector3 (1, 0, 0);
		Show (true);
	}

	void Show (bool on) {
		move.gameObject.SetActive (on);
		attack.gameObject.SetActive (on && !king);
		heal.gameObject.SetActive (on && king);
	}

	// Heal in Attack's place, for the King
	public void ChangeHeal () {
		king = true;
		Show (move.gameObject.activeSelf);
	}

	public void OffHeal () {
		king = false;
		Show (move.gameObject.activeSelf);
	}

	public void SelectSquarePosition (Vector3 pos) {
		selectSquare.position = pos;
	}

	public void ResetSelectSquare () {
		selectSquare.position = new Vector2 (0, -6);
	}

	// a turn is a move, then an attack or a heal
	public void Click (ButtonScript button) {
		if (button.clicked || (button == move && (attack.clicked || heal.clicked))) return;
		button.Clicked ();
		pieceMove.SelectPiece ();
		if (button == move) {
			pieceMove.PieceSort (pieceMove.pieceType, "move", true);
		} else {
			pieceMove.Reset (false);
			pieceMove.PieceSort (pieceMove.pieceType, "attack", true);
		}
	}

	// after the attack or heal player 1's turn ends; until then the GUI comes back beside the piece
	public void RecallGUI () {
		if (attack.clicked || heal.clicked) {
			move.clicked = false;
			attack.clicked = false;
			heal.clicked = false;
			Show (false);
			pieceIsSelected = false;
			Board.script.selectedPiece = null;
			Board.script.playerTurn = 2;
		} else {
			Position (Board.script.thisBoard [pieceMove.currentY, pieceMove.currentX].transform.position);
		}
	}
}
