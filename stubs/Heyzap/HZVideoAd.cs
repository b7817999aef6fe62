// Stand-in for Heyzap's video ads.
namespace Heyzap
{
	public static class HZVideoAd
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
			ad.Show(null);
		}
	}
}
