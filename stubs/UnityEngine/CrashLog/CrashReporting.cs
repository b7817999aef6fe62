// Stand-in for Unity's crash reporting service: it prints what it is sent.
using System;

namespace UnityEngine.CrashLog
{
	public static class CrashReporting
	{
		public static void Init(string cloudProjectId, string appVersion, string userMetadata)
		{
			Console.WriteLine("CrashReporting.Init: " + cloudProjectId + " " + appVersion);
		}
	}
}
