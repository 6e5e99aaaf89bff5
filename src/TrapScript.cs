/*
 * Calls the TrapActionScript on the same object every interval seconds while action is on.
 */
using UnityEngine;

public class TrapScript : MonoBehaviour {
	public float interval;
	public float speed;
	public bool action;

	private float elapsedTime;
	
	private void Start() {
		
	}
	
	private void Update() {
		if (CanAttack()) {
			GetComponent<TrapActionScript>().Attack(speed);
		}
	}
	
	public void Action(bool set) {
		action = set;
		// Starting at interval makes the first attack fire on the next Update; with interval 2,
		// attacks come at about 0, 2 and 4 seconds.
		if (action) elapsedTime = interval;
	}
	
	private bool CanAttack() {
		if (action) {
			elapsedTime += Time.smoothDeltaTime;
			if (elapsedTime >= interval) {
				elapsedTime = 0f;
				return true;
			}
		}
		return false;
	}
}
