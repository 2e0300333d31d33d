using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour {

	public float speed = 5f;
	Vector3 target;
	int targetRow;
	int targetColumn;

	// glides the piece to the target over frames
	public void SetTarget (Vector3 newTarget, int row, int column) {
		target = newTarget;
		targetRow = row;
		targetColumn = column;
		StartCoroutine ("Glide");
	}

	IEnumerator Glide () {
		while (transform.position != target) {
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
			yield return null;
		}
		// the Knight's attack jump: the board records the piece where it lands
		PieceMoveScript piece = GetComponent<PieceMoveScript> ();
		if (piece.row != targetRow || piece.column != targetColumn) {
			Board.script.SetSquare (piece.row, piece.column, null);
			Board.script.SetSquare (targetRow, targetColumn, piece);
			piece.row = targetRow;
			piece.column = targetColumn;
			piece.currentY = targetRow;
			piece.currentX = targetColumn;
		}
	}
}
