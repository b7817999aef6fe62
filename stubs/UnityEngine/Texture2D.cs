// Stand-in for Unity's Texture2D: only the type is used.
namespace UnityEngine
{
	public class Texture2D : Object
	{
	}
}
