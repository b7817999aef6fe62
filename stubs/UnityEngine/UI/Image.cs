// Stand-in for Unity's UI Image: the sprite it shows.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
