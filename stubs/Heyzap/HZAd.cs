// Part of the Heyzap stand-in: one kind of full-screen ad, fetched and shown.
namespace Heyzap
{
	internal class HZAd
	{
		public delegate void Tell(string adState);

		public bool available;

		public void Fetch(Tell tell)
		{
			available = true;
			tell("available");
		}

		public void Show(Tell tell, string result)
		{
			if (!available)
			{
				tell("failed");
				return;
			}
			available = false;
			tell("show");
			if (result != null)
			{
				tell(result);
			}
			tell("hide");
		}
	}
}
