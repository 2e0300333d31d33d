/*
 * Resizes its own transform along x to the fraction of HP the linked CombatMechanics piece has
 * left, and moves the bar by how far its left bounds edge shifted. Each frame, updateHp compares
 * the cached hp with the piece's HP and rescales only on a change.
 */
using UnityEngine;

public class HealthBars : MonoBehaviour {

	public CombatMechanics piece;
	public float scaleNum;
	public float hp, maxHp;
	public Transform healthBar;
	public float difference;
	public float originalValue, newValue;
	public int player;
	float startWidth;

	// Use this for initialization
	void Start () {
		healthBar = gameObject.GetComponent<Transform>();
		startWidth = healthBar.localScale.x;
		maxHp = piece.maxHP;
		// maxHp has to be set first because getScaleNum divides by it.
		updateHp();
		getScaleNum();
		player = piece.player;

	}
	
	// Update is called once per frame
	void Update () {
		updateHp();
	}



	public void getScaleNum(){
		scaleNum = hp / maxHp;
		originalValue = this.renderer.bounds.min.x;
		healthBar.localScale = new Vector3(startWidth * scaleNum, healthBar.localScale.y, healthBar.localScale.z);
		newValue = this.renderer.bounds.min.x;
		difference = newValue - originalValue;
		if(healthBar.position.x < 0)
			healthBar.position = new Vector3(healthBar.position.x -( difference * -1), healthBar.position.y, healthBar.position.z);
		else
			healthBar.position = new Vector3(healthBar.position.x -difference, healthBar.position.y, healthBar.position.z);
		
	}

	public void updateHp(){
		if(hp!=piece.HP){
			hp = piece.HP;
			getScaleNum();
		}
	}
}
