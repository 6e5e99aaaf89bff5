/*
 * Destroys its own GameObject when an OnCompleteAttack message reaches it.
 */
using UnityEngine;

public class WeaponShootScript : MonoBehaviour {

	private void Start() {
		
	}
	
	private void Update() {
	
	}

	private void OnCompleteAttack() {
		Destroy(gameObject);
	}
}
