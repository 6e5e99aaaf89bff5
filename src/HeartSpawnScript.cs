/*
 * Start spawns the heart prefab as a child at this position with a chance of spawnValue percent;
 * e.g. 30 spawns when the roll from 0 to 100 is below 30.
 */
using UnityEngine;

public class HeartSpawnScript : MonoBehaviour
{
	public GameObject prefab;
	public float spawnValue;
	
    void Start()
    {
		if(Random.Range(0.0f, 100.0f) < spawnValue)
		{
			GameObject heart = Instantiate(prefab) as GameObject;
			if(heart != null)
			{
				heart.transform.parent = transform;
				heart.transform.position = transform.position;
			}
		}
    }
	
    void Update()
    {
    }
}
