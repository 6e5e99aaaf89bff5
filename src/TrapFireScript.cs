/*
 * Fire trap whose weapon is an Xffect effect with a separate collider, both off after Awake.
 * Attack starts the effect and an optional sound. One coroutine turns the collider on after half a
 * second if the effect is still playing, and another waits frame by frame until it stops, then
 * turns the collider off.
 */
using UnityEngine;
using System.Collections;

public class TrapFireScript : TrapActionScript {
	public GameObject weapon;
	public Collider weaponCollider;
	public bool enableSound;
	
	private void Awake() {
		weaponCollider.enabled = false;
		weapon.SetActive(false);
	}
	
	private void Start() {
		
	}
	
	private void Update() {
	
	}
	
	private IEnumerator EnableCollider() {
		yield return new WaitForSeconds(0.5f);
		if (weapon.GetComponent<Xft.XffectComponent>().IsPlaying) {
			weaponCollider.enabled = true;
		}
	}
	
	private IEnumerator WaitDeactive() {
		while (weapon.GetComponent<Xft.XffectComponent>().IsPlaying) yield return null;
		weaponCollider.enabled = false;
	}
	
	public override void Attack(float speed) {
		weapon.GetComponent<Xft.XffectComponent>().Active();
		
		if (audio != null && enableSound)
			audio.Play();
		
		StartCoroutine(EnableCollider());
		StartCoroutine(WaitDeactive());
	}
}
