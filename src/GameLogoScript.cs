/*
 * Plays the logo fade. When the tween reports completion, it connects to Game Center and loads the
 * main scene once the connect callback fires, whatever the result.
 */
using UnityEngine;

public class GameLogoScript : MonoBehaviour
{
	public TweenAlpha logoTweener;
	
    void Start()
    {
		logoTweener.PlayForward();
    }
	
    void Update()
    {
    }
	
	public void OnFinishedTween()
	{
        SingletonObject<GameCenterManager>.Instance.onConnect = OnConnectGameCenter;
        SingletonObject<GameCenterManager>.Instance.Connect();
	}
	
	private void OnConnectGameCenter(bool success)
	{
		// Clears the callback before changing scene so it cannot fire again.
		SingletonObject<GameCenterManager>.Instance.onConnect = null;
		Singleton<SceneLoader>.Instance.Replace(GameScene.Main);
	}
}
