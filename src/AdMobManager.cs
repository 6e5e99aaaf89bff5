/*
 * Runs three AdMob slots: a bottom smart banner, an interstitial and a bonus interstitial. Each
 * slot is a struct holding the ad object and an AdState, which the manager moves between None,
 * Loading, Loaded and Opened from its own calls and from the ads' load, fail and close events. The
 * singleton base calls Initialize once, which creates and loads each slot and builds the 60-second
 * bonus cooldown. Interstitials also wait on the player's ad count and bonus ads on the cooldown.
 * Closing either full-screen ad destroys it and at once creates and loads a new one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds one banner view and its load state; as a struct it changes in place only because the
/// manager calls its methods directly on its own field.
/// </summary>
public struct AdMobBanner {
	public BannerView ad;
	public AdState state;
	
	public void Create(string unitID) {
		ad = new BannerView(unitID, AdSize.SmartBanner, AdPosition.Bottom);
		state = AdState.None;
	}
	
	public void Destroy() {
		if (ad != null) {
			ad.Destroy();
			ad = null;
		}
	}
	
	public bool IsValid() {
		return ad != null;
	}
}

/// <summary>
/// Same shape as the banner slot plus a visible flag that lets a load finishing later show the ad
/// at once.
/// </summary>
public struct AdMobSurface {
	public InterstitialAd ad;
	public AdState state;
	public bool visible;
	
	public void Create(string unitID) {
		ad = new InterstitialAd(unitID);
		state = AdState.None;
		visible = false;
	}
	
	public void Destroy() {
		if (ad != null) {
			ad.Destroy();
			ad = null;
		}
	}
	
	public bool IsValid() {
		return ad != null;
	}
}

/// <summary>
/// The unit ID fields are picked by Application.platform, and any other platform gets a null ID;
/// every public entry point except UpdateAdCount and PrintRemainedBonusTime does nothing unless
/// GamePlatform.IsValidPlatform is true.
/// </summary>
public class AdMobManager : SingletonObject<AdMobManager>, ISingletonUnit {	

	public AdMobUnitID androidUnitID;
	public AdMobUnitID iosUnitID;
	public AdMobUnitID windowsUnitID;
	
	private AdMobBanner banner;
	private AdMobSurface surface;
	private AdMobSurface bonus;
	private Timer bonusTimer;
	
	private void Start() {
		
	}
	
	private void Update() {
	
	}
	
	public override void Dispose() {
		if (GamePlatform.IsValidPlatform()) {
			DestroyBannerAd();
			DestroySurfaceAd();
			DestroyBonusAd();
		}
		base.Dispose();
	}

	public void Initialize() {
		if (GamePlatform.IsValidPlatform()) {
			if (CreateBannerAd()) LoadBannerAd();
			if (CreateSurfaceAd()) LoadSurfaceAd();
			if (CreateBonusAd()) LoadBonusAd();
		}
		// A new timer has no last time, so the first bonus is ready immediately; later ones wait
		// 60 seconds after each ShowBonus.
		bonusTimer = new Timer(60f); //60seconds = 1min
	}
	
	public void ShowBanner() {
		if (GamePlatform.IsValidPlatform()) {
			if (banner.IsValid()) {
				// Only a slot in None, where a failed load leaves it, is loaded again; a Loading
				// or Opened banner is left alone.
				if (banner.state == AdState.None) LoadBannerAd();
			} else { //recreate
				if (CreateBannerAd()) LoadBannerAd();
			}
		}
	}
	
	public void ShowSurface() {
		if (GamePlatform.IsValidPlatform()) {
			if (surface.IsValid()) {
				// A load started here sets Loading, so the next check cannot show the ad in this
				// call; OnLoadedSurfaceAd shows it later because visible is set below.
				if (surface.state == AdState.None) LoadSurfaceAd();
				if (surface.state == AdState.Loaded)  ShowSurfaceAd();
			} else {
				if (CreateSurfaceAd()) LoadSurfaceAd();
			}
			surface.visible = true;
		}
	}
	
	public void ShowBonus() {
		if (GamePlatform.IsValidPlatform()) {
			bonusTimer.Reset();
			ShowBonusAd();
		}
	}
	
	public void RefreshBanner() {
		if (GamePlatform.IsValidPlatform()) {
			if (banner.IsValid()) {
				// An opened banner is hidden first; the reload then shows it again through
				// OnLoadedBannerAd.
				if (banner.state == AdState.Opened) banner.ad.Hide();
				if (banner.state != AdState.Loading) LoadBannerAd();
			} else { //recreate
				if (CreateBannerAd()) LoadBannerAd();
			}
		}
	}
	
	public void HideSurface() {
		// Only clears the flag, so a load finishing later is not shown; an ad already on screen
		// stays open.
		if (GamePlatform.IsValidPlatform())
			surface.visible = false;
	}
	
	/// <summary>
	/// True only once the cooldown has passed and a bonus ad is loaded. If there is no ad object,
	/// it starts creating one, and after a failed load it loads again; both return false.
	/// </summary>
	public bool IsReadyBonus() {
		if (GamePlatform.IsValidPlatform()) {
			if (bonusTimer.IsReady()) {
				if (bonus.IsValid()) {
					if (bonus.state == AdState.None) LoadBonusAd();
					 return (bonus.state == AdState.Loaded);
				} else {
					if (CreateBonusAd()) LoadBonusAd();
				}
			}
		}
		return false;
	}
	
	public void UpdateAdCount() {
		// Raises the saved count that ShowSurfaceAd compares against 4.
		PlayerData.Instance.AddAdCount(1);
		PlayerData.Instance.Save();
	}
	
	public void PrintRemainedBonusTime(UILabel label) {
		// Truncates: 12.8 seconds left prints 12, and a ready timer prints 0.
		label.text = ((int) bonusTimer.GetRemainedTime()).ToString();
	}
	
	//private
	private string GetBannerAdUnitID() {
		switch (Application.platform) {
		case RuntimePlatform.Android:		return androidUnitID.bannerAd;
		case RuntimePlatform.IPhonePlayer:	return iosUnitID.bannerAd;
		case RuntimePlatform.WindowsPlayer: return windowsUnitID.bannerAd;
		}
		return null;
	}
	
	private string GetSurfaceAdUnitID() {
		switch (Application.platform) {
		case RuntimePlatform.Android:		return androidUnitID.surfaceAd;
		case RuntimePlatform.IPhonePlayer:	return iosUnitID.surfaceAd;
		case RuntimePlatform.WindowsPlayer: return windowsUnitID.surfaceAd;
		}
		return null;
	}
	
	private string GetBonusAdUnitID() {
		switch (Application.platform) {
		case RuntimePlatform.Android:		return androidUnitID.bonusAd;
		case RuntimePlatform.IPhonePlayer:	return iosUnitID.bonusAd;
		case RuntimePlatform.WindowsPlayer: return windowsUnitID.bonusAd;
		}
		return null;
	}
	
	/// <summary>
	/// Handlers are attached only once the slot holds an ad, and DestroyBannerAd removes these same
	/// handlers.
	/// </summary>
	private bool CreateBannerAd() {
		banner.Create(GetBannerAdUnitID());
		if (banner.IsValid()) {
			banner.ad.AdLoaded += OnLoadedBannerAd;
			banner.ad.AdFailedToLoad += OnFailedToLoadBannerAd;
			return true;
		}
		return false;
	}
	
	private bool CreateSurfaceAd() {
		surface.Create(GetSurfaceAdUnitID());
		if (surface.IsValid()) {
			surface.ad.AdLoaded += OnLoadedSurfaceAd;
			surface.ad.AdClosed += OnClosedSurfaceAd;
			surface.ad.AdFailedToLoad += OnFailedToLoadSurfaceAd;
			return true;
		}
		return false;
	}
	
	private bool CreateBonusAd() {
		bonus.Create(GetBonusAdUnitID());
		if (bonus.IsValid()) {
			bonus.ad.AdLoaded += OnLoadedBonusAd;
			bonus.ad.AdClosed += OnClosedBonusAd;
			bonus.ad.AdFailedToLoad += OnFailedToLoadBonusAd;
			return true;
		}
		return false;
	}
	
	private void DestroyBannerAd() {
		if (banner.IsValid()) {
			banner.ad.AdLoaded -= OnLoadedBannerAd;
			banner.ad.AdFailedToLoad -= OnFailedToLoadBannerAd;
			banner.Destroy();
		}
	}
	
	private void DestroySurfaceAd() {
		if (surface.IsValid()) {
			surface.ad.AdLoaded -= OnLoadedSurfaceAd;
			surface.ad.AdClosed -= OnClosedSurfaceAd;
			surface.ad.AdFailedToLoad -= OnFailedToLoadSurfaceAd;
			surface.Destroy();
		}
	}
	
	private void DestroyBonusAd() {
		if (bonus.IsValid()) {
			bonus.ad.AdLoaded -= OnLoadedBonusAd;
			bonus.ad.AdClosed -= OnClosedBonusAd;
			bonus.ad.AdFailedToLoad -= OnFailedToLoadBonusAd;
			bonus.Destroy();
		}
	}
	
	private void ShowBannerAd() {
		banner.state = AdState.Opened;
		banner.ad.Show();
	}
	
	private void ShowSurfaceAd() {
		// Example: at an ad count of 3 nothing happens and the state stays Loaded; at 4 or more
		// the ad shows and the count goes back to 0 and is saved.
		if (PlayerData.Instance.AdCount >= 4) {
			surface.state = AdState.Opened;
			surface.ad.Show();
			
			PlayerData.Instance.ResetAdCount();
			PlayerData.Instance.Save();
		}
	}
	
	private void ShowBonusAd() {
		bonus.state = AdState.Opened;
		bonus.ad.Show();
		
		// Five hearts are granted and saved as soon as the ad is shown; OnClosedBonusAd later
		// copies the saved count to the on-screen total.
		PlayerData.Instance.AddHeart(5);
		PlayerData.Instance.Save();
	}
	
	private void LoadBannerAd() {
		banner.state = AdState.Loading;
		banner.ad.LoadAd(new AdRequest.Builder().Build());
	}
	
	private void LoadSurfaceAd() {
		surface.state = AdState.Loading;
		surface.ad.LoadAd(new AdRequest.Builder().Build());
	}
	
	private void LoadBonusAd() {
		bonus.state = AdState.Loading;
		bonus.ad.LoadAd(new AdRequest.Builder().Build());
	}
	
	private void OnLoadedBannerAd(object sender, System.EventArgs args) {
		// A loaded banner is shown at once, which sets it to Opened.
		ShowBannerAd();
	}
	
	private void OnLoadedSurfaceAd(object sender, System.EventArgs args) {
		surface.state = AdState.Loaded;
		
		if (surface.visible)
			ShowSurfaceAd();
	}

	private void OnLoadedBonusAd(object sender, System.EventArgs args) {
		bonus.state = AdState.Loaded;
	}
	
	private void OnClosedSurfaceAd(object sender, System.EventArgs args) {
		// Each interstitial object serves one showing: it is destroyed and a new one created and
		// loaded right away.
		DestroySurfaceAd();
		if (CreateSurfaceAd()) {
			LoadSurfaceAd();
		}
	}
	
	private void OnClosedBonusAd(object sender, System.EventArgs args) {
		DestroyBonusAd();
		if (CreateBonusAd()) {
			LoadBonusAd();
		}
		
		HeartScore.Instance.Total = PlayerData.Instance.HeartCount;
	}
	
	/// <summary>
	/// Failure returns the slot to None so the next show, refresh or readiness call starts a new
	/// load.
	/// </summary>
	private void OnFailedToLoadBannerAd(object sender, AdFailedToLoadEventArgs args) {
		banner.state = AdState.None;
	}
	
	private void OnFailedToLoadSurfaceAd(object sender, AdFailedToLoadEventArgs args) {
		surface.state = AdState.None;
	}
	
	private void OnFailedToLoadBonusAd(object sender, AdFailedToLoadEventArgs args) {
		bonus.state = AdState.None;
	}
}
