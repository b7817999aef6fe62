// Stand-in for Unity's WWW. No network call is made: the setting UNITY_WWW_ROOT names a local folder
// that stands for the remote hosts, and https://HOST/PATH?query is read from <folder>/HOST/PATH.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW
	{
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			string root = Environment.GetEnvironmentVariable("UNITY_WWW_ROOT");
			if (string.IsNullOrEmpty(root))
			{
				error = "UNITY_WWW_ROOT is not set: no folder stands for the remote hosts";
				return;
			}
			Uri uri = new Uri(url);
			try
			{
				text = File.ReadAllText(Path.Combine(root, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
