using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public bool clicked;

	void OnMouseDown () {
		GameObject.Find ("GUI").GetComponent<GUIScript> ().Click (this);
	}

	// marks the button used this turn
	public void Clicked () {
		clicked = true;
	}
}
