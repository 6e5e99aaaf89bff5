/*
 * Checks scene components one at a time, outside any level: a spawn pool that reuses despawned
 * instances, a script that copies the player's height to followers, an effect spawner, a
 * sorting-layer wrapper, an older background stacker and a weapon that destroys itself. Prefab
 * templates hang under an inactive root, so the templates themselves stay inactive in the
 * hierarchy while their clones are used.
 */
using UnityEngine;
using PathologicalGames;
using Xunit;

/// <summary>
/// J25: the scene parts that no level joins, each called as its comments say.
/// </summary>
public class PartTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// </summary>
	public PartTests() {
		Engine.Reset();
	}

	[Fact]
	public void SmartPool_UnderSpawnPool_ReusesTheOldestAndClears() {
		GameObject root = new GameObject("Prefabs");
		root.SetActive(false);
		GameObject prefab = new GameObject("Bolt");
		prefab.transform.parent = root.transform;
		prefab.AddComponent<OnSpawnedObject>();
		SpawnPool pool = new GameObject("Pool").AddComponent<SpawnPool>();
		Engine.Frame();

		// While nothing is despawned, two spawns must give two distinct instances, and the first
		// keeps its requested y of 2.
		Transform a = pool.Spawn(prefab, new Vector3(1f, 2f, 0f), Quaternion.identity);
		Transform b = pool.Spawn(prefab, Vector3.zero, Quaternion.identity);
		Assert.NotSame(a, b);
		Assert.Equal(2f, a.position.y);
		Assert.Same(pool, a.GetComponent<OnSpawnedObject>().Pool);
		a.GetComponent<OnSpawnedObject>().Despawn();
		// A second Despawn of the same instance must still leave the pool able to hand it out
		// exactly once.
		a.GetComponent<OnSpawnedObject>().Despawn();
		pool.Despawn(b);
		Assert.False(a.gameObject.activeSelf);
		Assert.Same(pool.transform, a.parent);
		// With a and b both despawned, the next Spawn returns a, the one despawned first.
		Assert.Same(a, pool.Spawn(prefab, Vector3.zero, Quaternion.identity));
		Assert.True(a.gameObject.activeSelf);

		GameObject stranger = new GameObject("Stranger");
		pool.Free(stranger);
		Assert.True(stranger.activeSelf);
		// Unity destroys objects at the end of a frame, so the destroyed instances compare equal
		// to null only after the next frame.
		pool.Clear();
		Engine.Frame();
		Assert.True(a == null && b == null);
	}

	[Fact]
	public void PlayerFollowScript_CopiesYOnlyBetweenOpenAndClose() {
		// The follower moves only between Open and Close. Before Open it stays at y 0. After Open
		// it takes the player's y of -4 but not its x of 3. After Close it keeps -4 even when the
		// player goes back to 0.
		PlayerFollowScript follow = new GameObject("Player").AddComponent<PlayerFollowScript>();
		Transform follower = new GameObject("Follower").transform;
		follow.followers = new[] { follower };
		follow.transform.position = new Vector3(3f, -4f, 0f);
		follow.MoveFollower();
		Assert.Equal(0f, follower.position.y);
		follow.Open();
		follow.MoveFollower();
		Assert.Equal(new Vector3(0f, -4f, 0f), follower.position);
		follow.Close();
		follow.transform.position = Vector3.zero;
		follow.MoveFollower();
		Assert.Equal(-4f, follower.position.y);
	}

	[Fact]
	public void EffectLoader_CreatesAChildHereAndPlaysItsSound() {
		GameObject root = new GameObject("Prefabs");
		root.SetActive(false);
		EffectLoader loader = new GameObject("Loader").AddComponent<EffectLoader>();
		loader.transform.position = new Vector3(1f, 1f, 0f);
		loader.prefab = new GameObject("Smoke");
		loader.prefab.transform.parent = root.transform;
		AudioSource sound = loader.gameObject.AddComponent<AudioSource>();
		// The clone is a child of the loader under Unity's "(Clone)" name, placed at the loader's
		// position (1,1,0).
		Assert.True(loader.Create());
		Assert.Equal(new Vector3(1f, 1f, 0f), loader.transform.Find("Smoke(Clone)").position);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void RendererLayer_ReadsAndWritesTheRenderersSorting() {
		GameObject sprite = new GameObject("Sprite");
		Renderer renderer = sprite.AddComponent<Renderer>();
		// Label and Order pass straight through to the renderer in both directions: a 5 written on
		// the renderer reads back from Order.
		SortingLayer layer = sprite.AddComponent<RendererLayer>();
		layer.Label = "Front";
		layer.Order = 3;
		Assert.Equal("Front", renderer.sortingLayerName);
		Assert.Equal(3, renderer.sortingOrder);
		renderer.sortingOrder = 5;
		Assert.Equal(5, layer.Order);
	}

	private static Transform Piece(string name) {
		GameObject piece = new GameObject(name);
		// The height of 12 is the step that all of the stacking offsets below are multiples of.
		piece.AddComponent<Renderer>().size = new Vector3(5f, 12f, 0f);
		return piece.transform;
	}

	[Fact]
	public void BackgroundScriptOld_StacksNextAndJointsAroundFirstAndReorderSwaps() {
		BackgroundScript_old background = new GameObject("Background").AddComponent<BackgroundScript_old>();
		background.first = Piece("A");
		background.next = Piece("B");
		background.jointTop = Piece("Top");
		background.jointBottom = Piece("Bottom");
		Engine.Frame();
		Assert.Equal(new[] { -12f, 12f, -12f }, new[] { background.next.position.y, background.jointTop.position.y, background.jointBottom.position.y });
		// Reorder makes B, which sits at -12, the first piece and lays the others out around it:
		// next at -24, top joint at 0, bottom joint at -24. BoundSize keeps a single piece's
		// height.
		background.Reorder();
		Assert.Equal("B", background.first.gameObject.name);
		Assert.Equal(new[] { -24f, 0f, -24f }, new[] { background.next.position.y, background.jointTop.position.y, background.jointBottom.position.y });
		Assert.Equal(12f, background.BoundSize.y);
	}

	[Fact]
	public void WeaponShootScript_IsDestroyedWhenItsAttackCompletes() {
		WeaponShootScript weapon = new GameObject("Arrow").AddComponent<WeaponShootScript>();
		// SendMessage finds OnCompleteAttack by name; the weapon destroys itself, and it reads as
		// null after the frame.
		weapon.gameObject.SendMessage("OnCompleteAttack");
		Engine.Frame();
		Assert.True(weapon == null);
	}
}
