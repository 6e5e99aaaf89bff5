/*
 * Tells which runtime platform the game runs on and supplies fixed store link strings.
 */
using UnityEngine;

public static class GamePlatform {
	/// <summary>
	/// Only Android, iPhone and Windows player builds count, so any editor, WindowsEditor included,
	/// returns false and the ad code is skipped there.
	/// </summary>
	public static bool IsValidPlatform() {
		if (Android)			return true;
		else if (IPhone)		return true;
		else if (WPlayer)		return true;
		else 					return false;
	}
	
	public static bool Android {
		get { return Application.platform == RuntimePlatform.Android; }
	}
	
	public static bool IPhone {
		get { return Application.platform == RuntimePlatform.IPhonePlayer; }
	}
	
	public static bool WPlayer {
		get { return Application.platform == RuntimePlatform.WindowsPlayer; }
	}
	
	public static bool WindowsEditor {
		get { return Application.platform == RuntimePlatform.WindowsEditor; }
	}
	
	/// <summary>
	/// Each store property returns a constant string; the Store ones are https web pages and the
	/// Market ones use app-store URL schemes.
	/// </summary>
	public static string GoogleStore	{ get { return "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME"; } }
	public static string GoogleMarket	{ get { return "market://details?id=YOUR_PACKAGE_NAME"; } }
	public static string AppleStore		{ get { return "https://itunes.apple.com/app/the-rope/idYOUR_APPLE_APP_ID"; } }
	public static string AppleMarket	{ get { return "itms-apps://itunes.apple.com/app/idYOUR_APPLE_APP_ID"; } }
	public static string WindowsStore	{ get { return "https://itunes.apple.com/app/the-rope/idYOUR_APPLE_APP_ID"; } }
	public static string WindowsMarket	{ get { return "itms-apps://itunes.apple.com/app/idYOUR_APPLE_APP_ID"; } }
}
