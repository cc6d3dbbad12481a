/*
 * Runs the startup scene. It creates and starts the shared SDKControl and starts a fallback that
 * loads scene 1 after six seconds. If the SDK reports finish first, it shows the start
 * interstitial, loads the exit ad, cancels the fallback and loads scene 1 after 0.7 seconds.
 */
using UnityEngine;
using System.Collections;
using SDK;
using SDK.Api;
using UnityEngine.SceneManagement;

public class splControl : MonoBehaviour {

	public InterstitialAdControl interAdControl;
	private IEnumerator networkError;
	// Use this for initialization
	void Awake ()
	{
		ConstantSdk.sdkControl = new SDKControl ();
		// Subscribed before startSDK, so a finish that comes early still reaches HandleOnFinish.
		ConstantSdk.sdkControl.onFinish += HandleOnFinish;
		ConstantSdk.sdkControl.startSDK ();
		interAdControl = new InterstitialAdControl ();
		// The enumerator is kept so StopCoroutine can cancel this exact fallback.
		StartCoroutine (networkError = RunGameonNetWorkError ());
	}

	void Start ()
	{
	
	}
	private IEnumerator RunGameonNetWorkError ()
	{
		yield return new WaitForSeconds (6f);
		SceneManager.LoadScene (1);
	}

	private IEnumerator StartGame ()
	{
		yield return new WaitForSeconds (0.7f);
		SceneManager.LoadScene (1);
	}

	public void HandleOnFinish (object sender, System.EventArgs args)
	{	
		interAdControl.loadAndShowAds ("start_app");
		ConstantSdk.sdkControl.loadExitAds ();
		StopCoroutine (networkError);
		StartCoroutine (StartGame ());
	}
}
