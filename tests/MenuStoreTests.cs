/*
 * Runs the game's logo, menu, store and saved-progress flows through a Session driven by text
 * commands ("wait" seconds, "key", "send" object and method, "drag"). The tests assert on the log
 * text that Do returns, on which objects are active, on label texts and positions, and on
 * PlayerData and the PlayerPrefs file. Each test disposes its Session through using. The store
 * tests share ToStore, which starts from a given prefs path, sets the heart count and opens the
 * store from play.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The logo, the main menu, the costume store and saved progress, run from the example.
/// </summary>
public class MenuStoreTests {
	[Fact]
	public void J1_LogoSignsInThenLoadsTheMainMenu() {
		using (Session s = new Session()) {
			// The main scene must load between 0.9 s and 1.1 s after start, and sign-in must be
			// logged before it.
			Assert.DoesNotContain("Scene-Main", s.Do("wait 0.9"));
			string log = s.Do("wait 0.2");
			Assert.True(log.IndexOf("signed in") < log.IndexOf("level loaded: Scene-Main"));
			Assert.True(GameCenterManager.Instance.IsConnected());
		}
	}

	[Fact]
	public void J1_OffTheValidPlatformsConnectAnswersFalseAndTheMenuStillLoads() {
		// Under the LinuxPlayer name there is no sign-in and no banner, yet the menu scene is
		// still loaded by 1.2 s.
		using (Session s = new Session("LinuxPlayer")) {
			string log = s.Do("wait 1.2");
			Assert.DoesNotContain("signed in", log);
			Assert.Contains("level loaded: Scene-Main", log);
			Assert.DoesNotContain("BannerView", log);
		}
	}

	[Fact]
	public void J2_StartButtonAppearsAfterWaitTimeAndStartFadesIntoPlay() {
		using (Session s = new Session()) {
			// The start button is still hidden at 2.4 s and shown by 2.7 s; after the press,
			// BlackPlane is up at 0.3 s and Scene-Play is loaded by 0.6 s.
			s.Do("wait 2.4");
			Assert.False(Session.Active("StartButton"));
			s.Do("wait 0.3");
			Assert.True(Session.Active("StartButton"));
			s.Do("send GameMain OnStartButton", "wait 0.3");
			Assert.True(Session.Active("BlackPlane"));
			Assert.Contains("level loaded: Scene-Play", s.Do("wait 0.3"));
		}
	}

	[Fact]
	public void J3_BackKeyShowsClosePanelOnceNoRearmsYesQuits() {
		using (Session s = new Session()) {
			s.Do("wait 1.5", "key escape", "wait 0.1");
			Assert.True(Session.Active("ClosePanel"));
			// After No, a new back key shows the panel again. A second No hides it, and two back
			// keys in a row then leave it shown rather than toggling it off.
			s.Do("send GameMain OnExitNoButton", "key escape", "wait 0.1");
			Assert.True(Session.Active("ClosePanel"));
			s.Do("send GameMain OnExitNoButton");
			Assert.False(Session.Active("ClosePanel"));
			s.Do("key escape", "wait 0.1", "key escape", "wait 0.1");
			Assert.True(Session.Active("ClosePanel"));
			Assert.Contains("quit", s.Do("send GameMain OnExitYesButton"));
			Assert.True(Engine.Quit);
		}
	}

	[Fact]
	public void J3_BackKeyIsIgnoredOffAndroid() {
		using (Session s = new Session("IPhonePlayer")) {
			s.Do("wait 1.5", "key escape", "wait 0.1");
			Assert.False(Session.Active("ClosePanel"));
		}
	}

	/// <summary>
	/// Joins the active marks in the order price, check, select, so it gives "" when none is shown
	/// and, for example, "pricecheck" when two are. These tests expect check on the worn costume,
	/// select on one owned but not worn, and price on one not owned.
	/// </summary>
	private static string Marks(string item) {
		Transform t = GameObject.Find(item).transform;
		return (t.Find("PriceLabel").gameObject.activeSelf ? "price" : "") + (t.Find("CheckMark").gameObject.activeSelf ? "check" : "")
			+ (t.Find("SelectMark").gameObject.activeSelf ? "select" : "");
	}

	private static Session ToStore(string prefs, int hearts) {
		Session s = new Session(prefs, new string[0]);
		// HeartCount is set after the first 0.1 s step and before ToPlay, so the store opens with
		// that count.
		s.Do("wait 0.1");
		PlayerData.Instance.HeartCount = hearts;
		s.ToPlay();
		s.Do("send GamePlay OnStoreButton", "wait 0.6");
		return s;
	}

	[Fact]
	public void J20_StoreBuysWearsAndLeaves() {
		using (Session s = ToStore(Session.NewPrefs(), 7)) {
			Assert.Equal("check", Marks("Standard"));
			Assert.Equal("price", Marks("Viking"));
			Assert.Equal("7", Session.Text("HeartLabel"));

			// Santa costs more than 7 hearts, so Yes buys nothing. Viking costs 5, so buying it
			// takes the label from 7 to 2.
			s.Do("send Santa OnTouched", "send PopupPanel OnYesButton");
			Assert.False(PlayerData.Instance.IsContainsCostume(CostumeID.Santa));
			Assert.Equal(7, PlayerData.Instance.HeartCount);
			s.Do("send PopupPanel OnNoButton");
			Assert.False(Session.Active("PopupPanel"));

			s.Do("send Viking OnTouched", "send PopupPanel OnYesButton");
			Assert.Equal("select", Marks("Viking"));
			Assert.Equal("2", Session.Text("HeartLabel"));
			Assert.Contains("costume_table\tStandard,Viking", System.IO.File.ReadAllText(PlayerPrefs.Path));
			Assert.Equal(2, PlayerData.Instance.CostumeCount);
			s.Do("send PopupPanel OnNoButton", "send Viking OnTouched");
			Assert.Equal("check", Marks("Viking"));
			Assert.Equal("select", Marks("Standard"));
			Assert.Equal(CostumeID.Viking, PlayerData.Instance.CostumeType);

			// With the popup open, the first back key only closes the popup. The second leaves the
			// store for Scene-Play.
			s.Do("send Santa OnTouched", "key escape", "wait 0.1");
			Assert.False(Session.Active("PopupPanel"));
			Assert.True(Session.Active("GameStore"));
			Assert.Contains("level loaded: Scene-Play", s.Do("key escape", "wait 0.6"));
		}
	}

	[Fact]
	public void J20_BackReturnsToPlay() {
		using (Session s = ToStore(Session.NewPrefs(), 0)) {
			Assert.Contains("level loaded: Scene-Play", s.Do("send GameStore OnBackButton", "wait 0.6"));
		}
	}

	[Fact]
	public void J22_ModelsFollowTheItemsAndTheDrag() {
		using (Session s = ToStore(Session.NewPrefs(), 0)) {
			Camera ui = Session.Find<Camera>("UI Camera");
			foreach (string item in new[] { "Standard", "Viking", "Santa" }) {
				// Each model's x must match its item carried from the UI camera's viewport into
				// the main camera's world. A drag of -64 on the scroll view then moves the models
				// by -1 world unit.
				Vector3 expected = Camera.main.ViewportToWorldPoint(ui.WorldToViewportPoint(Session.At(item)));
				Assert.Equal(expected.x, Session.At(item + "Model").x, 3);
			}
			float before = Session.At("VikingModel").x;
			s.Do("drag ScrollView -64", "wait 0.1");
			Assert.Equal(before - 1f, Session.At("VikingModel").x, 3);
		}
	}

	[Fact]
	public void J23_HeartIconSitsLeftOfTheLabelByItsWidth() {
		using (Session s = ToStore(Session.NewPrefs(), 12)) {
			// A 40-wide icon keeps 20 + 6 from a left-pivoted label.
			Assert.Equal(60f - 26f, Session.At("HeartIcon").x, 3);
			WidgetOffsetOrder icon = Session.Find<WidgetOffsetOrder>("HeartIcon");
			// The extra shift is the part of the label's width left of its pivot: 10 for Center
			// after the purchase (so the label is then 20 wide), and the whole 30 for Right.
			icon.target.pivot = UIWidget.Pivot.Center;
			s.Do("send Viking OnTouched", "send PopupPanel OnYesButton", "wait 0.1");
			Assert.Equal("7", Session.Text("HeartLabel"));
			Assert.Equal(60f - 26f - 10f, Session.At("HeartIcon").x, 3);
			icon.target.pivot = UIWidget.Pivot.Right;
			icon.target.width = 30;
			s.Do("wait 0.1");
			Assert.Equal(60f - 26f - 30f, Session.At("HeartIcon").x, 3);
		}
	}

	[Fact]
	public void J24_ProgressSurvivesARestart() {
		string prefs = Session.NewPrefs();
		using (Session s = ToStore(prefs, 9)) {
			s.Do("send Viking OnTouched", "send PopupPanel OnYesButton", "send PopupPanel OnNoButton", "send Viking OnTouched");
			PlayerData.Instance.UpdateBestScore(42);
			PlayerData.Instance.SyncScore = true;
			PlayerData.Instance.AddAdCount(3);
			PlayerData.Instance.Save();
		}
		// Reusing the same prefs path must bring everything back: hearts 9 - 5 = 4 after the
		// Viking purchase, two costumes with Viking worn, best score 42, sync on and 3 ads.
		using (Session s = new Session(prefs, new string[0])) {
			s.Do("wait 0.1");
			PlayerData data = PlayerData.Instance;
			Assert.Equal(new object[] { CostumeID.Viking, "Standard,Viking", 2, 4, 42, true, 3 },
				new object[] { data.CostumeType, data.CostumeTable, data.CostumeCount, data.HeartCount, data.BestScore, data.SyncScore, data.AdCount });
		}
	}
}
