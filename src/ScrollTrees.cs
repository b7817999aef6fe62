/*
 * Recycles a row of tree sprites as the player travels. Once the player moves right, the leftmost
 * tree jumps three widths forward as soon as no camera sees it; moving left mirrors this with the
 * rightmost tree. Each tree's starting x is saved in Start so that Reset can restore the row.
 */
using UnityEngine;

public class ScrollTrees : MonoBehaviour {
	
	public GameObject[] pieces;
	
	public PlayerScript player;
	
	/// <summary>
	/// Stops counting at 5, so after a five-frame delay following Start or Reset, the direction
	/// check runs every frame.
	/// </summary>
	private int tickCount;
	private float pieceWidthMeter;
	
	private float[] startPositionsX;
	
	// Use this for initialization
	void Start () 
	{
		CalculatePieceLength();
		
		startPositionsX = new float[pieces.Length];
		int index = 0;
		foreach(GameObject piece in pieces)
		{
			startPositionsX[index] = piece.transform.position.x;
			index ++;
		}
		
		tickCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Check piece which is completel moved out of external area of screen every 5 frames
		
		if (tickCount < 5)
		{
			tickCount ++;
		}
		else
		{
			MovingDirection md = player.GetMovingDirection();
			switch(md)
			{ 
			case MovingDirection.Right:
			{
				GameObject leftestPiece = GetLeftestPiece();
				
				SpriteRenderer spriteRenderer = leftestPiece.GetComponent<SpriteRenderer>();
				if (!spriteRenderer.isVisible)
				{
					Vector3 position = leftestPiece.transform.position;
					// Only the farthest tree behind the player can move, and only one per frame.
					position.x += pieceWidthMeter * 3f;
					leftestPiece.transform.position = position;
				}
				break;
			}
			case MovingDirection.Left:
			{
				GameObject rightestPiece = GetRightestPiece();
				
				SpriteRenderer spriteRenderer = rightestPiece.GetComponent<SpriteRenderer>();
				if (!spriteRenderer.isVisible)
				{
					Vector3 position = rightestPiece.transform.position;
					position.x -= pieceWidthMeter * 3f;
					rightestPiece.transform.position = position;
				}
				break;
			}
			case MovingDirection.None:
			{
				break;
			}
			}
		}
	}
	
	public void Reset()
	{
		//Reset positions to start positions
		int index = 0;
		foreach(GameObject piece in pieces)
		{
			Vector3 position = piece.transform.position;
			// Indexes startPositionsX in the same order as Start filled it, which requires Start
			// to have run.
			position.x = startPositionsX[index];
			piece.transform.position = position;
			index ++;
		}
		
		tickCount = 0;
	}
	
	private void CalculatePieceLength()
	{
		if (pieces != null && pieces.Length > 0)
		{
			GameObject firstPiece = pieces[0];
			SpriteRenderer spriteRenderer = firstPiece.GetComponent<SpriteRenderer>();
			// The full sprite width minus 0.025 sets the jump step, leaving a small overlap: a
			// width of 2 gives 1.975.
			pieceWidthMeter = (spriteRenderer.bounds.extents.x * 2) - 0.025f;
		}
	}
	
	
	
	private GameObject GetLeftestPiece()
	{
		float leftestX = 1000000f;
		GameObject leftestPiece = null;
		foreach(GameObject piece in pieces)
		{
			float thisPieceX = piece.transform.position.x;
			if (thisPieceX < leftestX)
			{
				leftestX = thisPieceX;
				leftestPiece = piece;
			}
		}
		return leftestPiece;
	}
	
	private GameObject GetRightestPiece()
	{
		float rightestX = -1000000f;
		GameObject rightestPiece = null;
		foreach(GameObject piece in pieces)
		{
			float thisPieceX = piece.transform.position.x;
			if (thisPieceX > rightestX)
			{
				rightestX = thisPieceX;
				rightestPiece = piece;
			}
		}
		return rightestPiece;
	}
}
