/*
 * Keeps this widget left of a target widget, repositioning when the target's width changes;
 * prevWidth of -1 forces the first placement.
 */
using UnityEngine;

public class WidgetOffsetOrder : MonoBehaviour 
{
	#region Public Members
	
	public UIWidget target;
	
	#endregion
	
	#region Private Members
	
	private int prevWidth;
	
	#endregion
	
	#region MonoBehaviour
	
	void Start() 
	{
		prevWidth = -1;
	}

	void Update() 
	{
		if (prevWidth != target.width)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.x = GetDistance() * -1f;
			transform.localPosition = localPosition;
			
			prevWidth = target.width;
		}
	}
	
	#endregion
	
	#region Public Methods
	
	#endregion
	
	#region Private Methods
	
	private float GetDistance()
	{
		int width = GetComponent<UIWidget>().width;
		// Example: own width 100 gives 50 + 17 = 67; a centered target 40 wide adds 20, so x =
		// -87.
		int dist = (int)((width / 2) + (width * 0.17f));
		
		if (target.pivot == UIWidget.Pivot.Left)
		{
			return dist;
		}
		else if (target.pivot == UIWidget.Pivot.Center)
		{
			return dist + (target.width / 2);
		}
		return dist + target.width;	
	}
	
	#endregion
}
