using UnityEngine;

/// <summary>
/// Holds the trap preset placed on one background piece and starts or stops its traps.
/// </summary>
public class BackgroundPresetScript : MonoBehaviour
{
	public PresetLoaderScript presetLoader;
	private GameObject preset;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Takes the loader's next preset and places it as a child at this piece.
	/// </summary>
	public void CreatePreset()
	{
		preset = presetLoader.Create();
		if(preset != null)
		{
			preset.transform.parent = transform;
			preset.transform.position = transform.position;
		}
	}
	
	public void PlayTraps()
	{
		preset.GetComponent<TrapAgentScript>().ActionTraps(true);
	}
	
	public void StopTraps()
	{
		preset.GetComponent<TrapAgentScript>().ActionTraps(false);
	}
	
	public bool IsPlayingTraps()
	{
		return preset.GetComponent<TrapAgentScript>().IsPlaying;
	}
	
	/// <summary>
	/// Replaces the preset by the loader's next one. The new traps wait for PlayTraps.
	/// </summary>
	public void ReloadTraps()
	{
		Destroy(preset);
		CreatePreset();
	}
	
	/// <summary>
	/// True when the piece's rendered bounds lie at least partly inside the main camera's view.
	/// </summary>
	public bool TestPlanesAABB()
	{
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
