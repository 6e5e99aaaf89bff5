using UnityEngine;

public class GameCenterManager : SingletonObject<GameCenterManager>, ISingletonUnit 
{
	#region Public Members
	
	public LeaderboardID leaderboardID;

	public delegate void OnConnect(bool success);
	
	public OnConnect onConnect;
	
	#endregion
	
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
	}
	
	#endregion

	#region Public Methods

	/// <summary>
	/// onConnect always gets a result. It gets true at once when already authenticated, and false
	/// on an invalid platform.
	/// </summary>
	public void Connect()
	{
		if (GamePlatform.IsValidPlatform())
		{
			if (IsConnected())
			{
				AuthenticateCallback(true);
			}
			else
			{
				InitPlatform();
				// On Android, InitPlatform must activate Play Games before Social.localUser is
				// used.
				Authenticate();
			}
		}
		else
		{
			AuthenticateCallback(false);
		}
	}

	public void ShowLeaderboard()
	{
		if (GamePlatform.IsValidPlatform())
		{
			if (IsConnected())
			{
				Social.ShowLeaderboardUI();
			}
			else
			{
				// This only starts authentication. The leaderboard is not shown when it completes.
				Authenticate();
			}
		}
	}

	/// <summary>
	/// The best score is kept and saved locally even when offline. BestScore, not the given score,
	/// is sent. It is sent when it is a new best or when no report of the best has succeeded yet
	/// (SyncScore false).
	/// </summary>
	public void ReportScore(int score)
	{
		bool isNewBest = false;
		if (SingletonObject<PlayerData>.Instance.UpdateBestScore(score))
		{
			// A new best is not on the leaderboard until its report succeeds.
			SingletonObject<PlayerData>.Instance.SyncScore = false;
			SingletonObject<PlayerData>.Instance.Save();
			isNewBest = true;
		}
		
		if (GamePlatform.IsValidPlatform() && IsConnected())
		{
			if (isNewBest || !SingletonObject<PlayerData>.Instance.SyncScore)
			{
				Social.ReportScore(SingletonObject<PlayerData>.Instance.BestScore, 
				                   GetLeaderboardID(), ReportScoreCallback);
			}
		}
	}
	
	public bool IsConnected()
	{
		return Social.localUser.authenticated;
	}
	
	#endregion
	
	#region Private Methods
	
	private void InitPlatform()
	{
		if (GamePlatform.Android)
		{
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
			GooglePlayGames.PlayGamesPlatform.Instance.SetDefaultLeaderboardForUI(leaderboardID.android);
			GooglePlayGames.PlayGamesPlatform.Activate();
		}
	}
	
	private void Authenticate()
	{
		Social.localUser.Authenticate(AuthenticateCallback);
	}
	
	private string GetLeaderboardID()
	{
		if (GamePlatform.Android)
		{
			return leaderboardID.android;
		}
		else if (GamePlatform.IPhone)
		{
			return leaderboardID.ios;
		}
		// Other platforms get null.
		return null;
	}
	
	#endregion
	
	#region Delegate Methods
	
	private void AuthenticateCallback(bool success)
	{
		if (onConnect != null)
		{
			onConnect(success);
		}
	}
	
	/// <summary>
	/// A failed report leaves SyncScore unchanged, so the next ReportScore call sends the best
	/// score again.
	/// </summary>
	private void ReportScoreCallback(bool success)
	{
		if (success)
		{
			if (!SingletonObject<PlayerData>.Instance.SyncScore)
			{
				SingletonObject<PlayerData>.Instance.SyncScore = true;
				SingletonObject<PlayerData>.Instance.Save();
			}
		}
	}
	
	#endregion
}
