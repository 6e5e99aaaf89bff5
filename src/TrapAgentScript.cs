/*
 * Switches every TrapScript under this object on or off together and keeps the last setting in
 * IsPlaying.
 */
using UnityEngine;

public class TrapAgentScript : MonoBehaviour {
	private bool isPlaying;
	
	private void Start() {
		
	}
	
	private void Update() {
	
	}
	
	public void ActionTraps(bool set) {
		TrapScript[] traps = GetComponentsInChildren<TrapScript>();
		foreach (TrapScript trap in traps)
			trap.Action(set);
		isPlaying = set;
	}
	
	public bool IsPlaying {
		get { return isPlaying; }
	}
}
