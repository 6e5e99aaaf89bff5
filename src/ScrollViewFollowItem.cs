/*
 * Holds the world object ScrollViewFollow moves onto this grid item.
 */
using UnityEngine;

public class ScrollViewFollowItem : MonoBehaviour 
{
	#region Public Members
	
	public GameObject target;
	
	#endregion
	
	#region MonoBehaviour
	
	void Start()
	{
	
	}
	
	void Update()
	{
	
	}
	
	#endregion
}
