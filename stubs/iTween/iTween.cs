// Stand-in for the iTween plug-in: MoveBy and MoveTo along x at a set speed, linear only, then the
// oncomplete message (with oncompleteparams) to oncompletetarget.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	private float target;
	private float speed;
	private bool local;
	private Hashtable args;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		Launch(target, args, true);
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, false);
	}

	private static void Launch(GameObject target, Hashtable args, bool relative) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.speed = System.Convert.ToSingle(args["speed"]);
		// Only x, speed, islocal and the oncomplete keys are read; y, z, time and easetype are
		// ignored, unlike iTween, which moves on all axes and defaults to an easeOutExpo ease.
		tween.target = System.Convert.ToSingle(args["x"]) + (relative ? tween.X : 0f);
	}

	private float X {
		get { return local ? transform.localPosition.x : transform.position.x; }
		set {
			if (local) transform.localPosition = new Vector3(value, transform.localPosition.y, transform.localPosition.z);
			else transform.position = new Vector3(value, transform.position.y, transform.position.z);
		}
	}

	private void Update() {
		float step = speed * Time.deltaTime, left = target - X;
		if (Mathf.Abs(left) > step) {
			X += left > 0f ? step : -step;
			return;
		}
		X = target;
		Destroy(this);
		GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("oncomplete"))
			receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}
}
