/*
 * Shows the whole meters traveled in the attached UI text and only ever raises that value, while
 * the player is alive.
 */
using UnityEngine;

public class ScoreCounter : MonoBehaviour {
	
	private UnityEngine.UI.Text scoreLabel;
	
	private PlayerScript player;

	private GameCommunication gameCommunication;

	/// <summary>
	/// Static, so every instance shares one value.
	/// </summary>
	public static int score;

	// Use this for initialization
	private void Awake () 
	{	
		gameCommunication = GameObject.Find("GameCommunication").GetComponent<GameCommunication>();
		scoreLabel = gameObject.GetComponent<UnityEngine.UI.Text>();
		Reset();
		GameObject playerObject = UnityEngine.GameObject.Find("Player");
		player = playerObject.GetComponent<PlayerScript>();
	}
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!player.isDead)
		{
			int metersDone = (int)player.GetMetersDone();
			// The value is truncated to an int, and the label changes only when it beats the
			// stored score.
			if (metersDone > score)
			{
				score = metersDone;

				scoreLabel.text = "" + score;
			}
		}
	}

	public void Reset()
	{
		score = 0;
		scoreLabel.text = "0";
	}
}
