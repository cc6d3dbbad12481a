/*
 * Forwards interstitial ad calls over JNI to static methods of the Java ads class named in Utils,
 * passing the current Unity activity. The constructor gets that activity from the Unity player
 * class's currentActivity static. setAdListener wraps the IAdListener in an AdListener proxy, so
 * Java callbacks can reach C#.
 */
using UnityEngine;
using SDK;
using SDK.Common;

namespace SDK.Android
{
	internal class AndroidInterstitialAdClient: IntertitialAdClient
	{
		AndroidJavaObject activity; 
		AndroidJavaClass ads;
		AndroidJavaClass adSetting;
		private IAdListener listener;

		public AndroidInterstitialAdClient (IAdListener listener)
		{
			this.listener = listener;
			AndroidJavaClass playerClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			activity = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			ads = new AndroidJavaClass (Utils.AdsClassName);
			adSetting = new AndroidJavaClass (Utils.AdSettingClassName);
		}

		public void setAdListener ()
		{
			ads.CallStatic ("setAdListener", new AdListener (listener));
		}

		public void loadAds (string param)
		{
			ads.CallStatic ("loadAds", param, activity);
		}

		public void loadAndShowAds (string param)
		{
			ads.CallStatic ("loadAndShowAds", param, activity);
		}

		public void showAds (string param)
		{
			ads.CallStatic ("showAds", param, activity);
		}

		public void showTest (string str)
		{
			// Unlike the load and show calls, the activity comes before the string here.
			ads.CallStatic ("showTest", activity, str);
		}

		public void addDeviceTest (string str)
		{
			// Goes to the ad settings class rather than the ads class, registering the string as a
			// test device.
			adSetting.CallStatic ("addTestDevice", str);
		}
	}
}
