/*
 * Drives the main menu. Start seeds the random generator, hides the exit panel, fade plane and
 * start button, shows the banner, and reveals the start button after waitTime seconds. The start
 * button fades in the black plane, and the end of that tween calls OnFinishedFadeOut, which loads
 * the play scene. The escape key opens the exit panel, whose buttons quit or close it.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameMainScript : MonoBehaviour
{
	public GameObject closePanel;
	public GameObject blackPlane;
	public GameObject startButton;
	public float waitTime;
	
    void Start()
    {
		// Taking the ticks modulo Int32.MaxValue keeps the value inside int range before the cast.
		UnityEngine.Random.seed = (int) (DateTime.Now.Ticks % Int32.MaxValue);
		
		closePanel.SetActive(false);
		blackPlane.SetActive(false);
		startButton.SetActive(false);
		
		SingletonObject<AdMobManager>.Instance.ShowBanner();
		Singleton<DeviceKeycode>.Instance.ResetTouchableEscape();
		
		StartCoroutine(ActiveStartButton());
    }
	
    void Update()
    {
		if(Singleton<DeviceKeycode>.Instance.CheckTouchedEscape())
		{
			closePanel.SetActive(true);
			// Escape stays disabled while the panel is open; OnExitNoButton turns it back on.
			Singleton<DeviceKeycode>.Instance.SetTouchableEscape(false);
		}
    }
	
	private IEnumerator ActiveStartButton()
	{
		yield return new WaitForSeconds(waitTime);
		startButton.SetActive(true);
	}
	
	public void OnStartButton()
	{
		blackPlane.SetActive(true);
		blackPlane.GetComponent<TweenAlpha>().PlayForward();
	}
	
	public void OnFinishedFadeOut()
	{
		Singleton<SceneLoader>.Instance.Replace(GameScene.Play);
	}
	
	public void OnExitYesButton()
	{
		Application.Quit();
	}
	
	public void OnExitNoButton()
	{
		closePanel.SetActive(false);
		Singleton<DeviceKeycode>.Instance.SetTouchableEscape(true);
	}
}
