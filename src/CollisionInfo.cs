using UnityEngine;

public class CollisionInfo
{
	public Collision2D collision;
	public GameObject selfObject;
	public GameObject otherObject;
}
