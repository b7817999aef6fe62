// Stand-in for Heyzap's interstitial ads: the SDK keeps one ready once it is started.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static AdDisplayListener listener;

		public static void setDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static bool isAvailable()
		{
			return HeyzapAds.started;
		}

		public static void show()
		{
			if (!HeyzapAds.started)
			{
				Tell("failed");
				return;
			}
			Tell("show");
			Tell("hide");
		}

		private static void Tell(string adState)
		{
			if (listener != null)
			{
				listener(adState, string.Empty);
			}
		}
	}
}
