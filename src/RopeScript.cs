/*
 * Drives the legacy Animation on the child named rope between an idle clip and a hold clip. Play
 * changes clips only when the requested action differs from the current one, and Update returns
 * the rope to idle once the hold clip has finished playing.
 */
using UnityEngine;

public class RopeScript : MonoBehaviour {
	//action
	private RopeActionType actionType;
	private GameObject actionModel;
	
	private void Awake() {
		actionModel = transform.Find("rope").gameObject;
	}
	
	private void Start() {
		
	}
	
	private void Update() {
		if (IsHold && !IsPlaying) ActionIdle();
	}

	public void ActionIdle() {
		Play(RopeActionType.IDLE);
	}
	
	public void ActionHold() {
		Play(RopeActionType.HOLD);
	}
	
	public bool IsIdle {
		get { 
			return actionType == RopeActionType.IDLE;
		}
	}
	
	public bool IsHold {
		get {
			return actionType == RopeActionType.HOLD;
		}
	}
	
	public bool IsPlaying {
		get { return actionModel.animation.isPlaying; }
	}
	
	private void Play(RopeActionType typeValue) {
		if (typeValue != actionType) {
			string anim = null;
			switch(typeValue) {
				case RopeActionType.IDLE: anim = "rope_idle"; break;
				case RopeActionType.HOLD: anim = "rope_end"; break;
			}
			actionModel.animation.Stop();
			actionModel.animation.Play(anim);
			actionType = typeValue;
		}
	}
}
