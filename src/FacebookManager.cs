/*
 * Facebook singleton: Initialize starts the SDK only on valid platforms, and Feed posts a story
 * linking to the current device's store. When not logged in, Feed starts a login instead, and
 * isLoginingFB blocks a second request until CallbackLogin clears it, whatever the result; no post
 * follows the login.
 */
using UnityEngine;

public class FacebookManager : SingletonObject<FacebookManager>, ISingletonUnit 
{
	private bool isLoginingFB;

	#region MonoBehaviour
	
	void Start() 
	{
	
	}
	
	void Update() 
	{
	
	}
	
	#endregion
	
	#region ISingletonUnit
	
	public void Initialize()
	{
		if (GamePlatform.IsValidPlatform())
		{
			FB.Init(OnInitComplete, OnHideUnity);
		}
		
		isLoginingFB = false;
	}
	
	public void Feed()
	{
		// Before the SDK is initialized, Feed does nothing.
		if (FB.IsInitialized)
		{
			if (FB.IsLoggedIn)
			{
				// Only Android, iPhone and Windows player get a store value; any other platform
				// gets null.
				string storeKey = GetAppStore();
				FB.Feed(string.Empty, storeKey, "The Rope", string.Empty, "Please Enjoy the Fun!!!", 
				        "http://cdn.example/facebook_rink_icon_800x475.png", string.Empty, string.Empty, string.Empty, string.Empty);
			}
			else
			{
				if (!isLoginingFB)
				{
					isLoginingFB = true;
					FB.Login("email,publish_actions", CallbackLogin);
				}
			}
		}
	}
	
	#endregion
	
	#region Public Methods
	
	#endregion
	
	#region Private Methods
	
	private string GetAppStore()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
				return GamePlatform.GoogleStore;
			
			case RuntimePlatform.IPhonePlayer:
				return GamePlatform.AppleStore;
			
			case RuntimePlatform.WindowsPlayer:
				return GamePlatform.WindowsStore;
		}
		
		return null;
	}
	
	#endregion

	#region Delegate Methods
	
	private void CallbackLogin(FBResult result)
	{
		isLoginingFB = false;
	}
	
	#endregion

	#region Event Methods

	private void OnInitComplete()
	{
	}
	
	private void OnHideUnity(bool isUnityShown)
	{
	}
	
	#endregion
}
