// Stand-in for the PoolManager plug-in's SpawnPool: the project's own SmartPool is this pool under
// another name, so SpawnPool adds the plug-in's Spawn/Despawn calls over Alloc/Free.
using UnityEngine;

namespace PathologicalGames {
	public class SpawnPool : SmartPool {
		/// <summary>
		/// Places an instance of the prefab and sends it OnSpawned(this).
		/// </summary>
		public Transform Spawn(GameObject prefab, Vector3 position, Quaternion rotation) {
			GameObject instance = Alloc(prefab);
			if (instance == null) return null;
			instance.transform.position = position;
			instance.transform.rotation = rotation;
			instance.SendMessage("OnSpawned", this);
			return instance.transform;
		}

		/// <summary>
		/// Sends OnDespawned(this) and puts the instance back in the pool.
		/// </summary>
		public void Despawn(Transform instance) {
			instance.gameObject.SendMessage("OnDespawned", this);
			Free(instance.gameObject);
		}
	}
}
