// Stand-in for Heyzap's rewarded video ads: a shown one reports the reward.
namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static readonly HZAd ad = new HZAd();

		public static void setDisplayListener(AdDisplayListener displayListener)
		{
			ad.listener = displayListener;
		}

		public static bool isAvailable()
		{
			return ad.available;
		}

		public static void fetch()
		{
			ad.Fetch();
		}

		public static void show()
		{
			ad.Show("incentivized_result_complete");
		}
	}
}
