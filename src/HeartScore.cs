/*
 * Counts hearts in a run: Add replays the tween, clamps so Total never passes int.MaxValue, then
 * raises Total, which updates the label, and Value, which doesn't. Instance is the last object to
 * awake.
 */
using UnityEngine;

public class HeartScore : MonoBehaviour 
{
	#region Public Members
	
	public UILabel label;
	public UITweener tweener;
	
	#endregion
	
	#region Private Members
	
	private static HeartScore shared;
	
	private int total;
	private int score;
	
	#endregion
	
	#region MonoBehaviour
	
	void Awake()
	{
		shared = this;
		total = 0;
		score = 0;
	}
	
	void Start() 
	{
	
	}
	
	void Update() 
	{
	
	}
	
	#endregion
	
	#region Public Methods
	
	public void Add(int value)
	{
		if (total < int.MaxValue)
		{
			if (tweener != null)
			{
				tweener.ResetToBeginning();
				tweener.PlayForward();
			}
			
			// Subtraction avoids overflow: with total 5 below the maximum, adding 9 adds 5.
			if (value > int.MaxValue - total)
			{
				value = int.MaxValue - total;
			}
			
			Total += value;
			Value += value;
		}
	}
	
	public void PrintValue(UILabel label)
	{
		label.text = score.ToString();
	}
	
	#endregion
	
	#region Accessors
	
	public static HeartScore Instance
	{
		get { return shared; }
	}
	
	public int Total
	{
		get { return total; }
		set 
		{ 
			total = value;
			label.text = total.ToString();
		}
	}
	
	public int Value
	{
		get { return score; }
		set { score = value; }
	}
	
	#endregion
}
