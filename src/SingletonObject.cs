/*
 * Makes the first Awake of type T the shared instance, calls its Initialize and keeps its
 * GameObject across scene loads; a later copy on another GameObject destroys itself. Quitting
 * disposes the instance.
 */
using System;
using UnityEngine;

public abstract class SingletonObject<T> : MonoBehaviour, IDisposable where T : MonoBehaviour, ISingletonUnit  {
	private static T shared;
	
	protected SingletonObject() {}

	public static T Instance { get { return shared; } }
	
	public void Awake() {
		if (shared == null) {
			shared = this as T;
			shared.Initialize();
			DontDestroyOnLoad(gameObject);
		} else if (gameObject != shared.gameObject) {
			Destroy(gameObject);
		}	
	}
	
	private void OnApplicationQuit() {
		Dispose();
	}
	
	public virtual void Dispose() {
		Destroy(gameObject);
		shared = null;
	}
}
