/*
 * Sets up the menu scene: restores time, shows a banner and plays background sound. On Escape it
 * shows MoreGameQuit or, without it, quits. Play hides the banner and loads build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SDK.Api;

public class MenuDemoControl : MonoBehaviour
{

	public string NextScenes;
	public LoadingScenesControll _loading;
	private BannerAdControl bannerAd;
	public GameObject MoreGameQuit;
	// Use this for initialization
	void Start ()
	{
		// Levels freeze time on win or loss, so the menu has to set timeScale back to 1.
		Time.timeScale = 1;	
		bannerAd = new BannerAdControl ();
		bannerAd.showBanner (2);
    AudioControl.Instance.OpenSound ("bg");
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (MoreGameQuit != null) {
				MoreGameQuit.SetActive (true);
			} else {
				Application.Quit ();
			}
		}
	}

	public void Play ()
	{	
		bannerAd.hideBanner ();
		Application.LoadLevel (2);

	}

	public void OnRateButtonClick ()
	{
		Application.OpenURL ("market://details?id=YOUR_APP_ID");
	}
}
