/*
 * Swaps the player's costume model. NewCostume destroys the current model, instantiates the prefab
 * whose CostumeUnit id matches, and parents it here at spawnPoint. Costume exposes the new
 * instance.
 */
using UnityEngine;

[System.Serializable]
public class CostumeUnit
{
	public GameObject prefab;
	public CostumeID id;
}

public class PlayerCostumeScript : MonoBehaviour
{
	public CostumeUnit[] costumeUnits;
	public Transform spawnPoint;
	private GameObject costume;
	private CostumeID costumeID;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
	
	public void NewCostume(CostumeID id)
	{
		if(costume != null)
		{
			// Destroy takes effect at the end of the frame, so the old model is still present
			// while the new one is created.
			Destroy(costume);
		}
		
		costume = Instantiate(GetPrefab(id)) as GameObject;
		if(costume != null)
		{
			costume.transform.parent = transform;
			costume.transform.position = spawnPoint.position;
		}
	}
	
	public GameObject Costume
	{
		get { return costume; }
	}
	
	private GameObject GetPrefab(CostumeID id)
	{
		// The first unit with a matching id is used; with no match the result is null.
		foreach(CostumeUnit unit in costumeUnits)
		{
			if(unit.id == id)
			{
				return unit.prefab;
			}
		}
		
		return null;
	}
}
