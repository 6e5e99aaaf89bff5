/*
 * Moves this object up at the current speed each frame and copies its y onto every follower. Slow,
 * Fast and Stop pick the speed; moveSpeed starts at zero, so nothing moves until one of them sets
 * a positive value.
 */
using UnityEngine;

public class GameMoveScript : MonoBehaviour
{
	public Transform[] followers;
	public float slowSpeed;
	public float fastSpeed;
	private float moveSpeed;
	
    void Start()
    {
    }
	
    void Update()
    {
		if(moveSpeed > 0)
		{
			// Scaling by frame time makes the speed units per second.
			float valueY = moveSpeed * Time.smoothDeltaTime;
			transform.Translate(Vector3.up * valueY);
			MoveFollowers();
		}
    }
	
	public void Slow()
	{
		moveSpeed = slowSpeed;
	}
	
	public void Fast()
	{
		moveSpeed = fastSpeed;
	}
	
	public void Stop()
	{
		moveSpeed = 0.0f;
	}
	
	private void MoveFollowers()
	{
		foreach(Transform follower in followers)
		{
			Vector3 position = follower.position;
			position.y = transform.position.y;
			follower.position = position;
		}
	}
}
