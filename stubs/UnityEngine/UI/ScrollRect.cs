// Stand-in for Unity's UI ScrollRect: where its content is scrolled to (1 is the top).
namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition;
	}
}
