/*
 * Turns the target's height into a distance score each frame, shown on the label with an M suffix;
 * Instance returns the last object to awake.
 */
using UnityEngine;

public class GameScore : MonoBehaviour 
{
	#region Public Members
	
	public Transform target;
	public UILabel label;
	public float factor;
	
	#endregion
	
	#region Private Members
	
	private static GameScore shared;
	
	private int score;
	
	#endregion
	
	#region MonoBehaviour
	
	void Awake()
	{
		shared = this;
		score = 0;
	}
	
	void Start() 
	{
	
	}
	
	void Update() 
	{
		if (score < int.MaxValue)
		{
			// The cast truncates: y = -25.7 and factor 2 give 12.85, so 12. A zero factor fails
			// the check below and sets int.MaxValue.
			float distance = Mathf.Abs(target.position.y / factor);
			if (distance < int.MaxValue)
			{
				if ((int)distance != score)
				{
					Value = (int)distance;
				}
			}
			else
			{
				Value = int.MaxValue;
			}
		}
	}
	
	#endregion
	
	#region Public Methods
	
	public void PrintValue(UILabel label)
	{
		label.text = score.ToString();
	}
	
	#endregion
	
	#region Accessors
	
	public static GameScore Instance
	{
		get { return shared; }
	}
	
	public int Value
	{
		get { return score; }
		set 
		{ 
			score = value;
			label.text = score.ToString() + "M";
		}
	}
	
	#endregion
}
