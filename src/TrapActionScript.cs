/*
 * Base for trap behaviours; TrapScript calls Attack with its speed once per interval.
 */
using UnityEngine;

public abstract class TrapActionScript : MonoBehaviour {
	public abstract void Attack(float speed);
}
