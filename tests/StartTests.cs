/*
 * Follows the game from the splash into the menu and on to level 2, checking ad calls, scene
 * changes and printed lines at set times.
 */
using UnityEngine;
using Xunit;
using Ads = a.a.AdConfig;

public class StartTests
{
	[Fact]
	public void Splash_shows_the_start_ad_loads_exit_ads_and_opens_the_menu_0_7_s_after_the_sdk_finishes ()
	{
		Play.Start ();
		Host.Run (0.1f);
		Assert.Equal (new[] { "start_app" }, Ads.shown);
		Assert.True (Ads.exitAdsLoaded);
		Host.Run (0.58f);
		Assert.Equal (0, Play.Scene);
		Host.Run (0.04f);
		// The menu loads between 0.68 and 0.72 s after start.
		Assert.Equal (1, Play.Scene);
	}

	[Fact]
	public void Splash_offline_opens_the_menu_after_6_s_without_ads ()
	{
		Play.Start (offline: true);
		Host.Run (5.9f);
		Assert.Equal (0, Play.Scene);
		Host.Run (0.2f);
		Assert.Equal (1, Play.Scene);
		// Offline, the switch comes between 5.9 and 6.1 s and no ad is shown.
		Assert.Empty (Ads.shown);
	}

	[Fact]
	public void Menu_restores_time_shows_banner_and_plays_quits_or_rates ()
	{
		Play.Start ();
		Time.timeScale = 0f;
		Application.LoadLevel (1);
		Host.Run (0.04f);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (2, Ads.banner);
		Assert.Equal (1, Play.Count ("sound: bg"));

		Host.Press (KeyCode.Escape);
		Assert.True (GameObject.Find ("MoreGameQuit").activeSelf);
		Assert.False (Host.HasQuit);
		Program.Click ("MenuDemoControl.OnRateButtonClick");
		Assert.Equal (1, Play.Count ("open url: market://details?id=YOUR_APP_ID"));

		Program.Click ("MenuDemoControl.Play");
		// Play hides the banner (-1) at once, and the level loads on the next step.
		Assert.Equal (-1, Ads.banner);
		Host.Run (0.02f);
		Assert.Equal (2, Play.Scene);

		Application.LoadLevel (1);
		Host.Run (0.02f);
		// With MoreGameQuit cleared, Escape quits the app instead of showing the panel.
		Play.One<MenuDemoControl> ().MoreGameQuit = null;
		Host.Press (KeyCode.Escape);
		Assert.True (Host.HasQuit);
	}
}
