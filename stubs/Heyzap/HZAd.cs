// Part of the Heyzap stand-in: one kind of full-screen ad, fetched and shown, and the listener told.
using System;

namespace Heyzap
{
	internal class HZAd
	{
		public Delegate listener;
		public bool available;

		public void Fetch()
		{
			available = true;
			Tell("available");
		}

		public void Show(string result)
		{
			if (!available)
			{
				Tell("failed");
				return;
			}
			available = false;
			Tell("show");
			if (result != null)
			{
				Tell(result);
			}
			Tell("hide");
		}

		public void Tell(string adState)
		{
			if (listener != null)
			{
				listener.DynamicInvoke(adState, string.Empty);
			}
		}
	}
}
