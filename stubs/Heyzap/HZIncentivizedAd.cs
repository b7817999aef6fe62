// Stand-in for Heyzap's rewarded video ads: a shown one reports the reward.
namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static AdDisplayListener listener;
		private static readonly HZAd ad = new HZAd();

		public static void setDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static bool isAvailable()
		{
			return ad.available;
		}

		public static void fetch()
		{
			ad.Fetch(Tell);
		}

		public static void show()
		{
			ad.Show(Tell, "incentivized_result_complete");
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
