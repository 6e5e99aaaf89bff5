/*
 * Player progress kept in PlayerPrefs: Initialize loads each value with a default, every property
 * setter writes its value back at once, and Save flushes PlayerPrefs to disk. Owned costumes are
 * one comma-joined string of CostumeID names with a separate count, and a count of zero seeds the
 * Standard costume. Removing hearts or ad count stops at zero, and adding hearts stops at
 * int.MaxValue. Initialize must run before other members, since the costume table is null until
 * then.
 */
using UnityEngine;

public class PlayerData : SingletonObject<PlayerData>, ISingletonUnit 
{
	private CostumeID costumeID;
	private string costumeTable;
	private int costumeCount;
	
	private int heartCount;
	/// <summary>
	/// Kept as 0 or 1 because PlayerPrefs stores no bools; SyncScore converts.
	/// </summary>
	private int syncScore;
	private int bestScore;
	
	private int adCount;
	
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
		costumeID    = (CostumeID)PlayerPrefs.GetInt(StringKey.CostumeID, (int)CostumeID.Standard);
		costumeTable = PlayerPrefs.GetString(StringKey.CostumeTable, string.Empty);
		costumeCount = PlayerPrefs.GetInt(StringKey.CostumeCount, 0);
		
		heartCount = PlayerPrefs.GetInt(StringKey.HeartCount, 0);
		syncScore  = PlayerPrefs.GetInt(StringKey.SyncScore, System.Convert.ToInt32(false));
		bestScore  = PlayerPrefs.GetInt(StringKey.BestScore, 0);
		
		adCount = PlayerPrefs.GetInt(StringKey.AdCount, 0);
		
		if (costumeCount == 0)
		{
			SetCostumeData();
			Save();
		}
	}
	
	#endregion

	#region Public Methods
	
	public void Save()
	{
		PlayerPrefs.Save();
	}
	
	public void AddCostume(CostumeID id)
	{
		if (!IsContainsCostume(id))
		{
			// Example: "Standard" plus Viking gives "Standard,Viking" and count 2.
			CostumeTable = costumeTable + "," + id.ToString();
			CostumeCount = costumeCount + 1;
		}
	}
	
	public bool IsContainsCostume(CostumeID id)
	{
		return costumeTable.Contains(id.ToString());
	}

	public void AddHeart(int value)
	{
		if (heartCount < int.MaxValue)
		{
			// Compared by subtraction so the sum cannot overflow: 3 plus 2 gives 5, but 5 below
			// the maximum plus 10 gives int.MaxValue.
			HeartCount = int.MaxValue - value > heartCount ? heartCount + value : int.MaxValue;
		}
	}
	
	public void DelHeart(int value)
	{
		// Any value at or above the count gives zero, e.g. 5 minus 7 is 0.
		HeartCount = heartCount > value ? heartCount - value : 0;
	}

	public void AddAdCount(int value)
	{
		// No upper limit here, unlike hearts.
		AdCount = adCount + value;
	}
	
	public void DelAdCount(int value)
	{
		AdCount = adCount > value ? adCount - value : 0;
	}
	
	public bool UpdateBestScore(int score)
	{
		// Strictly greater, so tying the best returns false.
		if (bestScore < score)
		{
			BestScore = score;
			return true;
		}
		return false;
	}
	
	public void ResetAdCount()
	{
		AdCount = 0;
	}
	
	public void PrintHeartCount(UILabel label)
	{
		label.text = heartCount.ToString();
	}
	
	public void PrintBestScore(UILabel label)
	{
		label.text = bestScore.ToString();
	}
	
	#endregion

	#region Private Methods
	
	private void SetCostumeData()
	{
		CostumeType  = CostumeID.Standard;
		CostumeTable = CostumeID.Standard.ToString();
		CostumeCount = 1;
	}
	
	#endregion

	#region Accessors
	
	/// <summary>
	/// None of these setters calls Save.
	/// </summary>
	public CostumeID CostumeType
	{
		get { return costumeID; }
		set 
		{ 
			costumeID = value;
			PlayerPrefs.SetInt(StringKey.CostumeID, (int)costumeID);
		}
	}
	
	public string CostumeTable
	{
		get { return costumeTable; }
		set 
		{ 
			costumeTable = value; 
			PlayerPrefs.SetString(StringKey.CostumeTable, costumeTable);
		}
	}
	
	public int CostumeCount
	{
		get { return costumeCount; }
		set 
		{ 
			costumeCount = value;
			PlayerPrefs.SetInt(StringKey.CostumeCount, costumeCount);
		}
	}

	public int HeartCount
	{
		get { return heartCount; }
		set 
		{ 
			heartCount = value;
			PlayerPrefs.SetInt(StringKey.HeartCount, heartCount);
		}
	}
	
	public bool SyncScore
	{
		get { return System.Convert.ToBoolean(syncScore); }
		set 
		{ 
			syncScore = System.Convert.ToInt32(value);
			PlayerPrefs.SetInt(StringKey.SyncScore, syncScore);
		}
	}
	
	public int BestScore
	{
		get { return bestScore; }
		set 
		{ 
			bestScore = value;
			PlayerPrefs.SetInt(StringKey.BestScore, bestScore);
		}
	}
	
	public int AdCount
	{
		get { return adCount; }
		set 
		{ 
			adCount = value;
			PlayerPrefs.SetInt(StringKey.AdCount, adCount);
		}
	}

	#endregion
}
