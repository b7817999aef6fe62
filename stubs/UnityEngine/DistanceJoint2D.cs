// Stand-in for Unity's DistanceJoint2D: keeps its connected body within its distance of the body on
// its own object (exactly at that distance unless maxDistanceOnly).
namespace UnityEngine
{
	public class DistanceJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public float distance = 1f;
		public bool maxDistanceOnly;

		internal void Solve()
		{
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			if (body == null || connectedBody == null)
			{
				return;
			}
			Vector2 delta = (Vector2)connectedBody.transform.position - (Vector2)body.transform.position;
			float length = delta.magnitude;
			float weights = body.inverseMass + connectedBody.inverseMass;
			if (length == 0f || weights == 0f || (maxDistanceOnly && length <= distance))
			{
				return;
			}
			Vector2 correction = delta * ((length - distance) / length / weights);
			body.transform.position = (Vector2)body.transform.position + correction * body.inverseMass;
			connectedBody.transform.position = (Vector2)connectedBody.transform.position - correction * connectedBody.inverseMass;
		}
	}
}
