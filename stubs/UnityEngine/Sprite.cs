// Stand-in for Unity's Sprite: a name and a size in world units.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size;

		public Sprite(string name, Vector2 size)
		{
			this.name = name;
			this.size = size;
		}
	}
}
