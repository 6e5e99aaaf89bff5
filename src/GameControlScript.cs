/*
 * Turns touch input into player, rope and camera-rig actions. Play enables touch and starts slow
 * movement; a touch start switches to jump and fast movement, and a touch end switches to hold and
 * slow movement. Stop disables touch and halts movement, so touches are ignored before Play and
 * after Stop.
 */
using UnityEngine;

public class GameControlScript : MonoBehaviour
{
	private RopeScript ropeScript;
	private PlayerScript playerScript;
	private GameMoveScript moveScript;
	private bool canTouch;
	
	void Awake()
	{
		// Looks the rope and player up by object name, so both must exist when Awake runs;
		// GameMoveScript must sit on this same object.
		ropeScript = GameObject.Find("PlayerRope").GetComponent<RopeScript>();
		playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
		moveScript = GetComponent<GameMoveScript>();
	}
	
    void Start()
    {
		playerScript.ActionIdle();
		canTouch = false;
    }
	
    void Update()
    {
    }
	
	public void Play()
	{
		ropeScript.ActionIdle();
		playerScript.ActionPlay();
		moveScript.Slow();
		canTouch = true;
	}
	
	public void Stop()
	{
		ropeScript.ActionHold();
		moveScript.Stop();
		canTouch = false;
	}
	
	public void OnTouchBegan()
	{
		if(canTouch)
		{
			playerScript.ActionJump();
			moveScript.Fast();
		}
	}
	
	public void OnTouchEnded()
	{
		if(canTouch)
		{
			ropeScript.ActionHold();
			playerScript.ActionHold();
			moveScript.Slow();
		}
	}
}
