using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// Starts the SDK and loads the exit ads. onFinish is raised when the SDK reports that it has
	/// finished starting.
	/// </summary>
	public class SDKControl : ISDKListener
	{
		public event EventHandler onFinish;
		private SDKClient client;

		public SDKControl ()
		{
			client = SDKClientFactory.GetISDKClient (this);
		}

		public void startSDK ()
		{
			client.startSDK ();
		}

		public void loadExitAds ()
		{
			client.loadExitAds ();
		}

		void ISDKListener.onFinish (int intfinish, string str)
		{
			if (onFinish != null) {
				onFinish (this, EventArgs.Empty);
			}
		}

		void ISDKListener.onError (string str)
		{
			Debug.Log ("SDK error: " + str);
		}
	}
}
