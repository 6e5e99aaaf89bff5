/*
 * Runs the play scene. Start loads the saved heart total into HeartScore, hides the fade plane and
 * video message, and sets the ad state. FallDown stops the background, controls and help effect
 * and clears Playable. GameOver updates the ads and shows the result panel half a second later.
 * Every scene change goes through ReplaceScene, which stores the target and fades in the black
 * plane; the end of that tween calls OnFinishedFadeOut, which loads the stored scene.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
    public UILabel bonusTimeLabel;
    private GameObject blackPlane;
    private GameObject videoMessage;
    private GameScene nextScene;
    /// <summary>
    /// HeartScript reads this through Playable to decide whether a pickup counts.
    /// </summary>
    private bool playable;

    public bool Playable
    {
        get { return playable; }
    }

    void Awake()
    {
        // Both objects are found here, while still active, because GameObject.Find does not return
        // inactive objects and Start hides them.
        blackPlane = GameObject.Find("BlackPlane");
        videoMessage = GameObject.Find("VideoMessage");
    }

    void Start()
	{
		HeartScore.Instance.Total = SingletonObject<PlayerData>.Instance.HeartCount;
		playable = true;
		blackPlane.SetActive(false);
        videoMessage.SetActive(false);
		SingletonObject<AdMobManager>.Instance.ShowBanner();
		SingletonObject<AdMobManager>.Instance.HideSurface();
		Singleton<DeviceKeycode>.Instance.ResetTouchableEscape();
    }

    void Update()
    {
		if(Singleton<DeviceKeycode>.Instance.CheckTouchedEscape())
		{
			ReplaceScene(GameScene.Main);
			// Disabling escape keeps repeated presses from restarting the fade.
			Singleton<DeviceKeycode>.Instance.SetTouchableEscape(false);
		}
    }
	
	public void FallDown()
	{
		GameObject.Find("Background").GetComponent<BackgroundScript>().CloseAction();
		GameObject.Find("GameControl").GetComponent<GameControlScript>().Stop();
		GameObject.Find("FX_Help").GetComponent<EffectLoop>().Stop();
		playable = false;
	}
	
	public void GameOver()
	{
		SingletonObject<AdMobManager>.Instance.RefreshBanner();
		SingletonObject<AdMobManager>.Instance.UpdateAdCount();
		SingletonObject<AdMobManager>.Instance.ShowSurface();
		// Invoke finds ShowResult by name even though it is private.
		Invoke("ShowResult", 0.5f);
	}
	
	public void OnPlayButton()
	{
		GameObject.Find("GameControl").GetComponent<GameControlScript>().Play();
	}
	
	public void OnHomeButton()
	{
		ReplaceScene(GameScene.Main);
	}
	
	public void OnReplayButton()
	{
		ReplaceScene(GameScene.Play);
	}
	
	public void OnRankButton()
	{
		SingletonObject<GameCenterManager>.Instance.ShowLeaderboard();
	}
	
	public void OnFinishedFadeOut()
	{
		Singleton<SceneLoader>.Instance.Replace(nextScene);
	}
	
	public void OnRecordingButton()
    {
        // The store page opens only when GamePlatform.IsValidPlatform returns true.
        if (GamePlatform.IsValidPlatform())
        {
            Application.OpenURL(GetAppMarket());
        }
    }

    public void OnFeedButton()
    {
        SingletonObject<FacebookManager>.Instance.Feed();
    }
	
	public void OnGetMoreButton()
	{
		// When the bonus ad is not ready, the message is shown with the remaining wait printed
		// into bonusTimeLabel.
		if(SingletonObject<AdMobManager>.Instance.IsReadyBonus())
		{
			SingletonObject<AdMobManager>.Instance.ShowBonus();
		}
		else
		{
            videoMessage.SetActive(true);
            SingletonObject<AdMobManager>.Instance.PrintRemainedBonusTime(bonusTimeLabel);
		}
	}
	
	public void OnStoreButton()
	{
		ReplaceScene(GameScene.Store);
	}
	
	private void ReplaceScene(GameScene scene)
	{
		nextScene = scene;
		blackPlane.SetActive(true);
		blackPlane.GetComponent<TweenAlpha>().PlayForward();
	}
	
	private void ShowResult()
	{
		// Stops the main camera's AudioSource before the results appear.
		Camera.main.audio.Stop();
		GameObject.Find("GameResult").GetComponent<GameResultScript>().ShowUI();
	}

	private string GetAppMarket()
	{
		// Any platform not listed returns null.
		switch(Application.platform)
		{
        case RuntimePlatform.Android:
            return GamePlatform.GoogleMarket;
		case RuntimePlatform.IPhonePlayer:
            return GamePlatform.AppleMarket;
		case RuntimePlatform.WindowsPlayer:
            return GamePlatform.WindowsMarket;
		}
		
		return null;
	}
}
