/*
 * Binds the Java SDK and ads classes named in Utils and calls their statics with the current Unity
 * activity. startSDK passes an SDKListener proxy, so the SDK's finish and error callbacks reach
 * the ISDKListener given to the constructor. The other methods forward exit-ad and default-ad
 * calls unchanged, and showTest does nothing.
 */
using UnityEngine;

using SDK.Common;

namespace SDK.Android
{
	internal class AndroidSDKClient : SDKClient
	{ 
		AndroidJavaObject activity; 
		AndroidJavaClass sdk;
		AndroidJavaClass ads;
		private ISDKListener listener;

		public AndroidSDKClient (ISDKListener lis)
		{
			listener = lis;
			AndroidJavaClass playerClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			activity = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			sdk = new AndroidJavaClass (Utils.SDKNewClassName);
			ads = new AndroidJavaClass (Utils.AdsClassName);
		}

		public void startSDK ()
		{
			// The proxy is made at each call and carries the finish and error callbacks to the
			// ISDKListener stored by the constructor.
			sdk.CallStatic ("start", activity, 63, new SDKListener (listener));
		}

		public void exitApp ()
		{
			ads.CallStatic ("onBackPress", activity);
		}

		public void showTest (string str)
		{
		}

		public void showExitAds ()
		{
			ads.CallStatic ("showExitAds", activity);
		}

		public void loadExitAds ()
		{
			ads.CallStatic ("loadExitAds", activity);
		}

		public bool isExitAdLoaded ()
		{
			// Blocks until the Java static returns its boolean.
			return ads.CallStatic<bool> ("isExitAdLoaded");
		}

		public void setDefaultAds (string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			ads.CallStatic ("setDefaultAds", activity, param, type, idads, first, next, freAds, freBottomAds, back, color);
		}

		public void setDefaultAdsAllParam (string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			// Uses the same Java method name as setDefaultAds but without param; AndroidJavaClass
			// matches on the argument types, so a different Java overload is called.
			ads.CallStatic ("setDefaultAds", activity, type, idads, first, next, freAds, freBottomAds, back, color);
		}
	}
}
