using UnityEngine;

// on each part of the ragdoll: passes its collisions on to the Ragdoll above it
public class RagdollPart : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D collision)
	{
		CollisionInfo info = new CollisionInfo();
		info.collision = collision;
		info.selfObject = gameObject;
		info.otherObject = collision.gameObject;
		GetComponentInParent<Ragdoll>().SendMessage("OnChildCollision", info);
	}
}
