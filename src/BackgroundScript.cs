/*
 * Keeps a vertical chain of background tiles stacked one under another and recycles them as the
 * camera moves. Start lines each tile up below the one before it, creates every tile's preset and
 * plays traps on the first tile. Each Update moves the head tile under the last one once it is
 * above the camera and its preset's TestPlanesAABB returns false. Update also starts traps on
 * tiles below the camera. CloseAction stops all traps and clears opened, which halts both steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BackgroundScript : MonoBehaviour
{
	/// <summary>
	/// List order is top to bottom, because each tile is placed under its predecessor; index 0 is
	/// the next tile to be recycled.
	/// </summary>
	public List<Transform> elements;
	/// <summary>
	/// Stays false until Start has laid out the tiles, so Update does nothing before layout or
	/// after CloseAction.
	/// </summary>
	private bool opened = false;
	
    void Start()
    {
		if(elements.Count > 1)
		{
			// Starts at 1 so each tile is placed under one that is already positioned, e.g. tiles
			// 10 high: 0, -10, -20.
			for(int i = 1; i < elements.Count; i++)
			{
				Transform prev = GetElement(i - 1);
				Transform next = GetElement(i);
				next.position = GetRenderPosition(prev, next);
			}
		}
		
		CreatePresets();
		opened = true;
    }
	
    void Update()
    {
		if(!opened)
			return;
		
		Transform _element = FirstElement();
		if(_element != null && IsMustReposition(_element))
		{
			// The new position is read from LastElement before the list is rotated, so the tile
			// goes under the current bottom tile and not under itself; Remove then Add keeps the
			// list in top-to-bottom order.
			_element.GetComponent<BackgroundPresetScript>().ReloadTraps();
			_element.position = GetRenderPosition(LastElement(), _element);
			elements.Remove(_element);
			elements.Add(_element);
			_element.GetComponent<BackgroundEffectScript>().UpdatePlay();
		}
		
		CheckPresets();
    }
	
	public void CloseAction()
	{
		foreach(Transform element in elements)
		{
			element.GetComponent<BackgroundPresetScript>().StopTraps();
		}
		
		opened = false;
	}
	
	public Transform GetElement(int offset)
	{
		// Returns null for an offset out of range instead of throwing.
		return elements.ElementAtOrDefault(offset);
	}
	
	public Transform FirstElement()
	{
		return elements.FirstOrDefault();
	}
	
	public Transform LastElement()
	{
		return elements.LastOrDefault();
	}
	
	public int ElementCount
	{
		get { return elements.Count; }
	}
	
	private bool IsMustReposition(Transform element)
	{
		if(element.position.y > Camera.main.transform.position.y)
		{
			if(!element.GetComponent<BackgroundPresetScript>().TestPlanesAABB())
			{
				return true;
			}
		}
		
		return false;
	}
	
	private Vector3 GetRenderPosition(Transform prev, Transform next)
	{
		// Takes the predecessor's y minus its full renderer height; x and z of the moved tile are
		// kept.
		float prevY = prev.position.y - prev.renderer.bounds.size.y;
		return new Vector3(next.position.x, prevY, next.position.z);
	}
	
	private void CreatePresets()
	{
		if(elements.Count > 0)
		{
			for(int i = 0; i < elements.Count; i++)
			{
				elements[i].GetComponent<BackgroundPresetScript>().CreatePreset();
			}
			
			// Only the first tile starts with traps playing; the others are started later by
			// CheckPresets.
			elements[0].GetComponent<BackgroundPresetScript>().PlayTraps();
		}
	}
	
	private void CheckPresets()
	{
		foreach(Transform element in elements)
		{
			// Traps start only for a tile below the camera that is not already playing and whose
			// TestPlanesAABB returns true.
			if(element.position.y < Camera.main.transform.position.y)
			{
				BackgroundPresetScript presetScript = element.GetComponent<BackgroundPresetScript>();
				if(!presetScript.IsPlayingTraps() && presetScript.TestPlanesAABB())
				{
					presetScript.PlayTraps();
				}
			}
		}
	}
}
