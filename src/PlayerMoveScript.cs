/*
 * Moves the player sideways, from device tilt while accelerating or from the horizontal axis in
 * the Windows editor, and copies the new x onto every follower. After FallDown, tilt input stops
 * and the player drops at fallSpeed units per second. Accelerate and FallDown switch between the
 * two modes.
 */
using UnityEngine;

public class PlayerMoveScript : MonoBehaviour
{
	public Transform[] followers;
	public float fallSpeed;
	public float sensitive;
	private bool isAccelerate;
	private bool isFallDown;
	
    void Start()
    {
		isAccelerate = false;
		isFallDown = false;
    }
	
    void Update()
    {
		if(GamePlatform.WindowsEditor)
		{
	        // The axis is scaled by 0.25 and then given the same 0.05 dead zone as tilt; a full
	        // axis of 1 becomes 0.25, which moves 0.25 times sensitive each frame.
	        float valueX = Input.GetAxis("Horizontal") * 0.25f;
			if(valueX < - 0.05f || valueX > 0.05f)
			{
				transform.Translate(valueX * sensitive, 0.0f, 0.0f);
				MoveFollowers();
			}
		}
		
		if(isFallDown)
		{
			float valueY = fallSpeed * Time.smoothDeltaTime;
			// The fall uses frame time, so it is rate independent; tilt in FixedUpdate moves a
			// fixed step per physics tick instead.
			transform.Translate(Vector3.down * valueY);
		}
    }
	
	void FixedUpdate()
	{
		if(isAccelerate)
		{
	        float valueX = Input.acceleration.x;
			// Tilt between -0.05 and 0.05 is ignored.
			if(valueX < - 0.05f || valueX > 0.05f)
			{
				transform.Translate(valueX * sensitive, 0.0f, 0.0f);
				MoveFollowers();
			}
		}
	}
	
	public void FallDown()
	{
		isAccelerate = false;
		isFallDown = true;
	}
	
	public void Accelerate()
	{
		isAccelerate = true;
		isFallDown = false;
	}
	
	private void MoveFollowers()
	{
		foreach(Transform follower in followers)
		{
			Vector3 position = follower.position;
			position.x = transform.position.x;
			follower.position = position;
		}
	}
}
