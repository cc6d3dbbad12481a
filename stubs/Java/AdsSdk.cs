// Stand-in for the Java side of the ads SDK and Unity's activity, as the Android bridge reaches
// them. Answers come on a later frame, never inside the call; records are public for tests.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace a.a
{
	public static class App
	{
		/// <summary>Switched on, the SDK never answers, as with no network.</summary>
		public static bool offline;

		public static void start (AndroidJavaObject activity, int id, AndroidJavaProxy listener)
		{
			if (!offline)
				Host.later.Add (() => listener.Invoke ("onFinish", new object[] { 1, "finish" }));
		}
	}

	public static class AdConfig
	{
		public static readonly List<string> shown = new List<string> ();
		public static bool exitAdsLoaded;
		/// <summary>The position of the banner on show, -1 while hidden.</summary>
		public static int banner = -1;
		static AndroidJavaProxy listener;

		internal static void Clear ()
		{
			shown.Clear ();
			exitAdsLoaded = false;
			banner = -1;
			listener = null;
		}

		public static void setAdListener (AndroidJavaProxy adListener) => listener = adListener;

		public static void loadAndShowAds (string param, AndroidJavaObject activity)
		{
			Console.WriteLine ("ad: " + param);
			shown.Add (param);
			var told = listener;
			Host.later.Add (() => {
				told?.Invoke ("onLoaded", new object[] { param });
				told?.Invoke ("onDismissed", new object[] { param });
			});
		}

		public static void loadExitAds (AndroidJavaObject activity)
		{
			Console.WriteLine ("exit ads loaded");
			exitAdsLoaded = true;
		}

		public static void showBanner (int position, AndroidJavaObject activity)
		{
			Console.WriteLine ("banner shown at " + position);
			banner = position;
		}

		public static void hideBanner (AndroidJavaObject activity)
		{
			Console.WriteLine ("banner hidden");
			banner = -1;
		}
	}
}

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject ("android.app.Activity");
	}
}
