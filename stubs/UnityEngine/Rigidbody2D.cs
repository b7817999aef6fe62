// Stand-in for Unity's Rigidbody2D, with the plain physics of the whole 2D world: each step adds
// gravity and the forces given, moves the bodies by their velocity, then lets the distance joints
// pull their bodies back within their distance (by the bodies' masses; a kinematic body neither
// falls nor is pulled). There is no collision detection: the host sends OnCollisionEnter2D.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		private static readonly Vector2 gravity = new Vector2(0f, -9.81f);

		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;

		private Vector2 force;

		// changes the velocity by force / mass over the next step
		public void AddForce(Vector2 force)
		{
			this.force += force;
		}

		internal float inverseMass
		{
			get { return isKinematic ? 0f : 1f / mass; }
		}

		internal static void Step(float deltaTime)
		{
			if (deltaTime <= 0f)
			{
				return;
			}
			Dictionary<Rigidbody2D, Vector2> before = new Dictionary<Rigidbody2D, Vector2>();
			foreach (Rigidbody2D body in Host.Running<Rigidbody2D>())
			{
				if (!body.isKinematic)
				{
					body.velocity += (gravity * body.gravityScale + body.force / body.mass) * deltaTime;
				}
				body.force = Vector2.zero;
				before[body] = body.transform.position;
				body.transform.position = (Vector2)body.transform.position + body.velocity * deltaTime;
			}
			DistanceJoint2D[] joints = Host.Running<DistanceJoint2D>().Where(joint => joint.enabled && !Host.destroyQueue.Contains(joint)).ToArray();
			for (int iteration = 0; iteration < 10; iteration++)
			{
				foreach (DistanceJoint2D joint in joints)
				{
					joint.Solve();
				}
			}
			foreach (KeyValuePair<Rigidbody2D, Vector2> body in before)
			{
				if (!body.Key.isKinematic)
				{
					body.Key.velocity = ((Vector2)body.Key.transform.position - body.Value) / deltaTime;
				}
			}
		}
	}
}
