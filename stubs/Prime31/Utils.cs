// Stand-in for Prime31's Utils: it prints the object, or the items of a list.
using System;
using System.Collections;
using System.Linq;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			Console.WriteLine("Utils.logObject: " + (items == null ? obj : "[" + string.Join(", ", items.Cast<object>()) + "]"));
		}
	}
}
