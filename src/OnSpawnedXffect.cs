/*
 * On being spawned from a pool, activates the effect if it is idle and plays the attached sound.
 * With autoDespawn set, a coroutine checks once per frame and despawns the object as soon as
 * neither the effect nor the sound is playing.
 */
using PathologicalGames;
using UnityEngine;
using System.Collections;

public class OnSpawnedXffect : OnSpawnedObject
{
    public Xft.XffectComponent xffectComponent;
    public bool autoDespawn = false;

    void Start()
    {
    }
	
    void Update()
    {
    }
	
	private IEnumerator WaitDespawn()
	{
		for (;;)
		{
			if(CanDespawn())
			{
				Despawn();
				yield break;
			}
			
			// Waits one frame before checking again.
			yield return null;
		}
	}
	
	public override void OnSpawned (SpawnPool pool)
	{
		base.OnSpawned(pool);

		if(!xffectComponent.IsPlaying)
		{
			xffectComponent.Active();
		}
		
		if(audio != null)
		{
			audio.Play();
		}
		
		if(autoDespawn)
		{
			StartCoroutine(WaitDespawn());
		}
	}
	
	public bool CanDespawn()
	{
		if(xffectComponent.IsPlaying)
		{
			return false;
		}
		
        if(audio != null && audio.isPlaying)
		{
			return false;
		}
		
		return true;
	}
}
