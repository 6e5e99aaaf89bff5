/*
 * Thrusts the Weapon child along local x toward x = 0 by distance and back at the given speed,
 * with an optional sound on the thrust and a spark spawned at full reach.
 */
using UnityEngine;

public class TrapSpearScript : TrapActionScript {
	public SpawnScript sparkSpawnScript;
	public float distance;
	public bool enableFX;
	
	private GameObject weapon;
	private float from;
	private float to;
	
	private void Awake() {
		weapon = transform.Find("Weapon").gameObject;
	}
	
	private void Start() {
		// Example: local x 0.5 and distance 2 give to = -1.5 when world x is positive and 2.5 when
		// it is not.
		from = weapon.transform.localPosition.x;
		if (weapon.transform.position.x > 0f) {
			to = from - distance;
		} else {
			to = from + distance;
		}
	}
	
	private void Update() {
	
	}

	public override void Attack(float speed) {
		// iTween hands speed to OnCompleteAttack, so the return move runs at the thrust's speed.
		iTween.MoveTo(weapon, 
			iTween.Hash("x", to, "speed", speed, "islocal", true, "easetype", iTween.EaseType.linear, 
				"oncompletetarget", gameObject, "oncomplete", "OnCompleteAttack", "oncompleteparams", speed
		));
		
		if (enableFX && audio != null)
			audio.Play();
	}
	
	private void OnCompleteAttack(float speed) {
		if (enableFX && sparkSpawnScript != null)
			sparkSpawnScript.Spawn();
	
		iTween.MoveTo(weapon, iTween.Hash("x", from, "speed", speed, "islocal", true, "easetype", iTween.EaseType.linear));
	}
}
