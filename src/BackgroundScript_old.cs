/*
 * Keeps two background tiles, first and next, stacked vertically, with jointTop and jointBottom
 * placed around first. Reorder swaps the two tiles and redoes the layout. The trap methods forward
 * to each tile's BackgroundPresetScript.
 */
using UnityEngine;

public class BackgroundScript_old : MonoBehaviour
{
	public Transform first;
	public Transform next;
	public Transform jointTop;
	public Transform jointBottom;
	
    void Start()
    {
		Reposition();
    }
	
    void Update()
    {
    }
	
	public void PlayTraps()
	{
		first.GetComponent<BackgroundPresetScript>().PlayTraps();
	}
	
	public void StopTraps()
	{
		first.GetComponent<BackgroundPresetScript>().StopTraps();
	}
	
	public void ReloadFirstTraps()
	{
		first.GetComponent<BackgroundPresetScript>().ReloadTraps();
	}
	
	public void ReloadNextTraps()
	{
		next.GetComponent<BackgroundPresetScript>().ReloadTraps();
	}
	
	public void Reorder()
	{
		Transform temp = first;
		first = next;
		next = temp;
		Reposition();
	}
	
	public Vector3 BoundSize
	{
		get { return first.renderer.bounds.size; }
	}
	
	private void Reposition()
	{
		// All offsets use first's renderer height: first at y 0 and 8 high puts next and
		// jointBottom at -8 and jointTop at +8.
		float sizeY = first.renderer.bounds.size.y;
		next.position = new Vector3(next.position.x, first.position.y - sizeY, next.position.z);
		jointTop.position = new Vector3(jointTop.position.x, first.position.y + sizeY, jointTop.position.z);
		jointBottom.position = new Vector3(jointBottom.position.x, first.position.y - sizeY, jointBottom.position.z);
	}
}
