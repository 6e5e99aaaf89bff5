/*
 * Plays damage feedback. It instantiates damageVFX's prefab at its dummy's position and plays
 * damageSFX if that is set. It returns true only when the instance was created.
 */
using UnityEngine;

public class PlayerEffectScript : MonoBehaviour
{
	public VFX damageVFX;
    public AudioSource damageSFX;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
	
	public bool PlayDamageFx()
	{
		GameObject vfx = Instantiate(damageVFX.prefab) as GameObject;
		if(vfx != null)
		{
			vfx.transform.position = damageVFX.dummy.position;
			if(damageSFX != null)
			{
				damageSFX.Play();
			}

            return true;
        }

        return false;
    }
}
