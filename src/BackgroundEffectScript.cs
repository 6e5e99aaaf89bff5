using UnityEngine;

/// <summary>
/// Holds the background effect shown on one piece, at most one at a time.
/// </summary>
public class BackgroundEffectScript : MonoBehaviour
{
	private GameObject effect;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Places an instance of prefab as a child at this piece, in place of any earlier one.
	/// </summary>
	public void CreateEffect(GameObject prefab)
	{
		DeleteEffect();
		
		effect = Instantiate(prefab) as GameObject;
		if(effect != null)
		{
			effect.transform.parent = transform;
			effect.transform.position = transform.position;
		}
	}
	
	public void DeleteEffect()
	{
		if(effect != null)
		{
			Destroy(effect);
			effect = null;
		}
	}
	
	/// <summary>
	/// Restarts the effect this piece holds, after the piece was moved to the bottom.
	/// </summary>
	public void UpdatePlay()
	{
		if(effect != null)
		{
			effect.GetComponent<Xft.XffectComponent>().Active();
		}
	}
}
