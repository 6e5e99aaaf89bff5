/*
 * Reports a released Escape key on Android only, and only while the touchable flag, true by
 * default and after ResetTouchableEscape, allows it.
 */
using UnityEngine;

public class DeviceKeycode : Singleton<DeviceKeycode> {
	private bool touchableEscape;
	
	//public
	public DeviceKeycode() {
		ResetTouchableEscape();
	}
	
	public bool CheckTouchedEscape() {
		if (GamePlatform.Android) {
			return Input.GetKeyUp(KeyCode.Escape) && touchableEscape;	
		}
		return false;
	}
	
	public void ResetTouchableEscape() {
		touchableEscape = true;
	}
	
	public void SetTouchableEscape(bool set) {
		touchableEscape = set;
	}
}
