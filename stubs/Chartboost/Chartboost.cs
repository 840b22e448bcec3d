// Stand-in of the Chartboost ad SDK, with the members that cbPageAd calls. No ad network can be
// reached here: nothing is ever cached, and a cache or show request reports
// didFailToLoadInterstitial at once.
using System;

namespace ChartboostSDK
{
	public enum CBImpressionError { NetworkFailure }

	public class CBLocation
	{
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public override string ToString () { return name; }
	}

	public static class Chartboost
	{
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action didPauseClickForConfirmation;

		public static bool isInitialized () { return false; }
		public static bool hasInterstitial (CBLocation location) { return false; }
		public static void cacheInterstitial (CBLocation location) { Fail(location); }
		public static void showInterstitial (CBLocation location) { Fail(location); }

		static void Fail (CBLocation location)
		{
			if (didFailToLoadInterstitial != null) didFailToLoadInterstitial(location, CBImpressionError.NetworkFailure);
		}
	}
}
