// Stand-in for Unity's ContactPoint2D.
namespace UnityEngine
{
	public struct ContactPoint2D
	{
		public Vector2 point;
	}
}
