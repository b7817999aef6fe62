using UnityEngine;

//This script connects two objects using verlet physics


public class RopeHandlerScript : MonoBehaviour {
	
	//Reference to the design-time created GameObject containing GameEngine-rope
	public GameEngineVerletRope verletRopeScript; 

	//The GameObject used as invisible holder/attracter for the rope
	[Tooltip("The object the rope will be attached to")]
	public GameObject holderObject;

	[Tooltip("The object to which Y position the holder will be moved")]
	public GameObject yMasterObject;

	/// <summary>
	/// Each hand anchor gets its own joint with the same length. The verlet rope links the holder
	/// to the right hand, or to the left if the right is null.
	/// </summary>
	public void createRope(float desiredHolderX, Rigidbody2D playerHandRight, Rigidbody2D playerHandLeft)
	{
		//Destroy joint component from previous skill executation
		Destroy(holderObject.GetComponent<DistanceJoint2D>());
		
		//Set desired position
		holderObject.transform.position = new Vector2(desiredHolderX, yMasterObject.transform.position.y);

		// This sentinel marks the length as not measured yet, so the left joint reuses the right
		// joint's length.
		float distance = Defs.NO_VALUE;

		if (playerHandRight != null)
		{
			//Create new joint component
			DistanceJoint2D djHolder = holderObject.AddComponent<DistanceJoint2D>();
			
			//Attach rope to player object
			djHolder.connectedBody = playerHandRight;
			
			// The length is measured after the holder moves, so the rope starts at the hand's
			// current distance.
			distance = Vector2.Distance(holderObject.gameObject.transform.position, playerHandRight.gameObject.transform.position);
			djHolder.distance = distance;
			
			// With false, the joint holds this exact length rather than only limiting the maximum.
			djHolder.maxDistanceOnly = false;
		}

		if (playerHandLeft != null)
		{
			//Create new joint component
			DistanceJoint2D djHolder = holderObject.AddComponent<DistanceJoint2D>();
			
			//Attach rope to player object
			djHolder.connectedBody = playerHandLeft;

			if (distance == Defs.NO_VALUE)
			{
				distance = Vector2.Distance(holderObject.gameObject.transform.position, playerHandLeft.gameObject.transform.position);
			}

			djHolder.distance = distance;
			
			djHolder.maxDistanceOnly = false;
			
			verletRopeScript.createRope(holderObject.GetComponent<Rigidbody2D>(), playerHandRight != null ? playerHandRight : playerHandLeft, false, 1, 0);
		}
		
	}

	public Vector2 GetHolderObjectPosition()
	{
		return holderObject.gameObject.transform.position;
	}

	public void createRope(GameObject holder, Rigidbody2D attacher)
	{
		//Destroy joint component from previous skill executation
		Destroy(holder.GetComponent<DistanceJoint2D>());
			
		//Create new joint component
		DistanceJoint2D djHolder = holder.AddComponent<DistanceJoint2D>();
		
		//Attach rope to player object
		djHolder.connectedBody = attacher;
		
		djHolder.distance = Vector2.Distance(holder.gameObject.transform.position, attacher.gameObject.transform.position);
		
		djHolder.maxDistanceOnly = false;
		
		verletRopeScript.createRope(holder.GetComponent<Rigidbody2D>(), attacher, false, 1, 0);
	}

	public void DestroyRope()
	{
		//Destroy joint component from skill executation
		DistanceJoint2D[] joints = holderObject.GetComponents<DistanceJoint2D>();
		
		// Every joint on the holder is removed, both hands included.
		foreach (DistanceJoint2D dj in joints)
		{
			Destroy(dj);
		}
		
		verletRopeScript.destroyRope();
	}

	public bool IsRopeActive()
	{
		return verletRopeScript.IsRopeActive();
	}


	public float GetRopeAngle()
	{
		return verletRopeScript.getAngle();
	}

	public float GetLength()
	{
		return verletRopeScript.GetLength();
	}

	public float GetStretchOverlength()
	{
		return verletRopeScript.GetStretchOverlength();
	}
}
