// Stand-in for Heyzap's ads SDK (an ad network): no ad is shown or fetched from a server. Once
// started, the SDK keeps an interstitial ready; fetch makes a video ad available and tells the
// listener "available"; showing an available ad tells "show" then "hide" (a rewarded one
// "incentivized_result_complete" between them); a banner tells "loaded".
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		internal static bool started;

		public static void start(string publisherId, int options)
		{
			Console.WriteLine("HeyzapAds.start: " + publisherId);
			started = true;
		}
	}
}
