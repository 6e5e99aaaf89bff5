/*
 * Remembers which SpawnPool this object came from and whether it is currently out of it, so
 * Despawn returns it only while spawned; calls after OnDespawned do nothing.
 */
using UnityEngine;
using PathologicalGames;

public class OnSpawnedObject : MonoBehaviour {
	private SpawnPool pool;
	private bool spawned;

	public virtual void Despawn() {
		if (spawned) pool.Despawn(transform);
	}
	
	public virtual void OnSpawned(SpawnPool pool) {
		this.pool = pool;
		this.spawned = true;
	}
	
	public virtual void OnDespawned(SpawnPool pool) {
		spawned = false;
	}
	
	public SpawnPool Pool {
		get { return pool; }
	}
	
	public bool Spawned {
		get { return spawned; }
	}
}
