/*
 * Hands out level preset instances in three phases, held in the onLoadPreset delegate: every base
 * prefab in array order, then each easy prefab once in shuffled order, then an endless run of hard
 * and easy prefabs interleaved and reshuffled each time the run is used up. The offset field
 * indexes the current phase's array and returns to 0 whenever a phase starts again.
 */
using UnityEngine;

public class PresetLoaderScript : MonoBehaviour {
	public GameObject[] basePrefabs;
	public GameObject[] easyPrefabs;
	public GameObject[] hardPrefabs;
	private GameObject[] presetArray;
	
	delegate GameObject LoadPreset();
	private LoadPreset onLoadPreset;
	private int offset;
	
	private void Awake() {
		presetArray = new GameObject[easyPrefabs.Length + hardPrefabs.Length];
		onLoadPreset = OnLoadBasePreset;
	}
	
	private void Start() {
		
	}
	
	private void Update() {
	
	}
	
	public GameObject Create() {
		return onLoadPreset();
	}
	
	/// <summary>
	/// Swaps the first slot with a random slot ten times; integer Random.Range excludes its upper
	/// bound, so any index from 0 to Length - 1 can be picked.
	/// </summary>
	private void Shuffle(GameObject[] target) {
		for (int i = 0; i < 10; i++) {
			int rnd = Random.Range(0, target.Length);
			GameObject obj = target[0];
			target[0] = target[rnd];
			target[rnd] = obj;
		}
	}
	
	/// <summary>
	/// Example: with 2 hard and 3 easy prefabs the order is h0, e0, h1, e1, e2, filling the array
	/// sized in Awake.
	/// </summary>
	private void OrderGamePreset() {
		int length = Mathf.Max(easyPrefabs.Length, hardPrefabs.Length);
		int index = 0;
		
		for (int i = 0; i < length; i++) {
			if (i < hardPrefabs.Length)
				presetArray[index++] = hardPrefabs[i];
			if (i < easyPrefabs.Length)
				presetArray[index++] = easyPrefabs[i];			
		}
	}
	
	private void ResetEasyPreset() {
		Shuffle(easyPrefabs);
		offset = 0;
	}
	
	private void ResetGamePreset() {
		Shuffle(easyPrefabs);
		Shuffle(hardPrefabs);
		
		OrderGamePreset();
		offset = 0;
	}
	
	private GameObject OnLoadBasePreset() {
		GameObject obj = Instantiate(basePrefabs[offset++]) as GameObject;
		
		if (offset >= basePrefabs.Length) {
			ResetEasyPreset();
			onLoadPreset = OnLoadEasyPreset;
		}
		return obj;
	}
	
	private GameObject OnLoadEasyPreset() {
		GameObject obj = Instantiate(easyPrefabs[offset++]) as GameObject;
		
		if (offset >= easyPrefabs.Length) {
			ResetGamePreset();
			onLoadPreset = OnLoadGamePreset;
		}
		return obj;
	}
	
	private GameObject OnLoadGamePreset() {
		if (offset >= presetArray.Length)
			ResetGamePreset();
		
		return Instantiate(presetArray[offset++]) as GameObject;
	}
}
