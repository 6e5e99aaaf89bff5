/*
 * Builds the objects, fields and templates that the scripts of four levels look up. Register maps
 * each level name to a builder in Engine.Levels, and the engine runs that builder when a level
 * load has unloaded the previous level's roots that are not kept. The Logo builder adds the
 * manager components. The Play builder first makes an inactive Prefabs root and stores it in a
 * static field, and the template helpers (Costume, Heart, Preset, Trap, Pooled, Effect and the
 * rest) all parent their objects under it. Obj is the common constructor behind every builder: a
 * named object, optionally parented, at a local (x, y).
 */
using System.Collections.Generic;
using UnityEngine;
using Xft;

namespace Example {
	/// <summary>
	/// The host's part of the four levels: just the objects, fields and prefabs that the scripts
	/// look up, by the names they use. Prefabs are active templates under one inactive root.
	/// </summary>
	public static class Scenes {
		/// <summary>
		/// Set by Host.Boot before the first level is built; each PlayScene build copies it into
		/// PlayerScript.test.
		/// </summary>
		public static bool testPlayer;
		/// <summary>
		/// Assigned at the start of PlayScene, so every template helper below must run after that
		/// line. Because this root is inactive, Frame never wakes, starts or collides its children,
		/// though each template is itself active.
		/// </summary>
		private static GameObject prefabs;

		/// <summary>
		/// The indexer replaces an existing entry, so a second Boot can call this again without
		/// error. A level name that is not registered here throws KeyNotFoundException when
		/// Engine.Load runs it.
		/// </summary>
		public static void Register() {
			Engine.Levels["Scene-Logo"] = LogoScene;
			Engine.Levels["Scene-Main"] = MainScene;
			Engine.Levels["Scene-Play"] = PlayScene;
			Engine.Levels["Scene-Store"] = StoreScene;
		}

		#region Levels

		private static void LogoScene() {
			Obj("PlayerData").AddComponent<PlayerData>();
			AdMobManager ads = Obj("AdMobManager").AddComponent<AdMobManager>();
			ads.androidUnitID = Units("android");
			ads.iosUnitID = Units("ios");
			ads.windowsUnitID = Units("windows");
			GameCenterManager gameCenter = Obj("GameCenterManager").AddComponent<GameCenterManager>();
			gameCenter.leaderboardID = new LeaderboardID { android = "android-leaderboard", ios = "ios-leaderboard" };
			Obj("FacebookManager").AddComponent<FacebookManager>();

			GameObject logo = Obj("Logo");
			// The tween reports OnFinishedTween to the logo object itself, where GameLogoScript
			// sits. It is created disabled, so it runs only once something enables it.
			logo.AddComponent<GameLogoScript>().logoTweener = Tween<TweenAlpha>(logo, logo, "OnFinishedTween", 1f, false);
		}

		private static void MainScene() {
			GameObject main = Obj("GameMain");
			GameMainScript script = main.AddComponent<GameMainScript>();
			script.closePanel = Obj("ClosePanel");
			script.blackPlane = BlackPlane(main);
			script.startButton = Obj("StartButton");
			script.waitTime = 1.5f;
		}

		private static void StoreScene() {
			// The main camera sees every layer but 5 ("UI" in LayerMask's table), and the UI
			// camera sees only layer 5. The UI camera is at x 0 with half-height 320, and the main
			// camera is at x 100 with half-height 5.
			Camera("Main Camera", 100f, 5f, ~(1 << 5)).gameObject.tag = "MainCamera";
			Camera("UI Camera", 0f, 320f, 1 << 5);
			GameObject store = Obj("GameStore");
			GameStoreScript script = store.AddComponent<GameStoreScript>();
			script.blackPlane = BlackPlane(store);
			GameObject hearts = Obj("Hearts", null, 60f, 250f);
			script.heartLabel = Label("HeartLabel", hearts, "");
			script.heartLabel.charWidth = 20;
			script.heartLabel.pivot = UIWidget.Pivot.Left;
			WidgetOffsetOrder icon = Obj("HeartIcon", hearts).AddComponent<WidgetOffsetOrder>();
			icon.gameObject.AddComponent<UIWidget>().width = 40;
			icon.target = script.heartLabel;
			script.popupPanel = Obj("PopupPanel");
			script.popupPanel.AddComponent<CostumePopupScript>().heartTotalCount = script.heartLabel;

			// Its layer is set to 5 so that FindCameraForLayer(5) returns the UI camera for it.
			GameObject scrollView = Obj("ScrollView", null, -120f, 0f);
			scrollView.layer = 5;
			UIGrid grid = Obj("Grid", scrollView).AddComponent<UIGrid>();
			grid.cellWidth = 120f;
			// The scroll view's point in the main camera's world: the cameras' sizes are 320 and 5.
			GameObject models = Obj("Models", null, 100f - 120f * 5f / 320f, 0f);
			Item(grid, models, CostumeID.Standard, 0);
			Item(grid, models, CostumeID.Viking, 5);
			Item(grid, models, CostumeID.Santa, 10);
			ScrollViewFollow follow = Obj("ScrollViewFollow").AddComponent<ScrollViewFollow>();
			// The scroll view sits on the ScrollView object itself, so the host's "drag ScrollView
			// DX" moves that object.
			follow.scrollView = scrollView.AddComponent<UIScrollView>();
			follow.follower = models.transform;
		}

		private static void PlayScene() {
			prefabs = Obj("Prefabs");
			// Deactivated before any template is made under it.
			prefabs.SetActive(false);
			// A mask of -1 shows every layer.
			Camera camera = Camera("Main Camera", 0f, 5f, -1);
			camera.gameObject.tag = "MainCamera";
			Sound(camera.gameObject, 1f, true).playOnAwake = true;
			GameObject floor = Obj("Floor", camera.gameObject, 0f, -5f);
			// This replaces the local position Obj just set. The camera sits at (0, 0, -10) with
			// no rotation, so the floor's world position is (0, -5, 0), and as the camera's child
			// it moves with it.
			floor.transform.localPosition = new Vector3(0f, -5f, 10f);
			// Box sets the layer by name: "Floor" is 10, "Player" 8, "Enemy" 9 and "Default" 0.
			Box(floor, 6f, 0.5f, "Floor");

			GameObject player = Obj("Player");
			Box(player, 0.8f, 0.8f, "Player");
			PlayerCostumeScript costume = player.AddComponent<PlayerCostumeScript>();
			costume.spawnPoint = player.transform;
			// Each costume gets its own template with the same three boy clips.
			costume.costumeUnits = new CostumeUnit[] { Costume("Boy", CostumeID.Standard), Costume("Viking", CostumeID.Viking), Costume("Santa", CostumeID.Santa) };
			PlayerEffectScript effect = player.AddComponent<PlayerEffectScript>();
			effect.damageVFX = new VFX { prefab = Effect("DamageFX", 1f), dummy = player.transform };
			effect.damageSFX = Sound(Obj("DamageSound", player), 0.5f, false);
			player.AddComponent<PlayerActionScript>();
			PlayerSoundScript sound = player.AddComponent<PlayerSoundScript>();
			sound.slowMoveSound = Sound(Obj("SlowMoveSound", player), 1f, true);
			sound.fastMoveSound = Sound(Obj("FastMoveSound", player), 1f, true);
			sound.fallDownSound = Sound(Obj("FallDownSound", player), 1f, false);
			PlayerMoveScript move = player.AddComponent<PlayerMoveScript>();
			move.fallSpeed = 3f;
			move.sensitive = 0.1f;
			player.AddComponent<PlayerScript>().test = testPlayer;

			GameObject rope = Obj("PlayerRope");
			rope.AddComponent<RopeScript>();
			Clips(Obj("rope", rope), new AnimationClip("rope_idle", 1f, true), new AnimationClip("rope_end", 0.6f, false));
			move.followers = new Transform[] { rope.transform };

			GameObject control = Obj("GameControl");
			control.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
			control.AddComponent<GameControlScript>();
			GameMoveScript scroll = control.AddComponent<GameMoveScript>();
			// Camera, player and rope are moved together by this script's followers list.
			scroll.followers = new Transform[] { camera.transform, player.transform, rope.transform };
			scroll.slowSpeed = 1.5f;
			scroll.fastSpeed = 4f;

			GameObject play = Obj("GamePlay");
			play.AddComponent<GamePlayScript>();
			// The plane is not kept in a field; its tween reports OnFinishedFadeOut to GamePlay.
			BlackPlane(play);
			// GetComponent is needed because the AddComponent result was not kept.
			play.GetComponent<GamePlayScript>().bonusTimeLabel = Label("BonusTimeLabel", Obj("VideoMessage"), "");

			GameObject result = Obj("GameResult");
			Sound(result, 1f, false);
			GameResultScript resultScript = result.AddComponent<GameResultScript>();
			resultScript.resultPanel = Obj("ResultPanel", result);
			// Unlike the other tweens this one is created enabled. After 0.5 s it sends
			// ShowNewRecord to GameResult.
			Tween<TweenAlpha>(resultScript.resultPanel, result, "ShowNewRecord", 0.5f, true);
			resultScript.newRecord = Obj("NewRecord", resultScript.resultPanel);
			resultScript.getHeartLabel = Label("GetHeartLabel", resultScript.resultPanel, "");
			resultScript.totalHeartLabel = Label("TotalHeartLabel", resultScript.resultPanel, "");
			resultScript.bestScoreLabel = Label("BestScoreLabel", resultScript.resultPanel, "");
			resultScript.scoreLabel = Label("ResultScoreLabel", resultScript.resultPanel, "");

			GameScore score = Obj("Score").AddComponent<GameScore>();
			score.target = player.transform;
			score.label = Label("ScoreLabel", score.gameObject, "");
			score.factor = 1f;
			HeartScore heart = Obj("Heart").AddComponent<HeartScore>();
			heart.label = Label("HeartLabel", heart.gameObject, "");
			// A plain UITweener with no receiver or callback, so finishing it sends nothing.
			heart.tweener = Tween<UITweener>(heart.gameObject, null, null, 0.3f, false);

			EffectLoop help = Obj("FX_Help").AddComponent<EffectLoop>();
			help.prefab = Effect("HelpFX", 1.5f);
			help.interval = 2f;
			Obj("Pool").AddComponent<GamePoolScript>().gameObject.AddComponent<PathologicalGames.SpawnPool>();

			PresetLoaderScript loader = Obj("PresetLoader").AddComponent<PresetLoaderScript>();
			// One heart template is shared by all five spawners.
			GameObject heartPrefab = Heart();
			// Heart chances fall from 100 in Base to 50 in the easy presets and 30 in the hard
			// ones.
			loader.basePrefabs = new GameObject[] { Preset("Base", Spawner(heartPrefab, 100f, 0f, -1.5f), Fire(0f, -4f)) };
			loader.easyPrefabs = new GameObject[] {
				Preset("EasySpear", Spawner(heartPrefab, 50f, -1f, 0f), Spear(2.2f, -3f)),
				Preset("EasyShoot", Spawner(heartPrefab, 50f, 1f, 2f), Shoot(-2.5f, -2f)) };
			loader.hardPrefabs = new GameObject[] {
				Preset("HardFire", Spawner(heartPrefab, 30f, 1.5f, 0f), Fire(0f, -3f), Spear(-2.2f, 3f)),
				Preset("HardShoot", Spawner(heartPrefab, 30f, -1f, -1f), Shoot(2.5f, -4f), Fire(0f, 2f)) };

			GameObject background = Obj("Background");
			BackgroundScript pieces = background.AddComponent<BackgroundScript>();
			pieces.elements = new List<Transform>();
			for (int i = 0; i < 3; i++) {
				GameObject piece = Obj("Piece" + i, background);
				// Worked: the main camera's view is 2 × 5 = 10 tall and 10 × 9/16 = 5.625 wide.
				// Each piece is therefore as wide as the view and 12 tall, and these bounds are
				// what TestPlanesAABB checks.
				piece.AddComponent<Renderer>().size = new Vector3(5.625f, 12f, 0f);
				// All three pieces draw presets from the same loader.
				piece.AddComponent<BackgroundPresetScript>().presetLoader = loader;
				piece.AddComponent<BackgroundEffectScript>();
				pieces.elements.Add(piece.transform);
			}
			BackgroundVFX vfx = background.AddComponent<BackgroundVFX>();
			vfx.backgroundScript = pieces;
			vfx.unitArray = new UnitVFX[] { new UnitVFX { prefab = Effect("Leaves", 10f), playTime = 3f }, new UnitVFX { prefab = Effect("Snow", 10f), playTime = 2f } };
			vfx.interval = 4f;
		}

		#endregion

		#region Play Scene Prefabs

		private static CostumeUnit Costume(string model, CostumeID id) {
			GameObject prefab = Obj(model, prefabs);
			// idle and jump_loop loop; jump_end lasts 0.5 s and plays once.
			Clips(prefab, new AnimationClip("boy_idle", 1f, true), new AnimationClip("boy_jump_loop", 1f, true), new AnimationClip("boy_jump_end", 0.5f, false));
			return new CostumeUnit { prefab = prefab, id = id };
		}

		/// <summary>
		/// A heart, and the pooled effect it spawns when taken.
		/// </summary>
		private static GameObject Heart() {
			GameObject heart = Obj("HeartItem", prefabs);
			Box(heart, 0.5f, 0.5f, "Default");
			heart.AddComponent<HeartScript>().prefab = Pooled("HeartFX", 0.5f);
			return heart;
		}

		/// <summary>
		/// A preset: a TrapAgentScript over its traps and heart spawners.
		/// </summary>
		private static GameObject Preset(string name, params GameObject[] parts) {
			GameObject preset = Obj(name, prefabs);
			preset.AddComponent<TrapAgentScript>();
			// The Prefabs root and every preset sit at the origin, so a part's (x, y) gives the
			// same place under either parent.
			foreach (GameObject part in parts) part.transform.parent = preset.transform;
			return preset;
		}

		private static GameObject Spawner(GameObject heart, float chance, float x, float y) {
			HeartSpawnScript spawner = Obj("HeartSpawn", prefabs, x, y).AddComponent<HeartSpawnScript>();
			spawner.prefab = heart;
			// The chance is stored as spawnValue.
			spawner.spawnValue = chance;
			return spawner.gameObject;
		}

		private static GameObject Fire(float x, float y) {
			GameObject trap = Trap("FireTrap", x, y, 2f, 0f);
			TrapFireScript fire = trap.AddComponent<TrapFireScript>();
			fire.weapon = Obj("Fire", trap);
			// The Enemy-layer 2 × 2 box is on the Fire child, not on the trap.
			fire.weaponCollider = Box(fire.weapon, 2f, 2f, "Enemy");
			fire.weapon.AddComponent<XffectComponent>().lifeTime = 1.5f;
			fire.enableSound = true;
			return trap;
		}

		private static GameObject Shoot(float x, float y) {
			GameObject trap = Trap("ShootTrap", x, y, 2.5f, 3f);
			Obj("ShootPoint", trap);
			TrapShootScript shoot = trap.AddComponent<TrapShootScript>();
			// Each Shoot call makes its own Arrow template, so every shoot trap has a separate
			// one.
			shoot.weaponPrefab = Obj("Arrow", prefabs);
			Box(shoot.weaponPrefab, 0.6f, 0.2f, "Enemy");
			shoot.weaponPrefab.AddComponent<OnSpawnedWeapon>();
			Sound(shoot.weaponPrefab, 0.3f, false);
			shoot.distance = 5.5f;
			return trap;
		}

		private static GameObject Spear(float x, float y) {
			GameObject trap = Trap("SpearTrap", x, y, 2f, 4f);
			GameObject weapon = Obj("Weapon", trap);
			Box(weapon, 1.5f, 0.3f, "Enemy");
			TrapSpearScript spear = trap.AddComponent<TrapSpearScript>();
			// Places the spark at the weapon end nearer x = 0, half the 1.5 box width from its
			// centre. For Spear(2.2, …) it is at local -0.75, world x 1.45.
			spear.sparkSpawnScript = Obj("SparkPoint", weapon, x > 0f ? -0.75f : 0.75f, 0f).AddComponent<SpawnScript>();
			spear.sparkSpawnScript.prefab = Pooled("Spark", 0.5f);
			spear.distance = 1.8f;
			spear.enableFX = true;
			return trap;
		}

		private static GameObject Trap(string name, float x, float y, float interval, float speed) {
			GameObject trap = Obj(name, prefabs, x, y);
			TrapScript script = trap.AddComponent<TrapScript>();
			script.interval = interval;
			script.speed = speed;
			// Every trap gets its own 0.5 s sound.
			Sound(trap, 0.5f, false);
			return trap;
		}

		/// <summary>
		/// A pooled effect that despawns itself when its effect child and its sound are done.
		/// </summary>
		private static GameObject Pooled(string name, float lifeTime) {
			GameObject root = Obj(name, prefabs);
			Sound(root, 0.3f, false);
			OnSpawnedXffect spawned = root.AddComponent<OnSpawnedXffect>();
			spawned.xffectComponent = Obj("Effect", root).AddComponent<XffectComponent>();
			spawned.xffectComponent.lifeTime = lifeTime;
			spawned.autoDespawn = true;
			return root;
		}

		private static GameObject Effect(string name, float lifeTime) {
			GameObject effect = Obj(name, prefabs);
			effect.AddComponent<XffectComponent>().lifeTime = lifeTime;
			return effect;
		}

		#endregion

		#region Helpers

		private static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f) {
			GameObject obj = new GameObject(name);
			// The parent is set before localPosition, so (x, y) are always relative to the parent,
			// and z is always 0.
			if (parent != null) obj.transform.parent = parent.transform;
			obj.transform.localPosition = new Vector3(x, y, 0f);
			return obj;
		}

		private static AdMobUnitID Units(string platform) {
			// For "ios" this gives "ios-banner", "ios-interstitial" and "ios-bonus".
			return new AdMobUnitID { bannerAd = platform + "-banner", surfaceAd = platform + "-interstitial", bonusAd = platform + "-bonus" };
		}

		private static T Tween<T>(GameObject obj, GameObject receiver, string callback, float duration, bool playing) where T : UITweener {
			T tween = obj.AddComponent<T>();
			tween.eventReceiver = receiver;
			tween.callWhenFinished = callback;
			tween.duration = duration;
			// A tween with playing false runs no Update until something enables it.
			tween.enabled = playing;
			return tween;
		}

		/// <summary>
		/// The fade-out plane whose tween end calls OnFinishedFadeOut on the scene's script.
		/// </summary>
		private static GameObject BlackPlane(GameObject receiver) {
			// The plane is a root object, not a child of the receiver.
			GameObject plane = Obj("BlackPlane");
			Tween<TweenAlpha>(plane, receiver, "OnFinishedFadeOut", 0.5f, false);
			return plane;
		}

		private static UILabel Label(string name, GameObject parent, string text) {
			UILabel label = Obj(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		private static Camera Camera(string name, float x, float size, int mask) {
			Camera camera = Obj(name).AddComponent<Camera>();
			camera.transform.position = new Vector3(x, 0f, -10f);
			camera.orthographicSize = size;
			camera.cullingMask = mask;
			return camera;
		}

		private static AudioSource Sound(GameObject obj, float length, bool loop) {
			AudioSource sound = obj.AddComponent<AudioSource>();
			sound.length = length;
			sound.loop = loop;
			return sound;
		}

		private static void Clips(GameObject obj, params AnimationClip[] clips) {
			obj.AddComponent<Animation>().clips = clips;
		}

		private static Collider Box(GameObject obj, float width, float height, string layer) {
			// A name missing from LayerMask's table gives -1.
			obj.layer = LayerMask.NameToLayer(layer);
			BoxCollider box = obj.AddComponent<BoxCollider>();
			// The depth is always 1.
			box.size = new Vector3(width, height, 1f);
			return box;
		}

		/// <summary>
		/// A costume in the store's grid, and its model in the main camera's world.
		/// </summary>
		private static void Item(UIGrid grid, GameObject models, CostumeID id, int price) {
			// The item is named after the enum value, e.g. "Santa", and its model below is named
			// "SantaModel".
			GameObject item = Obj(id.ToString(), grid.gameObject);
			Label("PriceLabel", item, price.ToString());
			Obj("CheckMark", item);
			Obj("SelectMark", item);
			item.AddComponent<CostumeItemScript>().costumeID = id;
			// Each model is placed at the origin of Models, i.e. world x 98.125.
			item.AddComponent<ScrollViewFollowItem>().target = Obj(id + "Model", models);
		}

		#endregion
	}
}
