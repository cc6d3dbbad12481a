/*
 * Checks player control in level 2: switching the active player with Space or the change button,
 * movement by arrows and on-screen buttons, jumping, the clamped camera and the spinning block.
 * Positions are read after fixed Host.Run spans and compared to a set number of decimals.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void Level_starts_with_the_out_sound_and_red_active_and_space_or_the_button_switches ()
	{
		Play.Level ();
		Assert.Equal (1, Play.Count ("sound: out"));
		Assert.True (GameManager.instance.checkMove);
		Host.Press (KeyCode.Space);
		Assert.False (GameManager.instance.checkMove);
		Program.Click ("GameManager.btnChangeMove");
		Assert.True (GameManager.instance.checkMove);
	}

	[Fact]
	public void Arrows_move_only_the_active_player_faster_and_diagonally_on_slopes_and_jump_only_from_the_ground ()
	{
		Play.Level ();
		var red = GameObject.Find ("redPlayer").transform;
		var blue = GameObject.Find ("bluePlayer").transform;
		Host.Hold (KeyCode.RightArrow);
		Host.Run (0.5f);
		Host.Release (KeyCode.RightArrow);
		// Holding the right arrow for 0.5 s moves red 1.5, so 3 units a second, while the inactive
		// blue player stays at -2.
		Assert.Equal (1.5f, red.position.x, 1);
		Assert.Equal (-2f, blue.position.x, 3);

		Play.At ("redPlayer", 4f);
		Host.Run (0.04f);
		Host.Hold (KeyCode.RightArrow);
		Host.Run (0.02f);
		Host.Release (KeyCode.RightArrow);
		// At x 4 one 0.02 s step moves red 0.09, which is 4.5 units a second, and lifts y above
		// 0.5, as on a slope.
		Assert.Equal (4.09f, red.position.x, 3);
		Assert.True (red.position.y > 0.5f);

		Host.Run (0.5f);
		Host.Press (KeyCode.UpArrow);
		Host.Run (0.2f);
		float y = red.position.y;
		Assert.True (y > 1.5f);
		Host.Press (KeyCode.UpArrow);
		Host.Run (0.02f);
		// A second Up in mid-air adds no jump, so the upward speed stays below 10.
		Assert.True (red.GetComponent<Rigidbody2D> ().velocity.y < 10f);
		Host.Run (1.5f);
		Assert.Equal (0.5f, red.position.y, 2);

		Host.Press (KeyCode.Space);
		Host.Hold (KeyCode.LeftArrow);
		Host.Run (0.5f);
		Host.Release (KeyCode.LeftArrow);
		Assert.Equal (4.09f, red.position.x, 3);
		Assert.Equal (-3.5f, blue.position.x, 1);
	}

	[Fact]
	public void Buttons_move_the_active_player_each_step_until_released_and_jump_with_a_sound ()
	{
		Play.Level ();
		var blue = GameObject.Find ("bluePlayer").transform;
		Program.Click ("GameManager.btnChangeMove");
		Program.Click ("GameManager.btnLeft");
		Host.Run (0.5f);
		Program.Click ("GameManager._upBtutton");
		Host.Run (0.5f);
		// Blue is still at -3.5 through the 0.5 s after _upBtutton, so the left button moved it
		// only until then.
		Assert.Equal (-3.5f, blue.position.x, 1);
		Assert.Equal (0f, GameObject.Find ("redPlayer").transform.position.x, 3);

		Program.Click ("GameManager.btnJump");
		Assert.Equal (1, Play.Count ("sound: jump"));
		Assert.Equal (13.5f, blue.GetComponent<Rigidbody2D> ().velocity.y, 3);
	}

	[Fact]
	public void Camera_follows_the_middle_within_the_level_bounds_and_keeps_the_active_player_in_view ()
	{
		Play.Level ();
		var camera = Camera.main.transform;
		Assert.Equal (-0.4f, camera.position.x, 3);
		Play.At ("redPlayer", 26f);
		Play.At ("bluePlayer", 26f);
		Host.Run (0.1f);
		Assert.Equal (18f, camera.position.x, 3);
		Assert.Equal (1f / 3f, camera.position.y, 2);
		// 18 is the clamped camera x. With the stub's 1280 by 720 screen, 3.6 × 16 / 9 = 6.4 is
		// half the view width for orthographic size 3.6, so the active red player is held at 24.4
		// while blue stays at 26.
		Assert.Equal (18f + 3.6f * 16f / 9f, GameObject.Find ("redPlayer").transform.position.x, 2);
		Assert.Equal (26f, GameObject.Find ("bluePlayer").transform.position.x, 3);
	}

	[Fact]
	public void Spinning_block_turns_and_knocks_back_a_player_that_touches_it ()
	{
		Play.Level ();
		var block = GameObject.Find ("cubRoration").transform;
		float angle = block.rotation.eulerAngles.z;
		var blue = Play.At ("bluePlayer", 18.3f);
		Host.Run (0.1f);
		// Adding 360 before % 360 keeps the expected angle in 0 to 360, the range eulerAngles
		// gives, after the block turns back 35 degrees.
		Assert.Equal ((angle - 7f * 5f + 360f) % 360f, block.rotation.eulerAngles.z, 2);
		Assert.True (blue.GetComponent<Rigidbody2D> ().velocity.x < -5f);
		Assert.True (blue.position.x < 17.5f);
	}
}
