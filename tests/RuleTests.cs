/*
 * Checks the rules the gameplay rests on, against single objects: PlayerData's clamped counters,
 * costume list and best score, Timer's cooldown, the order PresetLoaderScript hands out presets,
 * GameCenterManager's reporting conditions, and the HeartScore and GameScore counters. Cases that
 * need saved data boot a Session on a fresh prefs file. The others reset the engine and build only
 * the objects they use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: saved data, cooldown, preset order, score reports and counters.
/// </summary>
public class RuleTests {
	[Fact]
	public void PlayerData_CountsClampAndTheBestScoreMustRise() {
		using (Session s = new Session("LinuxPlayer")) {
			s.Do("wait 0.1");
			PlayerData data = PlayerData.Instance;
			// Adding saturates instead of wrapping: MaxValue-5 plus 10 gives MaxValue. Removing
			// more than is held, or exactly all, stops at 0, and so does an ad count of 2 minus 3.
			data.HeartCount = int.MaxValue - 5;
			data.AddHeart(10);
			Assert.Equal(int.MaxValue, data.HeartCount);
			data.HeartCount = 3;
			data.DelHeart(5);
			Assert.Equal(0, data.HeartCount);
			data.HeartCount = 5;
			data.DelHeart(5);
			Assert.Equal(0, data.HeartCount);
			data.AddAdCount(2);
			data.DelAdCount(3);
			Assert.Equal(0, data.AdCount);
			// UpdateBestScore is true only for a strictly higher score, so the second 10 and the 9
			// are both refused.
			Assert.True(data.UpdateBestScore(10));
			Assert.False(data.UpdateBestScore(10));
			Assert.False(data.UpdateBestScore(9));
			Assert.Equal(10, data.BestScore);
		}
	}

	[Fact]
	public void PlayerData_AFreshStartOwnsStandardAndACostumeIsAddedOnce() {
		using (Session s = new Session("LinuxPlayer")) {
			s.Do("wait 0.1");
			PlayerData data = PlayerData.Instance;
			// A fresh file starts with Standard worn and owned, and writes the count at once.
			// Adding Viking twice lists it once.
			Assert.Equal(new object[] { CostumeID.Standard, "Standard", 1 }, new object[] { data.CostumeType, data.CostumeTable, data.CostumeCount });
			Assert.Contains("costume_count\t1", System.IO.File.ReadAllText(PlayerPrefs.Path));
			data.AddCostume(CostumeID.Viking);
			data.AddCostume(CostumeID.Viking);
			Assert.Equal("Standard,Viking", data.CostumeTable);
			Assert.Equal(2, data.CostumeCount);
			Assert.False(data.IsContainsCostume(CostumeID.Santa));
		}
	}

	[Fact]
	public void Timer_IsReadyBeforeTheFirstResetAndAgainAfterItsCoolTime() {
		// Timer is ready before any Reset. After Reset the remaining time lies within the 0.2 s
		// cool time, and it reads 0 once ready. The 250 ms sleep passes real time, so the wait is
		// measured in real time.
		Timer timer = new Timer(0.2);
		Assert.True(timer.IsReady());
		timer.Reset();
		Assert.False(timer.IsReady());
		Assert.InRange(timer.GetRemainedTime(), 0.1, 0.2);
		System.Threading.Thread.Sleep(250);
		Assert.True(timer.IsReady());
		Assert.Equal(0, timer.GetRemainedTime());
	}

	private static GameObject[] Templates(GameObject root, params string[] names) {
		return names.Select(name => {
			GameObject template = new GameObject(name);
			template.transform.parent = root.transform;
			return template;
		}).ToArray();
	}

	[Fact]
	public void PresetLoader_BaseInOrderThenEachEasyOnceThenHardAndEasyInterleaved() {
		Engine.Reset();
		GameObject root = new GameObject("Prefabs");
		root.SetActive(false);
		PresetLoaderScript loader = new GameObject("PresetLoader").AddComponent<PresetLoaderScript>();
		loader.basePrefabs = Templates(root, "B1", "B2");
		loader.easyPrefabs = Templates(root, "E1", "E2");
		loader.hardPrefabs = Templates(root, "H1", "H2", "H3");
		Engine.Frame();
		// Fourteen Create calls give both base presets in order, then each easy one once in either
		// order. After that the first letters, hard or easy, must follow HEHEHHEHEH.
		string[] made = Enumerable.Range(0, 14).Select(i => loader.Create().name.Replace("(Clone)", "")).ToArray();
		Assert.Equal(new[] { "B1", "B2" }, made.Take(2));
		Assert.Equal(new[] { "E1", "E2" }, made.Skip(2).Take(2).OrderBy(name => name));
		Assert.Equal("HEHEHHEHEH", string.Concat(made.Skip(4).Select(name => name[0])));
	}

	[Fact]
	public void GameCenter_ReportsANewBestOrAnUnsyncedOneAndOnlyWhenSignedIn() {
		using (Session s = new Session()) {
			s.Do("wait 1.2");
			GameCenterManager center = GameCenterManager.Instance;
			// 5 beats the best and is reported as synced, and 3 is not. With SyncScore cleared, a
			// lower 4 reports the stored 5. With the network off, 8 fails, so it stays unsynced
			// and a lower 6 later reports 8.
			Assert.Contains("score reported: 5", s.Call(() => center.ReportScore(5)));
			Assert.True(PlayerData.Instance.SyncScore);
			Assert.Equal("", s.Call(() => center.ReportScore(3)));
			PlayerData.Instance.SyncScore = false;
			Assert.Contains("score reported: 5", s.Call(() => center.ReportScore(4)));
			s.Do("net off");
			Assert.Contains("score report failed: 8", s.Call(() => center.ReportScore(8)));
			s.Do("net on");
			Assert.Contains("score reported: 8", s.Call(() => center.ReportScore(6)));
		}
		using (Session s = new Session("LinuxPlayer")) {
			s.Do("wait 1.2");
			// LinuxPlayer reports nothing but still raises the best to 9.
			Assert.Equal("", s.Call(() => GameCenterManager.Instance.ReportScore(9)));
			Assert.Equal(9, PlayerData.Instance.BestScore);
		}
	}

	[Fact]
	public void HeartScore_AddStopsAtIntMaxValue() {
		Engine.Reset();
		HeartScore hearts = new GameObject("Heart").AddComponent<HeartScore>();
		hearts.label = hearts.gameObject.AddComponent<UILabel>();
		Engine.Frame();
		hearts.Total = int.MaxValue - 3;
		// Total saturates at MaxValue. Value is only the 3 that fit, and the label shows the
		// total.
		hearts.Add(10);
		hearts.Add(1);
		Assert.Equal(int.MaxValue, hearts.Total);
		Assert.Equal(3, hearts.Value);
		Assert.Equal(int.MaxValue.ToString(), hearts.label.text);
	}

	[Fact]
	public void GameScore_TruncatesDepthAndStopsAtIntMaxValue() {
		Engine.Reset();
		GameScore score = new GameObject("Score").AddComponent<GameScore>();
		score.label = score.gameObject.AddComponent<UILabel>();
		score.target = new GameObject("Player").transform;
		score.factor = 0.5f;
		score.target.position = new Vector3(0f, -2.9f, 0f);
		Engine.Frame();
		// The depth is the absolute y divided by factor and truncated: 2.9/0.5 = 5.8 shows 5M, and
		// 1.6/0.5 = 3.2 shows 3M.
		Assert.Equal("5M", score.label.text);
		score.target.position = new Vector3(0f, 1.6f, 0f);
		Engine.Frame();
		Assert.Equal("3M", score.label.text);
		// 3e9/0.5 = 6e9 is beyond int, and Value stays at MaxValue even after returning to 0.
		score.target.position = new Vector3(0f, -3e9f, 0f);
		Engine.Frame();
		score.target.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal(int.MaxValue, score.Value);
	}
}
