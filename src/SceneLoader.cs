/*
 * Maps GameScene values to scene names and loads the matching scene. The id is recorded in
 * ReplacedScene only when a name was found; any unlisted id returns null and loads nothing.
 */
using UnityEngine;

public class SceneLoader : Singleton<SceneLoader>
{
	private GameScene scene;
	
	public void Replace(GameScene id)
	{
		string level = GetSceneName(id);
		if(level != null)
		{
			Application.LoadLevel(level);
			// Recorded only after LoadLevel has been called for a valid name.
			scene = id;
		}
	}
	
	public string GetSceneName(GameScene id)
	{
		switch(id)
		{
		case GameScene.Logo:
			return "Scene-Logo";
		case GameScene.Main:
			return "Scene-Main";
		case GameScene.Play:
			return "Scene-Play";
		case GameScene.Store:
			return "Scene-Store";
		}
		
		return null;
	}
	
	public GameScene ReplacedScene
	{
		get { return scene; }
	}
}
