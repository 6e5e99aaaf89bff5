/*
 * Acts as a pickup. On first contact with a Player-layer collider, it spawns its prefab from the
 * shared pool, adds one heart and destroys itself.
 */
using UnityEngine;

public class HeartScript : MonoBehaviour
{
	public GameObject prefab;
	private bool available;
	
    void Start()
    {
		available = true;
    }
	
    void Update()
    {
    }
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.layer == LayerMask.NameToLayer("Player") && available)
		{
			// available is cleared before the Playable check, so a contact after the player has
			// fallen uses up the heart without counting it.
			available = false;
			
			if(GameObject.Find("GamePlay").GetComponent<GamePlayScript>().Playable)
			{
				GamePoolScript.Pool.Spawn(prefab, transform.position, Quaternion.identity);
				HeartScore.Instance.Add(1);
				Destroy(gameObject);
			}
		}
	}
}
