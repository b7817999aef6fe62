// Stand-in for Unity's Input: the touches that the host queued for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}
}
