/*
 * Creates one effect child at start and, each time more than interval seconds of smoothed frame
 * time pass, turns it back on if it has gone inactive; Stop disables this component so Update
 * stops running.
 */
using UnityEngine;

public class EffectLoop : MonoBehaviour {
	public GameObject prefab;
	public float interval;
	
	private GameObject effect;
	private float elapsedTime;
	
	private void Start() {
		effect = Instantiate(prefab) as GameObject;
		if (effect != null) {
			effect.transform.parent = gameObject.transform;
			effect.transform.position = transform.position;	
		}
		
		elapsedTime = 0f;
	}
	
	private void Update() {
		elapsedTime += Time.smoothDeltaTime;
		
		if (elapsedTime > interval) {
			if (effect != null && !effect.activeSelf)
				effect.SetActive(true);
			elapsedTime = 0f;
		}
	}
	
	public void Stop() {
		enabled = false;
	}
}
