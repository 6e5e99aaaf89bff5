/*
 * Shared game types: inspector-editable structs for a prefab with a transform, ad unit IDs and
 * leaderboard IDs, the singleton Initialize interface, and state enums.
 */
using UnityEngine;

[System.Serializable]
public struct VFX 
{
	public GameObject prefab;
	public Transform dummy;
}

public interface ISingletonUnit
{
	void Initialize();
}

public enum GameScene 
{
	Logo = 0,
	Main,
	Play,
	Store
}

public enum RopeActionType
{
	IDLE = 0,
	HOLD
}

public enum PlayerActionType 
{
	IDLE = 0,
	FALL,
	JUMP_LOOP,
	JUMP_END
}

/// <summary>
/// PlayerData stores owned costumes as these member names joined into text.
/// </summary>
public enum CostumeID
{
	Standard = 0,
	Viking,
	Santa
}

public enum AdState 
{
	None = 0,
	Loading,
	Loaded,
	Opened
}

[System.Serializable]
public struct AdMobUnitID
{
	public string bonusAd;
	public string bannerAd;
	public string surfaceAd;
}

[System.Serializable]
public struct LeaderboardID
{
	public string android;
	public string ios;
}
