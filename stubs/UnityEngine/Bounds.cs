// Stand-in for Unity's Bounds: a box by its center and size.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents
		{
			get { return new Vector3(size.x * 0.5f, size.y * 0.5f, size.z * 0.5f); }
		}
	}
}
