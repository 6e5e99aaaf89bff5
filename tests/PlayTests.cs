/*
 * Plays the full game through Session. Each case boots the example, walks from the main menu into
 * the play scene, and sends the same messages, touches, tilts and keys that the UI and controls
 * would. It then checks positions, animation clips, labels and the collected log. The static
 * helpers read live objects by name, so they only work inside the using block while that session's
 * scene exists. Expected distances come from speeds over simulated time, and the third argument of
 * Assert.Equal sets how many decimal places must match. The platform argument changes input, store
 * links and which services respond.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A run in the play scene, its result and the buttons around it, run from the example.
/// </summary>
public class PlayTests {
	/// <summary>
	/// The caller owns the returned session and disposes of it, which restores the console.
	/// </summary>
	private static Session Playing(params string[] args) {
		Session s = new Session(args);
		s.ToPlay();
		return s;
	}

	private static Vector3 Player {
		get { return Session.At("Player"); }
	}

	private static float CameraY {
		get { return Session.At("Main Camera").y; }
	}

	private static string ModelClip {
		get { return Session.Find<PlayerCostumeScript>("Player").Costume.animation.Playing; }
	}

	private static string RopeClip {
		get { return GameObject.Find("rope").animation.Playing; }
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so this is true only while the panel is active.
	/// </summary>
	private static bool ResultShown() {
		return Session.Active("ResultPanel");
	}

	[Fact]
	public void J4_PlayStartsTheRun() {
		using (Session s = Playing("Android", "test")) {
			float y = CameraY;
			// One second at tilt 0.5 moves the player 1.5 to the right and the camera 1.5 down, so
			// both rates are 1.5 per second here. The player's y stays level with the camera's.
			string log = s.Do("send GamePlay OnPlayButton", "tilt 0.5", "wait 1");
			Assert.Contains("sound started: SlowMoveSound", log);
			Assert.Equal("rope_idle", RopeClip);
			Assert.Equal("boy_idle", ModelClip);
			Assert.Equal(1.5f, Player.x, 1);
			Assert.Equal(y - 1.5f, CameraY, 1);
			Assert.Equal(CameraY, Player.y, 3);
		}
	}

	[Fact]
	public void J5_TouchJumpsFastAndReleaseHoldsSlow() {
		using (Session s = Playing("Android", "test")) {
			// Touches before Play start no movement sound, so control input does nothing until the
			// run starts.
			Assert.DoesNotContain("sound started", s.Do("send GameControl OnTouchBegan", "send GameControl OnTouchEnded", "wait 0.1"));
			s.Do("send GamePlay OnPlayButton", "wait 0.1");
			float y = CameraY;
			// Holding the touch for 0.5 s drops the camera by 2, which is 4 per second. After
			// release, 0.6 s drops it only 0.9, back at the 1.5-per-second rate of J4.
			string log = s.Do("send GameControl OnTouchBegan", "wait 0.5");
			Assert.Contains("sound started: FastMoveSound", log);
			Assert.Equal("boy_jump_loop", ModelClip);
			Assert.Equal(y - 2f, CameraY, 1);
			log = s.Do("send GameControl OnTouchEnded", "wait 0.1");
			Assert.Contains("sound started: SlowMoveSound", log);
			Assert.Equal("rope_end", RopeClip);
			Assert.Equal("boy_jump_end", ModelClip);
			y = CameraY;
			s.Do("wait 0.6");
			Assert.Equal("boy_idle", ModelClip);
			Assert.Equal("rope_idle", RopeClip);
			Assert.Equal(y - 0.9f, CameraY, 1);
		}
	}

	[Fact]
	public void J6_TiltBeyondTheDeadZoneMovesPlayerAndRope() {
		using (Session s = Playing("Android", "test")) {
			// Tilt 0.04 falls inside the dead zone and leaves x at 0. Tilt -0.5 for 0.5 s gives
			// -0.75, the rope following exactly.
			s.Do("send GamePlay OnPlayButton", "tilt 0.04", "wait 0.5");
			Assert.Equal(0f, Player.x);
			s.Do("tilt -0.5", "wait 0.5");
			Assert.Equal(-0.75f, Player.x, 2);
			Assert.Equal(Player.x, Session.At("PlayerRope").x);
		}
		using (Session s = Playing("WindowsEditor", "test")) {
			// In the editor an axis of 0.2 is ignored too, and a full axis of 1 for 0.5 s gives
			// only 0.375, which is 0.75 per second.
			s.Do("send GamePlay OnPlayButton", "axis Horizontal 0.2", "wait 0.5");
			Assert.Equal(0f, Player.x);
			s.Do("axis Horizontal 1", "wait 0.5");
			Assert.Equal(0.375f, Player.x, 2);
		}
	}

	[Fact]
	public void J7_ScoreShowsWholeMetresOfDepth() {
		using (Session s = Playing("Android", "test")) {
			s.Do("send GamePlay OnPlayButton", "wait 2.3");
			// The label shows the truncated absolute y followed by "M".
			Assert.Equal((int)Mathf.Abs(Player.y) + "M", Session.Text("ScoreLabel"));
			Assert.Equal("3M", Session.Text("ScoreLabel"));
		}
	}

	private static BackgroundPresetScript Piece(int i) {
		return Session.Find<BackgroundPresetScript>("Piece" + i);
	}

	[Fact]
	public void J8_PiecesStackAndTheTopOneIsRecycledWithFreshTraps() {
		using (Session s = Playing("Android", "test")) {
			// The three pieces start 12 apart. Piece0 holds the base preset and Piece1 an easy
			// one, and traps move to Piece1 after one second of play.
			Assert.Equal(new[] { 0f, -12f, -24f }, Enumerable.Range(0, 3).Select(i => Session.At("Piece" + i).y));
			Assert.Equal("Base(Clone)", GameObject.Find("Piece0").transform.GetChild(0).gameObject.name);
			Assert.StartsWith("Easy", GameObject.Find("Piece1").transform.GetChild(0).gameObject.name);
			Assert.True(Piece(0).IsPlayingTraps());
			Assert.False(Piece(1).IsPlayingTraps());
			s.Do("send GamePlay OnPlayButton", "wait 1");
			Assert.True(Piece(1).IsPlayingTraps());
			Assert.False(Piece(2).IsPlayingTraps());
			// When Piece0 has been moved down to -36, below the other two, it is refilled with a
			// single hard preset, its traps are stopped, and it becomes the background's last
			// element.
			s.Until(() => Session.At("Piece0").y == -36f);
			s.Do("wait 0.1");
			Transform piece = GameObject.Find("Piece0").transform;
			Assert.Equal(1, piece.childCount);
			Assert.StartsWith("Hard", piece.GetChild(0).gameObject.name);
			Assert.False(Piece(0).IsPlayingTraps());
			Assert.Equal("Piece0", Session.Find<BackgroundScript>("Background").LastElement().gameObject.name);
		}
	}

	[Fact]
	public void J9_AnEffectShowsOnEveryPieceForItsPlayTimeThenTheNext() {
		using (Session s = Playing("Android", "test")) {
			// Child 0 of a piece is its preset, so a second child is the effect, and all three
			// pieces carry the same one.
			s.Until(() => GameObject.Find("Piece0").transform.childCount == 2);
			string effect = GameObject.Find("Piece0").transform.GetChild(1).gameObject.name;
			foreach (int i in new[] { 1, 2 })
				Assert.Equal(effect, GameObject.Find("Piece" + i).transform.GetChild(1).gameObject.name);
			// Leaves lasts about 3 s and the other effects about 2 s: the effect is still there at
			// 2.9 or 1.9 s and gone 0.2 s later. Within 4 s the next one is on Piece2.
			s.Do(effect == "Leaves(Clone)" ? "wait 2.9" : "wait 1.9");
			Assert.Equal(2, GameObject.Find("Piece0").transform.childCount);
			s.Do("wait 0.2");
			Assert.Equal(1, GameObject.Find("Piece0").transform.childCount);
			s.Do("wait 4");
			Assert.Equal(2, GameObject.Find("Piece2").transform.childCount);
		}
	}

	[Fact]
	public void J10_TrapsAttackEveryInterval() {
		using (Session s = Playing("Android", "test")) {
			TrapFireScript fire = Session.Find<TrapFireScript>("FireTrap");
			Xft.XffectComponent flame = fire.weapon.GetComponent<Xft.XffectComponent>();
			bool live = false;
			// Forty samples, 0.1 s apart: the fire collider is on only while the flame plays, and
			// it must be on at least once.
			for (int i = 0; i < 40; i++) {
				s.Do("wait 0.1");
				Assert.True(!fire.weaponCollider.enabled || flame.IsPlaying);
				live |= fire.weaponCollider.enabled;
			}
			Assert.True(live);

			Session.Find<TrapAgentScript>("EasyShoot(Clone)").ActionTraps(true);
			s.Do("wait 0.1");
			Transform arrow = GameObject.Find("Arrow(Clone)").transform;
			float x = arrow.position.x;
			s.Do("wait 0.5");
			// The arrow moves 1.5 in 0.5 s, which is 3 per second. About 2 s after spawning it is
			// back in the pool, inactive, and the next shot reuses the same transform.
			Assert.Equal(x + 1.5f, arrow.position.x, 1);
			s.Do("wait 1.4");
			Assert.False(arrow.gameObject.activeSelf);
			Assert.Equal("Pool", arrow.parent.gameObject.name);
			s.Do("wait 0.6");
			Assert.Same(arrow, GameObject.Find("Arrow(Clone)").transform);

			Session.Find<TrapAgentScript>("EasySpear(Clone)").ActionTraps(true);
			Transform spear = Session.Find<TrapSpearScript>("SpearTrap").transform.Find("Weapon");
			Assert.Contains("sound started: Spark(Clone)", s.Do("wait 0.6"));
			// The spark appears at x -0.35. The spear weapon then returns to local x 0 within
			// another 0.5 s.
			Assert.Equal(2.2f - 1.8f - 0.75f, Session.At("Spark(Clone)").x, 3);
			Assert.Equal("Spark(Clone)", spear.GetComponentInChildren<SpawnScript>().Spawn().name);
			s.Do("wait 0.5");
			Assert.Equal(0f, spear.localPosition.x, 3);
		}
	}

	[Fact]
	public void J11_HeartsCountUntilAFall() {
		using (Session s = Playing()) {
			string log = s.Do("send GamePlay OnPlayButton", "wait 1");
			Assert.Contains("sound started: HeartFX(Clone)", log);
			Assert.Equal("1", Session.Text("HeartLabel"));
			// Without arguments the run ends on its own. A heart template copied onto the player
			// after that neither plays HeartFX nor raises the count.
			s.Until(() => !Session.Find<GamePlayScript>("GamePlay").Playable);
			GameObject template = Session.Find<PresetLoaderScript>("PresetLoader").basePrefabs[0].transform.Find("HeartSpawn").GetComponent<HeartSpawnScript>().prefab;
			GameObject heart = (GameObject)Object.Instantiate(template);
			heart.transform.position = Player;
			Assert.DoesNotContain("HeartFX", s.Do("wait 0.1"));
			Assert.Equal(1, HeartScore.Instance.Value);
		}
	}

	[Fact]
	public void J12_AnEnemyHitFallsAndStopsTheRun() {
		using (Session s = Playing()) {
			// An enemy hit plays the damage and fall sounds, freezes the jump loop clip, shows
			// DamageFX, and stops the traps on all three pieces and FX_Help.
			string log = s.Do("send GamePlay OnPlayButton") + s.Until(() => !Session.Find<GamePlayScript>("GamePlay").Playable);
			Assert.Contains("sound started: DamageSound", log);
			Assert.Contains("sound started: FallDownSound", log);
			Assert.Equal("boy_jump_loop", ModelClip);
			Assert.True(Session.Active("DamageFX(Clone)"));
			Assert.All(Enumerable.Range(0, 3), i => Assert.False(Piece(i).IsPlayingTraps()));
			Assert.False(Session.Find<EffectLoop>("FX_Help").enabled);
			float y = CameraY, player = Player.y;
			// After the hit a touch is ignored and the camera stays still, while the player keeps
			// falling 0.9 in 0.3 s.
			Assert.DoesNotContain("FastMoveSound", s.Do("send GameControl OnTouchBegan", "wait 0.3"));
			Assert.Equal(y, CameraY);
			Assert.Equal(player - 0.9f, Player.y, 1);
		}
		using (Session s = Playing("Android", "test")) {
			// With Android and test no fall happens within five seconds.
			Assert.DoesNotContain("FallDownSound", s.Do("send GamePlay OnPlayButton", "wait 5"));
		}
	}

	[Fact]
	public void J13_TheFloorEndsTheRunAndTheResultFollows() {
		using (Session s = Playing()) {
			// AdCount reaching 1 marks the game over, and the banner is hidden at that moment.
			string log = s.Do("send GamePlay OnPlayButton") + s.Until(() => PlayerData.Instance.AdCount == 1);
			Assert.Contains("BannerView android-banner hidden", log);
			Assert.False(ResultShown());
			// The result panel appears between 0.4 and 0.6 s later. The best label still reads 0,
			// the value before this run's score.
			s.Do("wait 0.4");
			Assert.False(ResultShown());
			log = s.Do("wait 0.2");
			Assert.True(ResultShown());
			Assert.Contains("sound started: GameResult", log);
			Assert.Equal(new[] { "1", "1", "0", GameScore.Instance.Value.ToString() },
				new[] { "GetHeartLabel", "TotalHeartLabel", "BestScoreLabel", "ResultScoreLabel" }.Select(Session.Text));
			Assert.Equal(1, PlayerData.Instance.HeartCount);
			Assert.False(Session.Active("NewRecord"));
			// The new-record badge appears within another 0.5 s, together with the score report,
			// and the best is then marked synced.
			log = s.Do("wait 0.5");
			Assert.True(Session.Active("NewRecord"));
			Assert.Contains("score reported: " + PlayerData.Instance.BestScore, log);
			Assert.True(PlayerData.Instance.BestScore > 0);
			Assert.True(PlayerData.Instance.SyncScore);
		}
	}

	[Fact]
	public void J14_ResultAndPlaySceneButtonsFadeToTheirScenes() {
		using (Session s = Playing()) {
			// Every button loads its scene within 0.6 s. Home shows BlackPlane at 0.3 s and
			// reaches the main scene by 0.6 s.
			Assert.Contains("level loaded: Scene-Play", s.Do("send GamePlay OnReplayButton", "wait 0.6"));
			Assert.Contains("level loaded: Scene-Store", s.Do("send GamePlay OnStoreButton", "wait 0.6"));
			s.Do("send GameStore OnBackButton", "wait 0.6");
			Assert.Contains("level loaded: Scene-Main", s.Do("key escape", "wait 0.6"));
			s.Do("wait 2", "send GameMain OnStartButton", "wait 1");
			string log = s.Do("send GamePlay OnHomeButton", "wait 0.3");
			Assert.True(Session.Active("BlackPlane"));
			Assert.Contains("level loaded: Scene-Main", log + s.Do("wait 0.3"));
		}
	}

	[Fact]
	public void J15_RankShowsTheLeaderboardWhenSignedIn() {
		using (Session s = Playing()) {
			// With no arguments the leaderboard opens, while LinuxPlayer logs nothing at all.
			Assert.Contains("leaderboard shown", s.Do("send GamePlay OnRankButton"));
		}
		using (Session s = Playing("LinuxPlayer")) {
			Assert.Equal("", s.Do("send GamePlay OnRankButton"));
		}
	}

	[Fact]
	public void J16_RecordingOpensThePlatformsMarket() {
		using (Session s = Playing()) {
			// The default platform opens the Google market, IPhonePlayer the Apple one, and
			// LinuxPlayer nothing.
			Assert.Contains("URL opened: " + GamePlatform.GoogleMarket, s.Do("send GamePlay OnRecordingButton"));
		}
		using (Session s = Playing("IPhonePlayer")) {
			Assert.Contains("URL opened: " + GamePlatform.AppleMarket, s.Do("send GamePlay OnRecordingButton"));
		}
		using (Session s = Playing("LinuxPlayer")) {
			Assert.Equal("", s.Do("send GamePlay OnRecordingButton"));
		}
	}

	[Fact]
	public void J17_FeedLogsInFirstThenPostsTheStoreLink() {
		using (Session s = Playing()) {
			// Two presses before login completes log in only once and post nothing. The press
			// after 0.1 s posts the title with the Google store link.
			string log = s.Do("send GamePlay OnFeedButton", "send GamePlay OnFeedButton", "wait 0.1");
			Assert.Single(log.Split('\n'), line => line.Contains("Facebook login"));
			Assert.DoesNotContain("Facebook feed", log);
			Assert.Contains("Facebook feed: The Rope " + GamePlatform.GoogleStore, s.Do("send GamePlay OnFeedButton"));
		}
	}

	[Fact]
	public void J18_BonusAdGivesFiveHeartsThenWaitsAMinute() {
		using (Session s = Playing()) {
			string log = s.Do("send GamePlay OnGetMoreButton");
			Assert.Contains("InterstitialAd android-bonus shown", log);
			// The five hearts reach PlayerData and the prefs file at once, while the label only
			// catches up 0.1 s later.
			Assert.Equal(5, PlayerData.Instance.HeartCount);
			Assert.Contains("heart_count\t5", System.IO.File.ReadAllText(PlayerPrefs.Path));
			Assert.Equal("0", Session.Text("HeartLabel"));
			s.Do("wait 0.1");
			Assert.Equal("5", Session.Text("HeartLabel"));
			Assert.False(Session.Active("VideoMessage"));
			// A second press within the cooldown shows VideoMessage with 59 seconds left and
			// grants nothing.
			s.Do("send GamePlay OnGetMoreButton");
			Assert.True(Session.Active("VideoMessage"));
			Assert.Equal("59", Session.Text("BonusTimeLabel"));
			Assert.Equal(5, PlayerData.Instance.HeartCount);
		}
		using (Session s = new Session()) {
			// With the network off during boot, the bonus ad is expected on the second press.
			s.Do("net off", "wait 0.1", "net on");
			s.ToPlay();
			s.Do("send GamePlay OnGetMoreButton", "wait 0.1");
			Assert.Contains("InterstitialAd android-bonus shown", s.Do("send GamePlay OnGetMoreButton"));
		}
	}

	[Fact]
	public void J19_BannerOnEverySceneAndTheInterstitialOnTheFourthGameOver() {
		using (Session s = new Session()) {
			Assert.Contains("BannerView android-banner shown", s.Do("wait 0.1"));
			s.ToPlay();
			// AdCount goes 1, 2, 3 over the games. The fourth game over shows the interstitial and
			// resets the count to 0.
			for (int game = 1; game <= 4; game++) {
				string log = s.Do("send GamePlay OnPlayButton") + s.Until(ResultShown) + s.Do("wait 0.1");
				Assert.Equal(game == 4, log.Contains("InterstitialAd android-interstitial shown"));
				Assert.Equal(game == 4 ? 0 : game, PlayerData.Instance.AdCount);
				s.Do("send GamePlay OnReplayButton", "wait 0.6");
			}
		}
	}

	[Fact]
	public void J21_TheRunPlaysTheWornCostume() {
		using (Session s = new Session()) {
			s.Do("wait 0.1");
			// Setting the costume before play makes the model a Santa clone, and its idle and jump
			// clips play on it.
			PlayerData.Instance.CostumeType = CostumeID.Santa;
			Assert.Contains("animation started: boy_idle on Santa(Clone)", s.ToPlay());
			Assert.Contains("animation started: boy_jump_loop on Santa(Clone)", s.Do("send GamePlay OnPlayButton", "send GameControl OnTouchBegan", "wait 0.1"));
		}
	}
}
