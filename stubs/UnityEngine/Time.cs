// Stand-in for Unity's Time: 60 frames a second, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		internal static double elapsed;

		public static float deltaTime;
		public static float timeScale = 1f;
	}
}
