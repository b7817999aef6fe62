// Stand-in for Prime31's Etcetera plugin for Android (the rate-this-app dialog): it prints the request.
using System;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static void askForReviewNow(string title, string message, bool useCustomDialog)
		{
			Console.WriteLine("EtceteraAndroid.askForReviewNow: " + title);
		}

		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool useCustomDialog)
		{
			Console.WriteLine("EtceteraAndroid.askForReview: after " + launchesUntilPrompt + " launches, " + hoursUntilFirstPrompt + " hours, then every " + hoursBetweenPrompts + " hours: " + title);
		}

		public static void resetAskForReview()
		{
			Console.WriteLine("EtceteraAndroid.resetAskForReview");
		}
	}
}
