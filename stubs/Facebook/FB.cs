// Stand-in for the Facebook SDK: a plain sign-in and sharing service, not rebuilt. Init completes at
// once, a login succeeds on the next frame, a feed post is logged.
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult {
	public string Text;
}

public static class FB {
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback) {
		Debug.Log("Facebook login: " + scope);
		Engine.Later(() => {
			IsLoggedIn = true;
			callback(new FBResult { Text = "logged in" });
		});
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
	                        string picture, string mediaSource, string actionName, string actionLink, string reference) {
		Debug.Log("Facebook feed: " + linkName + " " + link);
	}

	/// <summary>
	/// For the host: logs out and forgets Init, as a fresh start of the app would.
	/// </summary>
	public static void Reset() {
		IsInitialized = IsLoggedIn = false;
	}
}
