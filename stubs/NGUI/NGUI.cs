// Stand-in for the NGUI 3 widgets the scripts use: UIWidget, UILabel, UITweener/TweenAlpha,
// UIScrollView, UIGrid and NGUITools.FindCameraForLayer. Nothing is drawn; label text is logged.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public int width = 100;
	public Pivot pivot = Pivot.Center;
}

/// <summary>
/// A label whose width follows its text (NGUI's resize-freely overflow) when charWidth is set.
/// </summary>
public class UILabel : UIWidget {
	public int charWidth;
	private string content = string.Empty;

	public string text {
		get { return content; }
		set {
			if (content == value) return;
			content = value;
			if (charWidth > 0) width = value.Length * charWidth;
			Debug.Log("label " + gameObject.name + ": " + value);
		}
	}
}

/// <summary>
/// Runs in Update while enabled; at its end it disables itself and sends callWhenFinished to
/// eventReceiver.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	private float factor;

	public void PlayForward() {
		enabled = true;
	}

	public void ResetToBeginning() {
		factor = 0f;
	}

	private void Update() {
		factor += Time.deltaTime / duration;
		if (factor < 1f - 1e-4f) return;
		factor = 1f;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished);
	}
}

public class TweenAlpha : UITweener {
}

/// <summary>
/// A drag that the host delivers moves the view, raises onDragStarted, and onStoppedMoving a frame
/// later.
/// </summary>
public class UIScrollView : MonoBehaviour {
	public delegate void OnDragNotification();

	public OnDragNotification onDragStarted;
	public OnDragNotification onStoppedMoving;
	private int movingFrames;

	public void Drag(float dx) {
		if (onDragStarted != null) onDragStarted();
		transform.localPosition = transform.localPosition + new Vector3(dx, 0f, 0f);
		movingFrames = 2;
	}

	private void Update() {
		if (movingFrames > 0 && --movingFrames == 0 && onStoppedMoving != null)
			onStoppedMoving();
	}
}

/// <summary>
/// Lays its children out in one row, cellWidth apart, at Start, then raises onReposition.
/// </summary>
public class UIGrid : MonoBehaviour {
	public delegate void OnReposition();

	public float cellWidth = 1f;
	public OnReposition onReposition;

	private void Start() {
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0f, 0f);
		if (onReposition != null) onReposition();
	}
}

public static class NGUITools {
	/// <summary>
	/// The first active camera whose culling mask holds the layer.
	/// </summary>
	public static Camera FindCameraForLayer(int layer) {
		return Camera.All.FirstOrDefault(c => (c.cullingMask & (1 << layer)) != 0);
	}
}
