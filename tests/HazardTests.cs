/*
 * Drives the hazards of several levels. Touch moves the red player onto a named lock and steps
 * Host time, and the tests then read sprites, colliders, GameManager flags, PlayerPrefs and
 * printed lines. CageAfter returns how far a cage moved in y after a set time. Dies waits for a
 * player to vanish and checks the death effects, the lose panel and the ad. Play.Count tallies
 * output since the last Play.Level, which restarts it.
 */
using UnityEngine;
using Xunit;
using Ads = a.a.AdConfig;

public class HazardTests
{
	static yellowLock Touch (string lockName)
	{
		var l = GameObject.Find (lockName).GetComponent<yellowLock> ();
		// Stepping at x 0 first takes the player off any lock, so a repeated Touch, as with the
		// loop lock, is a fresh contact.
		Play.At ("redPlayer", 0f);
		Host.Run (0.04f);
		Play.At ("redPlayer", l.transform.position.x);
		Host.Run (0.02f);
		return l;
	}

	/// <summary>
	/// A lock counts as opened when it shows the second of its sprites and its collider is off.
	/// </summary>
	static bool Opened (yellowLock l) => l.GetComponent<SpriteRenderer> ().sprite == l._lock [1] && !l.GetComponent<BoxCollider2D> ().enabled;

	static float CageAfter (int buildIndex, string lockName, float seconds)
	{
		Play.Level (buildIndex);
		var cage = GameObject.Find ("cage").transform;
		float y = cage.position.y;
		Assert.True (Opened (Touch (lockName)));
		Host.Run (seconds);
		Assert.Equal (0f, cage.GetComponent<Rigidbody2D> ().velocity.x, 3);
		return cage.position.y - y;
	}

	[Fact]
	public void Each_lock_type_sounds_and_does_its_own_rule ()
	{
		Assert.True (CageAfter (2, "makeCubDownEnd1", 1f) < -1f);
		Assert.Equal (1, Play.Count ("sound: lock"));
		Assert.True (CageAfter (3, "makeCubDownLv2", 1f) < -1f);
		Host.Run (4.1f);
		Assert.False (GameManagerDemo.Instance.LosePanel.activeSelf);
		Assert.Equal (1.5f, CageAfter (4, "makeCupUpLv3", 3f), 1);
		Assert.Equal (1.5f, CageAfter (5, "makeCubUpLv4", 3f), 1);
		Assert.Equal (2f, CageAfter (6, "makeCupUpLv5", 3f), 1);
		Assert.Equal (0f, CageAfter (7, "makeCupMoveRightLv6", 1f), 3);
		Assert.Equal (2.5f, GameObject.Find ("cage").transform.position.x, 1);
		Assert.False (GameManager.instance.checkCupMoveRight);

		foreach (var (level, hides) in new[] { (2, new string[0]), (4, new[] { "hide", "hide1" }), (7, new[] { "hide6" }) }) {
			Play.Level (level);
			var hidden = System.Array.ConvertAll (hides, GameObject.Find);
			// With the first hide object off, the shoot lock stays shut and the flag stays unset.
			// Once the object is back on, the lock opens and hides every listed object. Level 2
			// lists none, so only that second part runs there.
			if (hidden.Length > 0) {
				hidden [0].SetActive (false);
				Assert.False (Opened (Touch ("activeShoot")));
				Assert.False (GameManager.instance.checkUSungShoot);
				hidden [0].SetActive (true);
			}
			Assert.True (Opened (Touch ("activeShoot")));
			Assert.True (GameManager.instance.checkUSungShoot);
			Assert.All (hidden, h => Assert.False (h.activeSelf));
		}

		Play.Level ();
		var loop = Touch ("activeShootLoop");
		Assert.True (GameManager.instance.checkUSungShootLoop);
		Assert.Equal (loop._lock [1], loop.GetComponent<SpriteRenderer> ().sprite);
		Assert.False (loop._hide2.activeSelf);
		// The first loop touch stores 1 under loop, and the second brings back the closed sprite
		// and _hide2 and stores 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("loop"));
		Touch ("activeShootLoop");
		Assert.False (GameManager.instance.checkUSungShootLoop);
		Assert.Equal (loop._lock [0], loop.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (loop._hide2.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("loop"));

		Assert.True (Touch ("activeStoneSphere")._object [0].activeSelf);
	}

	[Fact]
	public void Gun_fires_left_every_0_8_s_loop_fires_down_bullets_stop_at_map_and_none_fire_once_a_player_is_gone ()
	{
		Play.Level ();
		Touch ("activeShoot");
		Play.At ("redPlayer", 0f);
		Host.Run (0.8f);
		var first = Play.One<bullet> ();
		Assert.Equal (Vector2.left, first.dir);
		Host.Run (0.02f);
		float x = first.transform.position.x;
		Host.Run (0.78f);
		// Moving 3.9 over 0.78 s puts the bullet speed at 5 units a second.
		Assert.Equal (x - 3.9f, first.transform.position.x, 2);
		Host.Run (0.04f);
		// At 0.8 + 0.02 + 0.78 + 0.04 = 1.64 s in, a second bullet has been fired.
		Assert.Equal (2, Object.FindObjectsOfType (typeof(bullet)).Length);
		Assert.Equal (2, Play.Count ("sound: shoot"));

		Play.Level ();
		Touch ("activeShootLoop");
		Host.Run (0.8f);
		var down = Play.One<bullet> ();
		Assert.Equal (Vector2.down, down.dir);
		Host.Run (0.2f);
		// A destroyed Unity object converts to false, so this checks that the downward bullet is
		// gone after 0.2 s.
		Assert.False (down);
		Object.Destroy (GameObject.Find ("bluePlayer"));
		Host.Run (2f);
		// The count is still 1 two seconds after the blue player is destroyed, which shows that no
		// more shots were fired.
		Assert.Equal (1, Play.Count ("sound: shoot"));
	}

	static void Dies (string player)
	{
		// Steps 0.02 s at a time, for at most 300 steps (6 s), until the player is gone.
		for (int i = 0; i < 300 && GameObject.Find (player) != null; i++)
			Host.Run (0.02f);
		Assert.Equal (1, Play.Count ("sound: die"));
		string particle = player == "redPlayer" ? "particleRedPlayer(Clone)" : "particleBluePlayer(Clone)";
		Assert.NotNull (GameObject.Find (particle));
		Host.Run (0.9f);
		Assert.Null (GameObject.Find (particle));
		// The lose panel appears between 0.9 and 1.1 s after the death.
		Assert.False (GameManagerDemo.Instance.LosePanel.activeSelf);
		Host.Run (0.2f);
		Assert.True (GameManagerDemo.Instance.LosePanel.activeSelf);
		Host.Run (1f);
		Assert.Equal (new[] { "game_over" }, Ads.shown.FindAll (ad => ad != "start_app"));
	}

	[Fact]
	public void A_bullet_the_sphere_or_the_pit_kills_a_player_and_the_lose_panel_and_ad_follow_1_s_later ()
	{
		Play.Level ();
		Touch ("activeShoot");
		Play.At ("redPlayer", 14f);
		Dies ("redPlayer");

		Play.Level ();
		Touch ("activeStoneSphere");
		Dies ("redPlayer");

		Play.Level ();
		Play.At ("bluePlayer", -6.8f);
		Dies ("bluePlayer");

		Play.Level ();
		Play.At ("bluePlayer", 13f);
		Play.At ("redPlayer", 15f);
		Host.Run (0.04f);
		Object.Destroy (GameObject.Find ("redPlayer"));
		Host.Run (0.04f);
		Play.At ("bluePlayer", 16f);
		Host.Run (2.1f);
		Assert.True (GameManagerDemo.Instance.LosePanel.activeSelf);
		Assert.Equal (0, Play.Count ("System.Exception: MissingReferenceException: redPlayer has been destroyed"));
	}
}
