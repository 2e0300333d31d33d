using UnityEngine;

public class CombatMechanics : MonoBehaviour {

	public int player;
	public int maxHP;
	public int HP;
	public bool DOT;
	public Transform damageNumber;

	void Awake () {
		HP = maxHP;
	}

	// the Bishop's fire burns once
	void Update () {
		if (DOT) {
			DOT = false;
			Damage (4);
		}
	}

	public void Damage (int damage) {
		HP -= damage;
		if (HP < 0) HP = 0;
		Transform number = Instantiate (damageNumber, transform.position + new Vector3 (0, 0.5f, 0), Quaternion.identity) as Transform;
		Destroy (number.gameObject, 1f);
		if (HP == 0) Death ();
	}

	// a quarter of maxHP back
	public void Heal () {
		HP += maxHP / 4;
		if (HP > maxHP) HP = maxHP;
	}

	// the piece leaves the board; its square is left empty unless the Knight has landed on it
	public void Death () {
		PieceMoveScript piece = GetComponent<PieceMoveScript> ();
		if (Board.script.thisBoard [piece.row, piece.column].GetComponent<SquareScript> ().pieceOnSquare == transform) {
			Board.script.SetSquare (piece.row, piece.column, null);
		}
		HP = 0;
		gameObject.SetActive (false);
	}
}
