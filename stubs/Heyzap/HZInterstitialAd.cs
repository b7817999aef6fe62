// Stand-in for Heyzap's interstitial ads: the SDK keeps one ready once it is started.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static readonly HZAd ad = new HZAd();

		public static void setDisplayListener(AdDisplayListener displayListener)
		{
			ad.listener = displayListener;
		}

		public static bool isAvailable()
		{
			return HeyzapAds.started;
		}

		public static void show()
		{
			ad.available = HeyzapAds.started;
			ad.Show(null);
		}
	}
}
