// Stand-in for Unity's Application. The persistent data folder comes from the setting
// UNITY_PERSISTENT_DATA_PATH (by default a folder "unity3d" in the user's local application data);
// a URL that the app opens is printed.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static int targetFrameRate = -1;

		// false, as on a device; a test may set it to play the editor
		public static bool isEditor { get; set; }

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d") : path;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL: " + url);
		}

		internal static void Log(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine((type == LogType.Log ? string.Empty : type + ": ") + text);
			if (logMessageReceived != null)
			{
				logMessageReceived(text, string.Empty, type);
			}
		}
	}
}
