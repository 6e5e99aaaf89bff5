/*
 * Cycles background effects. A coroutine waits interval seconds, takes the next UnitVFX from a
 * shuffled array and creates its prefab on every background element. It then waits that unit's
 * playTime, deletes the effects and starts over, reshuffling once every unit has been used.
 * CreateEffect and DeleteEffect start each other, so one of them is pending at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UnitVFX
{
	public GameObject prefab;
	public float playTime;
}

public class BackgroundVFX : MonoBehaviour
{
	public BackgroundScript backgroundScript;
	public UnitVFX[] unitArray;
	public float interval;
	private int offset = 0;
	
    void Start()
    {
		ResetArray();
		StartCoroutine(CreateEffect());
    }
	
    void Update()
    {
    }
	
	private IEnumerator CreateEffect()
	{
		yield return new WaitForSeconds(interval);
		
		// unitArray must not be empty: ResetArray and this index both read element 0.
		if(offset >= unitArray.Length)
		{
			ResetArray();
		}
		
		UnitVFX unit = unitArray[offset++];
		for(int i = 0; i < backgroundScript.ElementCount; i++)
		{
			Transform element = backgroundScript.GetElement(i);
			element.GetComponent<BackgroundEffectScript>().CreateEffect(unit.prefab);
		}
		
		StartCoroutine(DeleteEffect(unit.playTime));
	}
	
	private IEnumerator DeleteEffect(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		for(int i = 0; i < backgroundScript.ElementCount; i++)
		{
			Transform element = backgroundScript.GetElement(i);
			element.GetComponent<BackgroundEffectScript>().DeleteEffect();
		}
		
		StartCoroutine(CreateEffect());
	}
	
	private void ResetArray()
	{
		// Ten random swaps with slot 0 reorder the array; offset then restarts at the front.
		for(int range = 0; range < 10; range++)
		{
			int idx = Random.Range(0, unitArray.Length);
			UnitVFX temp = unitArray[0];
			unitArray[0] = unitArray[idx];
			unitArray[idx] = temp;
		}
		
		offset = 0;
	}
}
