/*
 * Wraps three AudioSources. The play and stop helpers skip null sources and act only when the
 * state would change, so playing a sound that is already playing does not restart it.
 * StopMoveSound stops all three, including the fall sound.
 */
using UnityEngine;

public class PlayerSoundScript : MonoBehaviour
{
	public AudioSource slowMoveSound;
	public AudioSource fastMoveSound;
	public AudioSource fallDownSound;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
	
	public void PlaySlowMove()
	{
		PlaySound(slowMoveSound);
	}
	
	public void PlayFastMove()
	{
		PlaySound(fastMoveSound);
	}
	
	public void PlayFallDown()
	{
		PlaySound(fallDownSound);
	}
	
	public void StopSlowMove()
	{
		StopSound(slowMoveSound);
	}
	
	public void StopFastMove()
	{
		StopSound(fastMoveSound);
	}
	
	public void StopFallDown()
	{
		StopSound(fallDownSound);
	}
	
	public void StopMoveSound()
	{
		StopSlowMove();
		StopFastMove();
		StopFallDown();
	}
	
	private void PlaySound(AudioSource sound)
	{
		if(sound != null && !sound.isPlaying)
		{
			sound.Play();
		}
	}
	
	private void StopSound(AudioSource sound)
	{
		if(sound != null && sound.isPlaying)
		{
			sound.Stop();
		}
	}
}
