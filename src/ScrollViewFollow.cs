/*
 * Keeps world objects aligned with an NGUI scroll view: from drag start until the view stops
 * moving, follower tracks the scroll view, and each grid reposition moves every item's target onto
 * its item. UI positions map to main camera world space through the shared viewport, keeping their
 * original z.
 */
using UnityEngine;

public class ScrollViewFollow : MonoBehaviour 
{
	#region Public Members
	
	public UIScrollView scrollView;
	public Transform follower;
	
	#endregion
	
	#region Private Members
	
	private Camera uiCamera;
	
	private bool isMoving;
	
	#endregion
	
	#region MonoBehaviour
	
	void Awake()
	{
		scrollView.onDragStarted    = OnDragStarted;
		scrollView.onStoppedMoving  = OnStoppedMoving;
		
		scrollView.GetComponentInChildren<UIGrid>().onReposition = OnReposition;
		
		uiCamera = NGUITools.FindCameraForLayer(scrollView.gameObject.layer);
	}
	
	void Start()
	{
		isMoving = false;
	}
	
	void Update()
	{
		if (isMoving)
		{
			follower.position = UIPointToWorldPoint(scrollView.transform.position);
		}
	}
	
	#endregion
	
	#region Public Methods
	
	#endregion
	
	#region Private Methods
	
	private Vector3 UIPointToWorldPoint(Vector3 position)
	{
		// Only x and y are mapped; z is put back unchanged.
		float z = position.z;
		
		position = uiCamera.WorldToViewportPoint(position);		// to viewport
		position = Camera.main.ViewportToWorldPoint(position);	// to main camera world
		
		position.z = z;
		return position;
	}
	
	#endregion
	
	#region Delegate Methods
	
	private void OnDragStarted()
	{
		isMoving = true;
	}
	
	private void OnStoppedMoving()
	{
		isMoving = false;
	}
	
	private void OnReposition()
	{
		Transform grid = scrollView.GetComponentInChildren<UIGrid>().transform;
		
		for (int i = 0; i < grid.childCount; i++)
		{
			// Every grid child must carry ScrollViewFollowItem; children without a target are left
			// alone.
			ScrollViewFollowItem itemFollow = grid.GetChild(i).GetComponent<ScrollViewFollowItem>();
			
			if (itemFollow.target != null)
			{
				itemFollow.target.transform.position = UIPointToWorldPoint(itemFollow.transform.position);
			}
		}
	}

	#endregion
}
