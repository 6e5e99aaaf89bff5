/*
 * Costume entry that shows one of three states from saved player data: unowned with its price
 * label, owned and worn with a check mark, or owned with a select mark. A static field holds the
 * worn entry, so touching another owned entry moves the marks and saves the choice, while touching
 * an unowned one opens the purchase popup with itself.
 */
using UnityEngine;

public class CostumeItemScript : MonoBehaviour 
{
	#region Public Members
	
	public CostumeID costumeID;
	
	#endregion
	
	#region Private Members

	private static CostumeItemScript selectedItem;
	
	private GameObject popupPanel;
	
	private int price;
	
	#endregion
	
	#region MonoBehaviour
	
	/// <summary>
	/// GameObject.Find skips inactive objects, so the popup panel must be active when this runs.
	/// </summary>
	void Awake()
	{
		popupPanel = GameObject.Find("PopupPanel");
	}

	void Start() 
	{
		if (IsContained)
		{
			VisiblePriceLabel(false);
			
			if (IsSelected)
			{
				selectedItem = this;
				
				VisibleCheckMark(true);
				VisibleSelectMark(false);
			}
			else
			{
				VisibleCheckMark(false);
				VisibleSelectMark(true);
			}
		}
		else
		{
			VisiblePriceLabel(true);
			VisibleCheckMark(false);
			VisibleSelectMark(false);
		}
		
		// Non-numeric label text makes int.Parse throw.
		price = int.Parse(transform.Find("PriceLabel").GetComponent<UILabel>().text);
	}

	void Update() 
	{
	
	}
	
	#endregion

	#region Public Methods
	
	public void VisiblePriceLabel(bool set)
	{
		transform.Find("PriceLabel").gameObject.SetActive(set);
	}
	
	public void VisibleCheckMark(bool set)
	{
		transform.Find("CheckMark").gameObject.SetActive(set);
	}
	
	public void VisibleSelectMark(bool set)
	{
		transform.Find("SelectMark").gameObject.SetActive(set);
	}
	
	#endregion
	
	#region Event Methods
	
	public void OnTouched()
	{
		if (IsContained)
		{
			if (!IsSelected)
			{
				// Assumes the worn entry's Start already set selectedItem.
				selectedItem.VisibleCheckMark(false);
				selectedItem.VisibleSelectMark(true);

				selectedItem = this;
			
				VisibleCheckMark(true);
				VisibleSelectMark(false);
				
				SingletonObject<PlayerData>.Instance.CostumeType = costumeID;
				SingletonObject<PlayerData>.Instance.Save();
			}
		}
		else
		{
			popupPanel.GetComponent<CostumePopupScript>().Active(this);
		}
	}
	
	#endregion
	
	#region Accessors

	public bool IsContained
	{
		get { return SingletonObject<PlayerData>.Instance.IsContainsCostume(costumeID); }
	}
	
	public bool IsSelected
	{
		get { return costumeID == SingletonObject<PlayerData>.Instance.CostumeType; }
	}

	public int Price
	{
		get { return price; }
	}
	
	#endregion
}
