// Stand-in for Unity's RectTransform: the layout values of a UI object, kept.
namespace UnityEngine
{
	public class RectTransform : Component
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
		public Vector2 anchoredPosition;
		public Vector2 anchorMax;
	}
}
