/*
 * Recycles GameObjects per prefab. InstanceTable keeps idle instances of one prefab and hands out
 * the oldest first, instantiating a new one when empty. SmartPool keeps one table per prefab in
 * tablePool and records each live instance with its table in spawnPool; Alloc moves an instance to
 * live and activates it, while Free deactivates it, parents it under the pool and puts it back in
 * its table.
 */
using UnityEngine;
using System.Collections.Generic;

public class InstanceTable {
	public GameObject prefab;
	private List<GameObject> table;
	
	public InstanceTable() {
		table = new List<GameObject>();
	}
	
	public GameObject Get() {
		GameObject obj = null;
		if (table.Count > 0) {
			obj = table[0];
			table.RemoveAt(0);
		} else if (prefab != null)
			obj = Object.Instantiate(prefab) as GameObject;
		return obj;
	}
	
	public void Add(GameObject instance) {
		table.Add(instance);
	}
	
	public void Clear() {
		foreach (GameObject obj in table)
			Object.Destroy(obj);
		table.Clear();
	}
	
	public int Count {
		get { return table.Count; }
	}
}

public class SmartPool : MonoBehaviour {
	private Dictionary<GameObject, InstanceTable> tablePool;
	
	private Dictionary<GameObject, InstanceTable> spawnPool;
	
	private void Start() {
		// Both dictionaries exist only after Start has run, so Alloc, Free and Clear need Start
		// first.
		tablePool = new Dictionary<GameObject, InstanceTable>();
		spawnPool = new Dictionary<GameObject, InstanceTable>();
	}
	
	private void Update() {
	
	}
	
	public GameObject Alloc(GameObject prefab) {
		InstanceTable table = FindTable(prefab);
		return (table != null) ? Spawn(table) : null;
	}
	 
	public void Free(GameObject instance) {
		if (instance != null) Despawn(instance);
	}
	
	public void Clear() {
		foreach (InstanceTable t in tablePool.Values)
			t.Clear();
		// Live instances are destroyed as well, so every object Alloc has handed out becomes
		// invalid.
		foreach (GameObject o in spawnPool.Keys)
			Destroy(o);
		tablePool.Clear();
		spawnPool.Clear();
	}
	
	private InstanceTable FindTable(GameObject prefab) {
		InstanceTable table;
		tablePool.TryGetValue(prefab, out table);
		if (table == null) {
			table = new InstanceTable();
			if (table != null) {
				table.prefab = prefab;
				tablePool.Add(prefab, table);
			}
		}
		return table;
	}
	
	private GameObject Spawn(InstanceTable table) {
		GameObject instance = table.Get();
		if (instance != null) {
			if (!instance.activeSelf) instance.SetActive(true);
			spawnPool.Add(instance, table);
		}
		return instance;
	}
	
	private void Despawn(GameObject instance) {
		InstanceTable table;
		spawnPool.TryGetValue(instance, out table);
		// An instance never returned by Alloc, or already freed, has no table here and is ignored.
		if (table != null) {
			instance.transform.parent = transform;
			if (instance.activeSelf) instance.SetActive(false);
			table.Add(instance);
			spawnPool.Remove(instance);
		}
	}
}
