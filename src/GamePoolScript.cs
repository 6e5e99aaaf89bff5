/*
 * Exposes a SpawnPool through the static Pool property. Awake stores the SpawnPool of the first
 * instance to run while the field is null; later instances leave it unchanged.
 */
using PathologicalGames;
using UnityEngine;

public class GamePoolScript : MonoBehaviour
{
	private static SpawnPool pool = null;
	
	void Awake()
	{
		if(pool == null)
		{
			pool = GetComponent<SpawnPool>();
		}
	}
	
    void Start()
    {
    }
	
    void Update()
    {
    }
	
	public static SpawnPool Pool
	{
		get { return pool; }
	}
}
