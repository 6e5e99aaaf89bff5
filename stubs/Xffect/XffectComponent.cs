// Stand-in for the Xffect plug-in's effect component: nothing is drawn; an effect plays for
// lifeTime seconds from Active() or OnEnable, then deactivates its own object.
using UnityEngine;

namespace Xft {
	public class XffectComponent : MonoBehaviour {
		public float lifeTime = 1f;
		private float elapsed;
		private bool playing;

		public bool IsPlaying {
			get { return playing; }
		}

		public void Active() {
			gameObject.SetActive(true);
			OnEnable();
		}

		private void OnEnable() {
			elapsed = 0f;
			playing = true;
		}

		private void Update() {
			elapsed += Time.deltaTime;
			if (playing && elapsed >= lifeTime) {
				playing = false;
				gameObject.SetActive(false);
			}
		}
	}
}
