/*
 * Spawns its prefab from the shared GamePoolScript pool at its own position with no rotation,
 * returning the GameObject or null.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {
	public GameObject prefab;
	
	private void Start() {
		
	}
	
	private void Update() {
	
	}
	
	public GameObject Spawn() {
		Transform obj = GamePoolScript.Pool.Spawn(prefab, transform.position, Quaternion.identity);
		return (obj != null) ? obj.gameObject : null;
	}
}
