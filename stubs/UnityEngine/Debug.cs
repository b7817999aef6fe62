// Stand-in for Unity's Debug: the engine's log, printed to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(LogType.Log, message);
		}

		public static void LogWarning(object message)
		{
			Application.Log(LogType.Warning, message);
		}

		public static void LogError(object message)
		{
			Application.Log(LogType.Error, message);
		}
	}
}
