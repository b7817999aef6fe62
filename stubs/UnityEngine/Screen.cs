// Stand-in for Unity's Screen: the device's screen, which the host sets (1136 x 640 landscape by default).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}
}
