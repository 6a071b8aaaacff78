// Stand-in for Prime31's AdMob plugin for Android. No ad network can be reached here, so every
// request fails through the plugin's own failure event, nothing is ever ready, and display shows
// nothing.
using System;

namespace Prime31
{
	public static class AdMobAndroid
	{
		public static void requestInterstitial(string adUnitId) { AdMobAndroidManager.Fail("Network Error"); }
		public static bool isInterstitialReady() { return false; }
		public static void displayInterstitial() {}
	}

	public class AdMobAndroidManager
	{
		public static event Action<string> interstitialFailedToReceiveAdEvent;
		internal static void Fail(string error)
		{
			if (interstitialFailedToReceiveAdEvent != null) interstitialFailedToReceiveAdEvent(error);
		}
	}
}
