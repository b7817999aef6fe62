// Stand-in for Unity's Resources: a file Resources/<name>.png beside the program's assembly is the
// Sprite of that name (100 pixels a unit); anything else is not found.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (typeof(T) != typeof(Sprite) || !File.Exists(file))
			{
				return null;
			}
			byte[] png = File.ReadAllBytes(file);
			return (T)(Object)new Sprite(path, new Vector2(BigEndian(png, 16) / 100f, BigEndian(png, 20) / 100f));
		}

		private static int BigEndian(byte[] bytes, int offset)
		{
			return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
		}
	}
}
