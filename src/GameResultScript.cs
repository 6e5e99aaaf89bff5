/*
 * Builds the result screen. ShowUI opens the panel, plays its sound, flags a new record when the
 * score beats the saved best, adds the collected hearts to the saved total and fills the four
 * labels. ShowNewRecord shows the record badge once and reports the score to Game Center.
 */
using UnityEngine;

public class GameResultScript : MonoBehaviour
{
	public GameObject resultPanel;
	public GameObject newRecord;
	public UILabel getHeartLabel;
	public UILabel totalHeartLabel;
	public UILabel bestScoreLabel;
	public UILabel scoreLabel;
	private bool newRecordAction = false;
	
    void Start()
    {
		newRecord.SetActive(false);
		resultPanel.SetActive(false);
    }
	
    void Update()
    {
    }
	
	public void ShowUI()
	{
		resultPanel.SetActive(true);
		
		if(audio != null)
		{
			audio.Play();
		}

		// Strictly greater, so equalling the best score is not a new record.
		if(GameScore.Instance.Value > SingletonObject<PlayerData>.Instance.BestScore)
		{
			newRecordAction = true;
		}
		
		if(HeartScore.Instance.Value > 0)
		{
			// Saves only when at least one heart was collected.
			SingletonObject<PlayerData>.Instance.HeartCount += HeartScore.Instance.Value;
			SingletonObject<PlayerData>.Instance.Save();
		}
		
		GameScore.Instance.PrintValue(scoreLabel);
		HeartScore.Instance.PrintValue(getHeartLabel);
		SingletonObject<PlayerData>.Instance.PrintBestScore(bestScoreLabel);
		SingletonObject<PlayerData>.Instance.PrintHeartCount(totalHeartLabel);
	}
	
	public void ShowNewRecord()
	{
		if(newRecordAction)
		{
			newRecordAction = false;
			newRecord.SetActive(true);
		}
		
		SingletonObject<GameCenterManager>.Instance.ReportScore(GameScore.Instance.Value);
	}
}
