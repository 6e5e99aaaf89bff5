/*
 * Coordinates the player. Awake collects the costume, effect, action, sound and move components
 * from this object. Start dresses the saved costume and hands it to the action script as its
 * model. The action methods change sound, animation and movement together. An Enemy-layer contact
 * triggers FallDown once and a Floor-layer contact triggers GameOver once; each notifies
 * GamePlayScript.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	/// <summary>
	/// When set, collisions trigger neither falling nor game over.
	/// </summary>
	public bool test;
	private PlayerCostumeScript costumeScript;
	private PlayerEffectScript effectScript;
	private PlayerActionScript actionScript;
	private PlayerSoundScript soundScript;
	private PlayerMoveScript moveScript;
	private bool fallDown;
	private bool gameOver;
	
    void Awake()
    {
		costumeScript = GetComponent<PlayerCostumeScript>();
		effectScript = GetComponent<PlayerEffectScript>();
		actionScript = GetComponent<PlayerActionScript>();
		soundScript = GetComponent<PlayerSoundScript>();
		moveScript = GetComponent<PlayerMoveScript>();
    }
	
    void Start()
    {
		costumeScript.NewCostume(SingletonObject<PlayerData>.Instance.CostumeType);
		// Must follow NewCostume so the action script animates the new model.
		actionScript.ActionModel = costumeScript.Costume;
		fallDown = false;
		gameOver = false;
    }
	
    void Update()
    {
    }
	
	void OnTriggerEnter(Collider collider)
	{
		if(!test)
		{
			if(collider.gameObject.layer == LayerMask.NameToLayer("Enemy") && !fallDown)
			{
				FallDown();
			}
			
			if(collider.gameObject.layer == LayerMask.NameToLayer("Floor") && !gameOver)
			{
				GameOver();
			}
		}
	}
	
	public void ActionPlay()
	{
		// Every action stops all movement sounds first, so only the one it starts is playing.
		soundScript.StopMoveSound();
		soundScript.PlaySlowMove();
		actionScript.PlayIdle();
		// Turns on tilt steering.
		moveScript.Accelerate();
	}
	
	public void ActionIdle()
	{
		soundScript.StopMoveSound();
		actionScript.PlayIdle();
	}
	
	public void ActionJump()
	{
		soundScript.StopMoveSound();
		soundScript.PlayFastMove();
		actionScript.PlayJump();
	}
	
	public void ActionHold()
	{
		soundScript.StopMoveSound();
		soundScript.PlaySlowMove();
		actionScript.PlayHold();
	}
	
	private void FallDown()
	{
		fallDown = true;
        effectScript.PlayDamageFx();
		soundScript.StopMoveSound();
		soundScript.PlayFallDown();
		actionScript.PlayFall();
		// Switches movement from steering to falling before GamePlayScript stops the rest of the
		// scene.
		moveScript.FallDown();
		
		GameObject.Find("GamePlay").GetComponent<GamePlayScript>().FallDown();
	}
	
	private void GameOver()
	{
		gameOver = true;
		
		GameObject.Find("GamePlay").GetComponent<GamePlayScript>().GameOver();
		// The player object is removed two seconds after GameOver.
		Destroy(gameObject, 2.0f);
	}
}
