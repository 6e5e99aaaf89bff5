/*
 * Fires pooled projectiles along x from the ShootPoint child toward x = 0 using iTween, which
 * sends each projectile a Despawn message when its move ends.
 */
using UnityEngine;

public class TrapShootScript : TrapActionScript {
	public GameObject weaponPrefab;
	public float distance;
	
	private Transform shootPoint;
	private int direction;
	
	private void Awake() {
		shootPoint = transform.Find("ShootPoint");
	}
	
	private void Start() {
		// Example: a shoot point at x = 3 gives direction -1, so with distance 10 a projectile
		// moves 10 units toward negative x in local space.
		direction = shootPoint.transform.position.x > 0f ? -1 : 1;
	}
	
	private void Update() {
	
	}
	
	public override void Attack(float speed) {
		Transform obj = GamePoolScript.Pool.Spawn(weaponPrefab, shootPoint.position, weaponPrefab.transform.rotation);
		if (obj != null) {
			iTween.MoveBy(obj.gameObject, 
				iTween.Hash(
					"x", distance * direction, "speed", speed, "islocal", true, "easetype", iTween.EaseType.linear, 
					"oncompletetarget", obj.gameObject, "oncomplete", "Despawn"
			));
		}
	}
}
