// Stand-in for Heyzap's banner ads: a shown banner tells "loaded"; Hide and Destroy hide it.
using System;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Console.WriteLine("HZBannerAd: shown at the " + options.Position);
			if (listener != null)
			{
				listener("loaded", string.Empty);
			}
		}

		public static void Hide()
		{
			Console.WriteLine("HZBannerAd: hidden");
		}

		public static void Destroy()
		{
			Console.WriteLine("HZBannerAd: destroyed");
		}
	}
}
