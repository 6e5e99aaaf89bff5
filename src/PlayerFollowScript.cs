/*
 * MoveFollower copies this object's y onto every follower, but only between Open and Close;
 * canFollow starts false.
 */
using UnityEngine;

public class PlayerFollowScript : MonoBehaviour
{
	public Transform[] followers;
	private bool canFollow;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
	
	public void MoveFollower()
	{
		if(canFollow)
		{
			foreach(Transform follower in followers)
			{
				Vector3 position = follower.position;
				position.y = transform.position.y;
				follower.position = position;
			}
		}
	}

    public void Open()
    {
        canFollow = true;
    }

    public void Close()
    {
        canFollow = false;
    }
}
