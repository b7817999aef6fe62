// Stand-in for Unity's inspector attribute Multiline.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class MultilineAttribute : Attribute
	{
	}
}
