using UnityEngine;

// the rope from the holder to the body it is attached to
public class GameEngineVerletRope : MonoBehaviour
{
	private Rigidbody2D holder;
	private Rigidbody2D attached;
	private float length;
	private bool ropeActive = false;

	public void createRope(Rigidbody2D holderBody, Rigidbody2D attachedBody, bool elastic, int segments, int startSegment)
	{
		holder = holderBody;
		attached = attachedBody;
		length = GetDistance();
		ropeActive = true;
	}

	public void destroyRope()
	{
		ropeActive = false;
	}

	public bool IsRopeActive()
	{
		return ropeActive;
	}

	// degrees of the line from the holder to the attached body: -90 straight below, towards 0 up to the right
	public float getAngle()
	{
		return GameEngineMath.AngleFromToD(holder.transform.position, attached.transform.position);
	}

	public float GetLength()
	{
		return length;
	}

	public float GetStretchOverlength()
	{
		return GetDistance() - length;
	}

	private float GetDistance()
	{
		return Vector2.Distance(holder.transform.position, attached.transform.position);
	}
}
