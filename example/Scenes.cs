// The game's scenes, built as the player's build holds them: 0 Splash, 1 Menu, 2 to 7 Level1 to
// Level6. All levels share one layout with one of each element; only the lock and its cage differ.
using System;
using UnityEngine;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

public static class Scenes
{
	/// <summary>
	/// Each name becomes a one-sample mono clip in Splash. AudioControl.OpenSound plays every clip
	/// whose name equals the string it gets, so a name missing here plays nothing.
	/// </summary>
	static readonly string[] clips = { "out", "bg", "jump", "lock", "die", "shoot", "vedich" };

	/// <summary>
	/// Build index 0 is Splash and 1 is Menu. Level1 to Level6 take indices 2 to 7 and all share
	/// the Level builder, which tells them apart by the active scene's build index.
	/// </summary>
	public static void Register ()
	{
		Host.Scene (0, "Splash", Splash);
		Host.Scene (1, "Menu", Menu);
		for (int level = 1; level <= 6; level++)
			Host.Scene (level + 1, "Level" + level, Level);
	}

	static void Splash ()
	{
		// AudioControl's Awake marks its object DontDestroyOnLoad, and Host.Load destroys only
		// root objects that are not kept, so this object and its clips outlive the splash scene.
		var audio = new GameObject ("AudioControl").AddComponent<AudioControl> ();
		audio.source = audio.gameObject.AddComponent<AudioSource> ();
		audio.clips = Array.ConvertAll (clips, clip => AudioClip.Create (clip, 1, 1, 44100, false));
		new GameObject ("splControl").AddComponent<splControl> ();
	}

	static void Menu ()
	{
		new GameObject ("MenuDemoControl").AddComponent<MenuDemoControl> ().MoreGameQuit = Inactive ("MoreGameQuit");
	}

	static void Level ()
	{
		// Level1, at build index 2, gives 1.
		int level = SceneManager.GetActiveScene ().buildIndex - 1;
		Box (Obj ("ground", 8f, -1f, "map", 10), 36f, 2f);
		Box (Obj ("wall", -10.5f, 2f, "map", 10), 1f, 6f);
		Box (Obj ("slopeRight", 4f, -0.05f, "Untagged", 13), 1f, 0.1f);
		Box (Obj ("slopeLeft", 5.5f, -0.05f, "Untagged", 14), 1f, 0.1f);
		Box (Obj ("pointDie", -7f, 0.5f, "pointDie"), 1f, 1f);
		// A trigger, so players pass into it and get OnTriggerEnter2D instead of being stopped by
		// it.
		Box (Obj ("pointEnd", 16f, 0.5f, "pointEnd"), 0.6f, 1f, true);
		Box (Obj ("cubRoration", 19f, 0.5f), 1f, 1f).gameObject.AddComponent<cubRoration> ();
		Body (Obj ("cubDownLv1", 16f, 2.5f), 0f);

		var red = Player ("redPlayer", 0f).AddComponent<redPlayer> ();
		red.particleRedPlayer = Inactive ("particleRedPlayer");
		Feet (red.transform, out red.pointGround, out red.pointGroundLeft, out red.pointGroundRight);
		var blue = Player ("bluePlayer", -2f).AddComponent<bluePlayer> ();
		blue.particleBluePlayer = Inactive ("particleBluePlayer");
		Feet (blue.transform, out blue.pointGround, out blue.pointGroundLeft, out blue.pointGroundRight);

		var camera = Obj ("Main Camera", 0f, 0f, "MainCamera");
		camera.AddComponent<Camera> ().orthographicSize = 3.6f;
		var follow = camera.AddComponent<cameraController> ();
		follow.player1 = red.transform;
		follow.player2 = blue.transform;

		new GameObject ("GameManager").AddComponent<GameManager> ().pointSetWin = Obj ("pointSetWin", 14f, 0f).transform;
		var panels = new GameObject ("GameManagerDemo").AddComponent<GameManagerDemo> ();
		panels.WinPanel = Inactive ("WinPanel");
		// For example, Level2 leads to Level3, while Level6 leads back to Menu.
		panels.WinPanel.AddComponent<LoadingScenesControll> ().NextScenes = level < 6 ? "Level" + (level + 1) : "Menu";
		panels.LosePanel = Inactive ("LosePanel");

		foreach (var hide in new[] { "hide", "hide1", "hide2", "hide6" })
			Obj (hide, 8f, 2f);
		// In Level4 the cage starts lower, at y -1.5, and elsewhere at y 2. Zero gravity keeps it
		// from falling.
		var cage = Body (Obj ("cage", 2f, level == 4 ? -1.5f : 2f), 0f).gameObject;
		// The first lock's type is the enum value level - 1, so Level1 uses value 0 and Level6
		// value 5. The cage is the object this lock is given.
		Lock ((yellowLock.typeLock)(level - 1), 2f, cage);
		// With no object given, this lock's _object array holds one null.
		Lock (yellowLock.typeLock.activeShoot, 7f);
		Lock (yellowLock.typeLock.activeShootLoop, 9f);
		// Because it is created inactive, the sphere takes no part in physics, messages or
		// FindObjectsOfType until something activates it. It is handed to the activeStoneSphere
		// lock.
		var sphere = Inactive ("sphere");
		sphere.tag = "sphere";
		sphere.transform.position = new Vector3 (11.5f, 4f, 0f);
		Body (Box (sphere, 0.8f, 0.8f).gameObject, 1f);
		Lock (yellowLock.typeLock.activeStoneSphere, 11f, sphere);

		var gun = Obj ("uSung", 23f, 0.8f).AddComponent<uSung> ();
		gun.pointShoot = Obj ("pointShoot", 22.4f, 0.8f, "Untagged", 0, gun.transform).transform;
		// An inactive template held by the gun. This host's Instantiate switches each copy on,
		// while the template stays off.
		var bullet = Inactive ("bullet");
		bullet.tag = "bullet";
		Body (Box (bullet, 0.2f, 0.2f, true).gameObject, 0f);
		bullet.AddComponent<bullet> ().speed = 5f;
		gun.bullet = bullet;
	}

	/// <summary>
	/// The world position is set before parenting, and the Transform.parent setter keeps world
	/// position, so x and y are world coordinates. For example, pointShoot at 22.4 under the gun at
	/// 23 ends with local x -0.6.
	/// </summary>
	static GameObject Obj (string name, float x, float y, string tag = "Untagged", int layer = 0, Transform parent = null)
	{
		var o = new GameObject (name) { tag = tag, layer = layer };
		o.transform.position = new Vector3 (x, y, 0f);
		o.transform.parent = parent;
		return o;
	}

	/// <summary>A prefab or a panel: kept out of the game until it is copied or shown.</summary>
	static GameObject Inactive (string name)
	{
		var o = new GameObject (name);
		o.SetActive (false);
		return o;
	}

	static BoxCollider2D Box (GameObject o, float width, float height, bool trigger = false)
	{
		var box = o.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody2D Body (GameObject o, float gravityScale)
	{
		var body = o.AddComponent<Rigidbody2D> ();
		body.gravityScale = gravityScale;
		return body;
	}

	static GameObject Player (string name, float x)
	{
		var o = Obj (name, x, 0.5f, "Player");
		Box (o, 0.8f, 1f);
		Body (o, 3f);
		return o;
	}

	/// <summary>
	/// The points sit at world y 0, the bottom of a player standing at y 0.5 with height 1, which
	/// is the ground's top. The side points are 0.4 out, half the player's 0.8 width.
	/// </summary>
	static void Feet (Transform player, out Transform ground, out Transform left, out Transform right)
	{
		var p = player.position;
		ground = Obj ("pointGround", p.x, 0f, "Untagged", 0, player).transform;
		left = Obj ("pointGroundLeft", p.x - 0.4f, 0f, "Untagged", 0, player).transform;
		right = Obj ("pointGroundRight", p.x + 0.4f, 0f, "Untagged", 0, player).transform;
	}

	static void Lock (yellowLock.typeLock type, float x, GameObject moved = null)
	{
		// The object is named after the lock type and tagged lock. Each lock gets its own pair of
		// sprites and shows the first one at start.
		var o = Obj (type.ToString (), x, 0.5f, "lock");
		Box (o, 0.6f, 0.6f, true);
		var lockSprites = new[] { new Sprite { name = "locked" }, new Sprite { name = "open" } };
		o.AddComponent<SpriteRenderer> ().sprite = lockSprites [0];
		var l = o.AddComponent<yellowLock> ();
		l.type = type;
		l._lock = lockSprites;
		l._object = new[] { moved };
	}
}
