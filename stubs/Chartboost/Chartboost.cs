// Stand-in for the Chartboost Unity SDK. No ad network can be reached here, so every cache call
// fails through the SDK's own failure event, nothing is ever cached, and showing shows nothing.
using System;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void init(string appId, string appSignature) {}
		public static void cacheInterstitial(string location) { CBManager.Fail(location); }
		public static bool hasCachedInterstitial(string location) { return false; }
		public static void showInterstitial(string location) {}
	}

	public class CBManager
	{
		public enum CBImpressionError { Internal, InternetUnavailable, NetworkFailure, NoAdFound }
		public static event Action<string, CBImpressionError> didFailToLoadInterstitialEvent;
		internal static void Fail(string location)
		{
			if (didFailToLoadInterstitialEvent != null) didFailToLoadInterstitialEvent(location, CBImpressionError.InternetUnavailable);
		}
	}
}
