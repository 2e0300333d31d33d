using UnityEngine;

public class ArrowMove : MonoBehaviour {

	public int player;
	public Vector3 target;
	public float speed = 8f;
	Vector3 start;

	// flies along target
	void Start () {
		start = transform.position;
		rigidbody2D.velocity = target.normalized * speed;
	}

	// the first piece of the other player that it reaches takes 5; it is removed there or at the end of target
	void Update () {
		int row = (int)(transform.position.y + 5f);
		int column = (int)(transform.position.x + 5f);
		if (row > 0 && row < 9 && column > 0 && column < 9) {
			Transform piece = Board.script.thisBoard [row, column].GetComponent<SquareScript> ().pieceOnSquare;
			if (piece != null && piece.GetComponent<PieceMoveScript> ().player != player) {
				piece.GetComponent<CombatMechanics> ().Damage (5);
				Destroy (gameObject);
				return;
			}
		}
		if ((transform.position - start).magnitude >= target.magnitude) Destroy (gameObject);
	}
}
