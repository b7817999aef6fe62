/*
 * Holds inspector references to each body part's GameObject, Rigidbody2D and SpriteRenderer.
 * PlayerScript uses them to steer the stomach, attach the rope to the two anchors and hide the
 * left-arm renderers. The only behavior here forwards collision reports to the parent object,
 * which PlayerScript.CreateRagdoll sets to the player's transform.
 */
using UnityEngine;

public class Ragdoll : MonoBehaviour {
	
	//GAME OBJECTS
	public GameObject goHead;
	public GameObject goChest;
	public GameObject goUpperArmRight;
	public GameObject goLowerArmRight;
	public GameObject goHandRight;
	/// <summary>
	/// The two rope anchors' bodies become the connected ends of the rope joints in ThrowRope.
	/// </summary>
	public GameObject goRopeAnchorRight;

	/// <summary>
	/// The stomach is the reference part: position, speed, swing forces, distance scoring and wind
	/// sound all read it.
	/// </summary>
	public GameObject goStomach;
	public GameObject goPelvis;
	
	public GameObject goThighRight;
	public GameObject goCalfRight;
	public GameObject goFootRight;

	public GameObject goUpperArmLeft;
	public GameObject goHandLeft;
	public GameObject goRopeAnchorLeft;
	public GameObject goLowerArmLeft;
	public GameObject goFootLeft;
	public GameObject goThighLeft;
	public GameObject goCalfLeft;
	/////////////////////////////
	

	
	//RIGIDBODIES
	public Rigidbody2D rbHead;
	public Rigidbody2D rbChest;
	public Rigidbody2D rbUpperArmRight;
	public Rigidbody2D rbLowerArmRight;
	public Rigidbody2D rbHandRight;
	public Rigidbody2D rbRopeAnchorRight;
	public Rigidbody2D rbStomach;
	public Rigidbody2D rbPelvis;

	public Rigidbody2D rbThighRight;
	public Rigidbody2D rbCalfRight;
	public Rigidbody2D rbFootRight;

	public Rigidbody2D rbUpperArmLeft;
	public Rigidbody2D rbHandLeft;
	public Rigidbody2D rbRopeAnchorLeft;
	public Rigidbody2D rbLowerArmLeft;
	public Rigidbody2D rbFootLeft;
	public Rigidbody2D rbThighLeft;
	public Rigidbody2D rbCalfLeft;
	/////////////////////////////
	
	
	
	//SPRITERENDERERS
	public SpriteRenderer srHead;
	public SpriteRenderer srChest;
	public SpriteRenderer srUpperArmRight;
	public SpriteRenderer srLowerArmRight;
	public SpriteRenderer srHandRight;
	public SpriteRenderer srStomach;
	public SpriteRenderer srPelvis;
	
	public SpriteRenderer srThighRight;
	public SpriteRenderer srCalfRight;
	public SpriteRenderer srFootRight;
	
	public SpriteRenderer srUpperArmLeft;
	public SpriteRenderer srHandLeft;
	public SpriteRenderer srLowerArmLeft;
	public SpriteRenderer srFootLeft;
	public SpriteRenderer srThighLeft;
	public SpriteRenderer srCalfLeft;
	/////////////////////////////

	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// SendMessage calls RagdollCollided on every script of the parent object, private methods
	/// included; with no parent, transform.parent is null and this call fails.
	/// </summary>
	private void OnChildCollision(CollisionInfo info)
	{
		transform.parent.gameObject.SendMessage("RagdollCollided", info);
	}
}
