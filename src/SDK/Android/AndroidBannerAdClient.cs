using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	/// <summary>
	/// Bridges banner calls to static Java methods, with the activity captured once in the
	/// constructor.
	/// </summary>
	internal class AndroidBannerAdClient : BannerAdClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass ads;

		public AndroidBannerAdClient ()
		{
			AndroidJavaClass playerClass = new AndroidJavaClass (Utils.UnityActivityClassName);
			activity = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			ads = new AndroidJavaClass (Utils.AdsClassName);
		}

		public void showBanner (int position)
		{
			ads.CallStatic ("showBanner", position, activity);
		}

		public void hideBanner ()
		{
			ads.CallStatic ("hideBanner", activity);
		}
	}
}
