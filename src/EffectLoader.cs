/*
 * Instantiates its prefab as a child at its own position and plays its attached AudioSource if it
 * has one, returning whether an instance was made.
 */
using UnityEngine;

public class EffectLoader : MonoBehaviour {
	public GameObject prefab;
	
	private void Start() {
	
	}
	
	private void Update() {
	
	}
	
	public bool Create() {
		GameObject obj = Instantiate(prefab) as GameObject;
		if (obj != null) {
			obj.transform.parent = gameObject.transform;
			obj.transform.position = transform.position;
			
			if (audio != null)
				audio.Play();
			return true;
		}
		return false;
	}
}
