/*
 * Shrinks or grows this object's width in proportion to the linked CombatMechanics piece's HP over
 * maxHP, then shifts it along x by the change in its left bounds edge. Start caches the starting
 * width and maxHP before the first rescale, and Update polls HP each frame.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

	public CombatMechanics piece;
	public float scaleNum;
	public float hp, maxHp;
	public Transform healthScale;
	public float difference;
	public float originalValue, newValue;
	public int player;
	float startWidth;

	// Use this for initialization
	void Start () {
		healthScale = gameObject.GetComponent<Transform>();
		// Each rescale multiplies this cached width rather than the last scaled one.
		startWidth = healthScale.localScale.x;
		maxHp = piece.maxHP;
		updateHp();
		getScaleNum();
		player = piece.player;
		
	}
	
	// Update is called once per frame
	void Update () {
		updateHp();
	}
	
	
	
	public void getScaleNum(){
		// For example, hp 30 of maxHp 60 gives 0.5, so the bar is half its starting width.
		scaleNum = hp / maxHp;
		originalValue = this.renderer.bounds.min.x;
		healthScale.localScale = new Vector3(startWidth * scaleNum, healthScale.localScale.y, healthScale.localScale.z);
		newValue = this.renderer.bounds.min.x;
		difference = newValue - originalValue;
		if(healthScale.position.x < 0)
			healthScale.position = new Vector3(healthScale.position.x -( difference * -1), healthScale.position.y, healthScale.position.z);
		else
			healthScale.position = new Vector3(healthScale.position.x - difference, healthScale.position.y, healthScale.position.z);
		
	}
	
	public void updateHp(){
		if(hp != piece.HP){
			hp = piece.HP;
			getScaleNum();
		}
	}
}
