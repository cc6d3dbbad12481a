/*
 * Gets an interstitial client from SDKClientFactory, passing itself as the listener, and registers
 * for callbacks at once. loadAndShowAds goes straight to that client, and the SDK's loaded, error
 * and dismissed callbacks are only logged.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// Shows interstitial ads by placement and listens to their callbacks.
	/// </summary>
	public class InterstitialAdControl : IAdListener
	{
		private IntertitialAdClient client;

		public InterstitialAdControl ()
		{
			client = SDKClientFactory.GetIAdClient (this);
			client.setAdListener ();
		}

		public void loadAndShowAds (string param)
		{
			client.loadAndShowAds (param);
		}

		public void onLoaded (string param)
		{
			Debug.Log ("ad loaded: " + param);
		}

		public void onError (string param, string error)
		{
			Debug.Log ("ad error: " + param + " " + error);
		}

		public void onDismissed (string param)
		{
			Debug.Log ("ad dismissed: " + param);
		}
	}
}
