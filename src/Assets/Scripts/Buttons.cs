/*
 * Shows a hover sprite while the mouse is over this object and the normal one after it leaves. A
 * click loads a scene chosen by the object's tag.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	public Sprite normal;
	public Sprite hover;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter(){
		GetComponent<SpriteRenderer>().sprite = hover;
	}

	void OnMouseExit(){
		GetComponent<SpriteRenderer>().sprite = normal;
	}

	void OnMouseDown(){
		// A tag not listed here makes the click do nothing.
		if(gameObject.tag=="playButton") Application.LoadLevel(2);
		if(gameObject.tag=="creditsButton") Application.LoadLevel(1);
		if(gameObject.tag=="backButton") Application.LoadLevel(0);
		if(gameObject.tag=="directionsButton") Application.LoadLevel(3);
	}
}
