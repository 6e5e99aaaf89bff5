/*
 * Tracks the player's animation state and plays the matching clip on the model set through
 * ActionModel. Play restarts the animation only when the requested state differs from the current
 * one. Update returns to idle once the hold clip has finished. ActionModel must be set before any
 * clip is played.
 */
using UnityEngine;

public class PlayerActionScript : MonoBehaviour
{
	private PlayerActionType actionType;
	private GameObject actionModel;
	
    void Start()
    {
    }
	
    void Update()
    {
		// The hold clip plays once; when it ends, the state falls back to idle.
		if(IsHold && !IsPlaying)
		{
			PlayIdle();
		}
    }
	
	public void PlayIdle()
	{
		Play(PlayerActionType.IDLE);
	}
	
	public void PlayFall()
	{
		Play(PlayerActionType.FALL);
	}
	
	public void PlayJump()
	{
		Play(PlayerActionType.JUMP_LOOP);
	}
	
	public void PlayHold()
	{
		Play(PlayerActionType.JUMP_END);
	}
	
	public bool IsIdle
	{
		get { return actionType == PlayerActionType.IDLE; }
	}
	
	public bool IsFall
	{
		get { return actionType == PlayerActionType.FALL; }
	}
	
	public bool IsJump
	{
		get { return actionType == PlayerActionType.JUMP_LOOP; }
	}
	
	public bool IsHold
	{
		get { return actionType == PlayerActionType.JUMP_END; }
	}
	
	public bool IsPlaying
	{
		get { return actionModel.animation.isPlaying; }
	}
	
	public GameObject ActionModel
	{
		get { return actionModel; }
		set { actionModel = value; }
	}
	
	private void Play(PlayerActionType typeValue)
	{
		// Requesting the current state again does nothing, so calling PlayJump twice does not
		// restart the loop.
		if(typeValue != actionType)
		{
			string animName = null;
			switch(typeValue)
			{
			case PlayerActionType.IDLE:
				animName = "boy_idle";
				break;
			// FALL and JUMP_LOOP use the same clip; switching between them still restarts it
			// because the types differ.
			case PlayerActionType.FALL:
				animName = "boy_jump_loop";
				break;
			case PlayerActionType.JUMP_LOOP:
				animName = "boy_jump_loop";
				break;
			case PlayerActionType.JUMP_END:
				animName = "boy_jump_end";
				break;
			}
			
			actionModel.animation.Stop();
			actionModel.animation.Play(animName);
			actionType = typeValue;
		}
	}
}
