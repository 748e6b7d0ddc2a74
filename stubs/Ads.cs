// Stand-ins for the three ad networks' SDKs that the scripts call (Heyzap, Unity Ads, StartApp),
// which are ad services and are not rebuilt: no ad is fetched or shown, showing one is printed,
// and an interstitial of Heyzap or Unity Ads is ready only once the host says so.
using System;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool ready;

		public static bool isAvailable ()
		{
			return ready;
		}

		public static void Show ()
		{
			ready = false;
			Console.WriteLine ("Heyzap showed an interstitial");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;

		public static bool IsReady ()
		{
			return ready;
		}

		public static void Show ()
		{
			ready = false;
			Console.WriteLine ("Unity Ads showed an interstitial");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd ()
		{
			Console.WriteLine ("StartApp loads an ad");
		}

		public static void showAd ()
		{
			Console.WriteLine ("StartApp showed an ad");
		}
	}
}
