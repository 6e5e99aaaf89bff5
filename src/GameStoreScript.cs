/*
 * Runs the store scene. Start hides the fade plane and popup, shows the banner and prints the
 * heart count. The back button or escape fades in the black plane, and the end of that tween loads
 * the play scene. If the popup is open, escape closes it instead.
 */
using UnityEngine;

public class GameStoreScript : MonoBehaviour
{
	public GameObject blackPlane;
	public GameObject popupPanel;
	public UILabel heartLabel;
	
    void Start()
	{
		blackPlane.SetActive(false);
		popupPanel.SetActive(false);
		SingletonObject<AdMobManager>.Instance.ShowBanner();
		Singleton<DeviceKeycode>.Instance.ResetTouchableEscape();
		SingletonObject<PlayerData>.Instance.PrintHeartCount(heartLabel);
    }
	
    void Update()
    {
		if(Singleton<DeviceKeycode>.Instance.CheckTouchedEscape())
		{
			if(popupPanel.activeSelf)
			{
				popupPanel.SetActive(false);
			}
			else
			{
				ReplaceScene();
				// Escape is disabled only when leaving, so it can close the popup any number of
				// times.
				Singleton<DeviceKeycode>.Instance.SetTouchableEscape(false);
			}
		}
    }
	
	public void OnBackButton()
	{
		ReplaceScene();
	}
	
	public void OnFinishedFadeOut()
	{
		Singleton<SceneLoader>.Instance.Replace(GameScene.Play);
	}
	
	private void ReplaceScene()
	{
        blackPlane.SetActive(true);
        blackPlane.GetComponent<TweenAlpha>().PlayForward();
	}
}
