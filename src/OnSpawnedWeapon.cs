/*
 * On being spawned from a pool, runs the base spawn handling and then plays the attached
 * AudioSource if there is one.
 */
using PathologicalGames;
using UnityEngine;

public class OnSpawnedWeapon : OnSpawnedObject
{
	void Start()
    {
    }
	
    void Update()
    {
    }
	
	public override void OnSpawned (SpawnPool pool)
	{
		base.OnSpawned(pool);
		
		if(audio != null)
		{
			audio.Play();
		}
	}
}
