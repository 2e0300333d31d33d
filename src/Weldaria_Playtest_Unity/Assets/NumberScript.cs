using UnityEngine;

/// <summary>
/// Needs a Rigidbody2D; velocity is reset each frame, holding a steady upward drift.
/// </summary>
public class NumberScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 'Drifts' number upward.
		rigidbody2D.velocity = new Vector2(0, 0.5f);
	}
}
