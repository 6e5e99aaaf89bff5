/*
 * Purchase popup: an entry calls Active to show it and remember itself, then Yes spends that
 * entry's price in hearts and records the costume. The popup stays open after Yes; only No hides
 * it.
 */
using UnityEngine;

public class CostumePopupScript : MonoBehaviour 
{
	#region Public Members
	
	public UILabel heartTotalCount;
	
	#endregion
	
	#region Private Members
	
	private CostumeItemScript selectedItem;
	
	#endregion

	#region MonoBehaviour
	
	void Start() 
	{
	
	}

	void Update() 
	{
	
	}
	
	#endregion

	#region Public Methods
	
	public void Active(CostumeItemScript item)
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		
		selectedItem = item;
	}
	
	#endregion

	#region Event Methods
	
	public void OnYesButton()
	{
		// An equal count is enough, and the bought entry becomes owned but not worn.
		if (SingletonObject<PlayerData>.Instance.HeartCount >= selectedItem.Price)
		{
			selectedItem.VisiblePriceLabel(false);
			selectedItem.VisibleSelectMark(true);
			
			SingletonObject<PlayerData>.Instance.DelHeart(selectedItem.Price);
			SingletonObject<PlayerData>.Instance.PrintHeartCount(heartTotalCount);
			
			SingletonObject<PlayerData>.Instance.AddCostume(selectedItem.costumeID);
			SingletonObject<PlayerData>.Instance.Save();
		}
	}
	
	public void OnNoButton()
	{
		gameObject.SetActive(false);
	}
	
	#endregion
}
