// Stand-in for the Google Mobile Ads plug-in: a plain ad service, not rebuilt. A load with a
// non-empty unit id raises AdLoaded on the next frame, an empty one or one while the host is
// offline AdFailedToLoad; a shown interstitial is closed (AdClosed) on the next frame. Every step
// is logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	/// <summary>
	/// What banners and interstitials share: the unit id, loading and logging.
	/// </summary>
	public abstract class AdView {
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		private readonly string unitId;

		protected AdView(string unitId) {
			this.unitId = unitId;
		}

		public void LoadAd(AdRequest request) {
			Engine.Later(() => {
				if (string.IsNullOrEmpty(unitId) || Engine.Offline) {
					Log("failed to load");
					if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = Engine.Offline ? "offline" : "no unit id" });
				} else {
					Log("loaded");
					if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public void Destroy() {
			Log("destroyed");
		}

		protected void Log(string what) {
			Debug.Log(GetType().Name + " " + unitId + " " + what);
		}
	}

	public class BannerView : AdView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) {
		}

		public void Show() {
			Log("shown");
		}

		public void Hide() {
			Log("hidden");
		}
	}

	public class InterstitialAd : AdView {
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) : base(adUnitId) {
		}

		public void Show() {
			Log("shown");
			Engine.Later(() => {
				Log("closed");
				if (AdClosed != null) AdClosed(this, EventArgs.Empty);
			});
		}
	}
}
