// Stand-in for Unity's 3D Rigidbody: only the type is used.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}
}
