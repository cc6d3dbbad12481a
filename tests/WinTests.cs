/*
 * Checks winning and losing in levels 2, 3 and 7. Win puts both players past the finish line and
 * checks what follows, and Plays checks that a level starts fresh and that the red player moves
 * 1.5 in 0.5 s.
 */
using UnityEngine;
using Xunit;
using Ads = a.a.AdConfig;

public class WinTests
{
	static void Win ()
	{
		Play.At ("bluePlayer", 15f);
		Play.At ("redPlayer", 16f);
		Host.Run (0.04f);
		Assert.Equal (0.5f, GameObject.Find ("cubDownLv1").GetComponent<Rigidbody2D> ().gravityScale);
		Assert.Equal (1, Play.Count ("sound: vedich"));
		Host.Run (1.9f);
		Assert.Equal (1f, Time.timeScale);
		Host.Run (0.1f);
		// Time stops between 1.9 and 2.0 s after the win, when the ad and the win panel show.
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("win_game", Ads.shown);
		Assert.True (GameManagerDemo.Instance.WinPanel.activeSelf);
	}

	static void Plays (int buildIndex)
	{
		Assert.Equal (buildIndex, Play.Scene);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (GameManagerDemo.Instance.WinPanel.activeSelf || GameManagerDemo.Instance.LosePanel.activeSelf);
		var red = GameObject.Find ("redPlayer").transform;
		Assert.Equal (0f, red.position.x, 3);
		Host.Hold (KeyCode.RightArrow);
		Host.Run (0.5f);
		Host.Release (KeyCode.RightArrow);
		Assert.Equal (1.5f, red.position.x, 1);
	}

	[Fact]
	public void Both_past_the_line_and_the_end_touched_wins_and_the_next_level_plays_5_s_later ()
	{
		Play.Level ();
		Win ();
		Host.Run (4.9f);
		Assert.Equal (2, Play.Scene);
		Host.Run (0.2f);
		Plays (3);

		Play.Level (7);
		Win ();
		Host.Run (5.1f);
		// After build index 7 the game returns to the menu with time running.
		Assert.Equal (1, Play.Scene);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Cage_down_check_5_s_after_the_lock_wins_past_the_line_or_loses_and_replay_plays_the_level_fresh ()
	{
		Play.Level ();
		Play.At ("redPlayer", 2f);
		Host.Run (4.9f);
		Assert.False (GameManagerDemo.Instance.LosePanel.activeSelf);
		Host.Run (0.2f);
		// About 5 s after red is put at x 2, with the players short of the line, the lose panel
		// shows and time stops.
		Assert.True (GameManagerDemo.Instance.LosePanel.activeSelf);
		Assert.Equal (new[] { "start_app", "game_over" }, Ads.shown);
		Assert.Equal (0f, Time.timeScale);
		Program.Click ("GameManager.replay");
		Host.Run (0.04f);
		Plays (2);

		Play.At ("redPlayer", 2f);
		Host.Run (0.04f);
		Play.At ("bluePlayer", 14.5f);
		Play.At ("redPlayer", 15f);
		Host.Run (5.1f);
		Assert.True (GameManagerDemo.Instance.WinPanel.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		Program.Click ("GameManager.replay");
		Host.Run (0.04f);
		Plays (2);
	}
}
