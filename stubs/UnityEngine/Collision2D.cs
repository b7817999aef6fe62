// Stand-in for Unity's Collision2D: what the host tells a body that it hit.
namespace UnityEngine
{
	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}
}
