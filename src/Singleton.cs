/*
 * Gives a plain class one lazily created shared instance; Dispose clears it, so the next Instance
 * call creates a fresh one.
 */
using System;
using UnityEngine;

public abstract class Singleton<T> : IDisposable where T : class, new() {
	private static T shared;
	
	protected Singleton() {}
	
	public static T Instance { 
		get { return shared ?? (shared = new T()); }
	}

	public virtual void Dispose() {
		shared = null;
	}
}
