/*
 * Drives a rope-swinging ragdoll player. Start builds the ragdoll as a child of this object and
 * kicks it right, unless in demo mode. Each Update reads new touches to throw or release the rope
 * through ropeHandlerScript, then applies a swing push, an overstretch pull, speed caps and the
 * wind sound to the ragdoll's stomach body. Collisions from the ragdoll arrive in RagdollCollided,
 * which on the first fatal hit marks death and records the score. Nearly every method reads
 * ragdollScript, which only CreateRagdoll sets, so CreateRagdoll must run first.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public GameCommunication gameCommunication;

	public RopeHandlerScript ropeHandlerScript;

	public ParticleCreator particleCreator;

	public AudioSource auRope;
	public AudioSource auImpact;
	public AudioSource auVoice;
	public AudioSource auMisc;

	public AudioClip[] clipGrunt;
	public AudioClip clipThrowIn;

	public AudioSource auWind;

	/// <summary>
	/// When true, any collision while alive removes an active rope, whether or not it is fatal.
	/// </summary>
	public bool destroyRopeOnCollision = true; 

	/// <summary>
	/// Set by the first fatal collision and cleared by Reset; while it is set, a tap can release a
	/// rope but cannot throw one.
	/// </summary>
	public bool isDead;

	public bool demoMode;

	/// <summary>
	/// Latched once a roped swing rises above -50 degrees and cleared by each ThrowRope; while it
	/// is set, ApplySwingForce pushes at a tenth of its strength.
	/// </summary>
	private bool reachedTopRightSwingPos;

	/// <summary>
	/// Grows every unpaused frame and drops to zero whenever an impact sound plays, which throttles
	/// both the sounds and the particles after death.
	/// </summary>
	private float timeSinceLastImpactSound;

	/// <summary>
	/// Counts impact sounds since Reset outside demo mode, so repeated bounces fade out.
	/// </summary>
	private int timesFloorHit;

	/// <summary>
	/// Stomach x at the moment the ragdoll is created; GetMetersDone measures from here.
	/// </summary>
	private float firstPositionX;
	
	private Rigidbody2D[] rigidBodies;

	public GameObject prefabRagdoll;

	private GameObject ragdollObject;

	private Ragdoll ragdollScript;

	private float maxFlySpeed;

	void Start () {

		if (!demoMode)
		{
			CreateAndKickRagdoll();
		}

		CalculateMaxFlySpeed();

		if (!demoMode && auWind != null)
		{
			auWind.Play();
		}
	}

	private void CreateAndKickRagdoll()
	{
		CreateRagdoll();
		// Each body gets 1500 times its own random factor, so its push lies between 1200 and 1800
		// to the right.
		Kick(new Vector2(1500f, 0f), 0.8f, 1.2f);	
		auMisc.PlayOneShot(clipThrowIn);
	}

	private void CalculateMaxFlySpeed()
	{
		if (demoMode)
		{
			maxFlySpeed = 8.25f;
		}
		else
		{
			// There is no default case, so any other difficulty leaves maxFlySpeed at its previous
			// value, which is 0 on the first call.
			switch (Global.Instance.selectedDifficulty)
			{
				case DifficultyLevel.Easy:
					maxFlySpeed = 7.75f;
					break;
				case DifficultyLevel.Medium:
					maxFlySpeed = 7.75f;
					break;
				case DifficultyLevel.Hard:
					maxFlySpeed = 7.75f;
					break;
			}
		}
	}

    public void CreateRagdoll()
	{
        CreateRagdoll(transform.position);
    }

	public void CreateRagdoll(Vector3 position)
    {
		// The order matters: ragdollScript must be set before GetPositionX reads the stomach, and
		// the ragdoll must be parented before GetComponentsInChildren so that its bodies are
		// collected.
		ragdollObject = Instantiate(prefabRagdoll) as GameObject;
		ragdollObject.transform.position = position;
        ragdollObject.transform.parent = transform;
		ragdollScript = ragdollObject.GetComponent<Ragdoll>();
		firstPositionX = GetPositionX();
        rigidBodies = GetComponentsInChildren<Rigidbody2D>();
	}

	public void Reset()
	{
		// The rope goes first because DestroyRope re-enables renderers on the ragdoll that is
		// about to be destroyed.
		DestroyRope();
		
		Destroy(ragdollObject);

		if (!demoMode)
		{
			CreateAndKickRagdoll();
		}
		
		isDead = false;
		
		timesFloorHit = 0;

		if (!demoMode && auWind != null)
		{
			// Volume restarts at 0 so that UpdateWind's blending fades the wind back in.
			auWind.volume = 0f;
			auWind.pitch = 1f;
			auWind.Play();
		}
	}

	/// <summary>
	/// Returns true when any touch began this frame outside the top-left corner, that is the top
	/// 15% and left 15%, with y measured from the bottom. On a 1000 by 2000 screen, a touch at
	/// (100, 1800) is skipped and one at (100, 1600) counts.
	/// </summary>
	bool TouchedScreen()
	{
		if (demoMode)
		{
			return false;
		}
		if (GameCommunication.isPaused)
		{
			return false;
		}
		int touches = Input.touchCount;
		for (int i = 0;i < touches;i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				//Ignore touches in the top left corner
				if (touch.position.y > Screen.height * 0.85f)
				{
					if (touch.position.x < Screen.width * 0.15f)
					{
						continue;
					}
				}

				return true;
			}
		}
		
		return false;
	}

	private void Update () 
	{
		if (!demoMode && GameCommunication.isPaused)
		{
			return;
		}

		timeSinceLastImpactSound += Time.deltaTime;

		// A tap releases an active rope; otherwise it throws a new one if the player is alive.
		if (TouchedScreen())
		{
			if (ropeHandlerScript.IsRopeActive())
			{
				DestroyRope();
			}
			else if (!isDead)
			{
				ThrowRope();
			}
		}

		ApplySwingForce();

		AvoidOverstretch();

		CheckSwingOverSpeed();

		if (ropeHandlerScript.IsRopeActive())
		{
			// Together with ApplySwingForce's push window of -105 to -50, this weakens the push
			// once the swing has risen past the top of that window.
			if (ropeHandlerScript.GetRopeAngle() > -50f)
			{
				reachedTopRightSwingPos = true;
			}
		}
		else
		{
			CheckFlyOverSpeed();
		}

		UpdateWind();

	}

	/// <summary>
	/// Each frame blends 40% of the current pitch and volume with 60% of targets taken from the
	/// stomach's x speed. A pitch of 1.0 with a target of 1.5 becomes 1.3.
	/// </summary>
	private void UpdateWind()
	{
		if (!demoMode && auWind != null)
		{
			float playerSpeedX = ragdollScript.rbStomach.velocity.x;
			float formerPitch = auWind.pitch;
			float addedPitch = GameEngineMath.ScaleValueWithSourceClamped(playerSpeedX, 0f, 10f, 1f, 1.5f);

			float formerVolume = auWind.volume;
			float addedVolume = GameEngineMath.ScaleValueInvertedWithSourceClamped(playerSpeedX, 1.5f, 15f, 0.015f, 0.15f);

			auWind.pitch = formerPitch * 0.4f + addedPitch * 0.6f;
			auWind.volume = formerVolume * 0.4f + addedVolume * 0.6f;
		}
	}


	private void CheckSwingOverSpeed()
	{
		if (ropeHandlerScript.IsRopeActive() && IsSwingingUpwards())
		{
			float angle = ropeHandlerScript.GetRopeAngle();

			// Applies only near the top of an upward swing. The limit is the absolute angle scaled
			// from 0..25 into 0..7.25, and every frame above it the stomach loses 10% of its
			// velocity.
			if (angle > -25f)
			{
				float maxSpeed = GameEngineMath.ScaleValueWithSourceClamped(Mathf.Abs(angle), 0f, 25f, 0f, 7.25f);
				
				float absoluteSpeed = GetAbsoluteSpeed();
				if (absoluteSpeed > maxSpeed)
				{
					ragdollScript.rbStomach.velocity = ragdollScript.rbStomach.velocity * 0.9f;
				}
			}
		}
	}

	public bool HasRagdoll()
	{
		return ragdollScript != null;
	}

	private void CheckFlyOverSpeed()
	{
		if (ragdollScript != null)
		{
			Vector2 currentVelocity = ragdollScript.rbStomach.velocity;
			// Only x speed is tested, but the whole velocity, y included, shrinks by 5% per frame
			// while x stays above the limit.
			if (currentVelocity.x > maxFlySpeed)
			{
				ragdollScript.rbStomach.velocity = currentVelocity * 0.95f;
			}
		}
	}

	public void DestroyRope()
	{
		ropeHandlerScript.DestroyRope();
		
		ShowLeftArm(true);
		ActivateArmLimits(true);
	}

	public void Kick(Vector2 force, float randomFactorMin, float randomFactorMax)
	{
		// Each body draws its own random factor, so the parts are pushed unevenly.
		foreach(Rigidbody2D body in rigidBodies)
		{
			Vector2 returnVec = force * Random.Range(randomFactorMin, randomFactorMax);
			body.AddForce(returnVec);
		}
	}

	public void ThrowRope()
	{
		// Speed is capped at 7.5 before the fixed-length joints attach.
		AvoidRopeBouncing();

		float desiredHolderX = ragdollScript.goStomach.transform.position.x + Defs.ropeAttachDistanceX;

		ropeHandlerScript.createRope(desiredHolderX, ragdollScript.goRopeAnchorRight.GetComponent<Rigidbody2D>(), ragdollScript.goRopeAnchorLeft.GetComponent<Rigidbody2D>());

		auRope.Play();

		reachedTopRightSwingPos = false;

		ShowLeftArm(false);
		ActivateArmLimits(false);
	}

	/// <summary>
	/// Vector2.Angle is unsigned, from 0 to 180, so a stomach directly below the holder, delta (0,
	/// -1), gives 90, the same as one directly above.
	/// </summary>
	public float GetAngleFromHolderObject()
	{
		Vector2 ropeHolderPosition = ropeHandlerScript.GetHolderObjectPosition();
		Vector2 playerPosition = ragdollScript.goStomach.transform.position;
		Vector2 deltaPosition = playerPosition - ropeHolderPosition;
		float angle = Vector2.Angle(deltaPosition, Vector2.right);
		return angle;
	}

	private void ActivateArmLimits(bool activate)
	{
	}

	private void ApplySwingForce()
	{
		if (ropeHandlerScript.IsRopeActive())
		{
			float ropeLength = ropeHandlerScript.GetLength();
			
			//figure out max swing speed according to rope length
			float maxSpeed = 50f; 
			// The speed cap is 50 for ropes up to 3 long and rises with length to 60 at 9.
			if (ropeLength > 3f)
			{
				maxSpeed = GameEngineMath.ScaleValueWithSourceClamped(ropeLength, 3f, 9f, 50f, 60f);
			}
			
			float absoluteSpeed = GetAbsoluteSpeed();
			
			// A push happens only while moving right faster than 1, below the cap, and with the
			// rope angle strictly between -105 and -50.
			if (IsSwingingToRight() && absoluteSpeed < maxSpeed) 
			{
				float angleToRope = ropeHandlerScript.GetRopeAngle();
				
				if (angleToRope > -105f && angleToRope < -50f)
				{
					// The push scale falls from 1 to 0.25 as speed goes from half the cap to the
					// cap.
					float addedForceScale = GameEngineMath.ScaleValueInvertedWithSourceClamped(absoluteSpeed, maxSpeed * 0.5f, maxSpeed, 1f, 0.25f);
					
					if (reachedTopRightSwingPos)
					{
						addedForceScale *= 0.1f;
					}
					
					// Longer ropes get a larger base force, from 180 at length 3 to 500 at 9,
					// applied along x only.
					float factor = GameEngineMath.ScaleValueWithSourceClamped(ropeLength, 3f, 9f, 180f, 500f);
					ragdollScript.rbStomach.AddForce(new Vector2(factor * addedForceScale, 0f));
				}
			}
		}
	}

	private void AvoidRopeBouncing()
	{
		// Keeps the direction but rescales the speed to 7.5: a velocity of (9, 12) has magnitude
		// 15, gets factor 0.5 and becomes (4.5, 6).
		float magnitude = ragdollScript.rbStomach.velocity.magnitude;

		if (magnitude > 7.5f)
		{
			float factor = 7.5f / magnitude;

			Vector2 newSpeed = ragdollScript.rbStomach.velocity * factor;

			ragdollScript.rbStomach.velocity = newSpeed;
		}
	}

	public void AvoidOverstretch()
	{
		if (ropeHandlerScript.IsRopeActive())
		{
			float overlength = ropeHandlerScript.GetStretchOverlength();
			if (overlength > 0.025f)
			{
				// Stretch up to 0.025 is tolerated; beyond that, the force scales from overlength
				// 0..0.1 into 0..50000, clamped.
				float neededForce = GameEngineMath.ScaleValueWithSourceClamped(overlength, 0f, 0.1f, 0f, 50000f);
				
				float ropeAngle = ropeHandlerScript.GetRopeAngle();
				
				float ropeAngleRadians = ropeAngle * (Mathf.PI/180);
				Vector2 normalCalculated = new Vector2(Mathf.Cos(ropeAngleRadians), Mathf.Sin(ropeAngleRadians));
				
				// The pull is opposite the unit vector at the rope angle; at -90 degrees that
				// vector is (0, -1), so the stomach is pushed up.
				Vector2 pullForce = normalCalculated * neededForce * -1f;
				
				ragdollScript.rbStomach.AddForce(pullForce);
			}
		}
		
	}

	public float GetPositionX()
	{
		return ragdollScript.goStomach.transform.position.x;
	}

	public float GetPositionY()
	{
		return ragdollScript.goStomach.transform.position.y;
	}

	public MovingDirection GetMovingDirection()
	{
		float xSpeed = ragdollScript.rbStomach.velocity.x;
		// This is an exact zero test, so any tiny drift counts as movement; the scrollers use this
		// result.
		if (xSpeed == 0f)
		{
			return MovingDirection.None;
		}
		else
		{
			return xSpeed < 0f ? MovingDirection.Left : MovingDirection.Right;
		}
	}
	
	public float GetMetersDone()
	{
		// Negative if the stomach ends up left of where it started.
		return GetPositionX() - firstPositionX;
	}
	
	private Vector2 GetSpeed()
	{
		return ragdollScript.rbStomach.velocity;
	}
	
	public bool IsSwingingToRight()
	{
		return GetSpeed().x > 1f;
	}

	public bool IsSwingingToLeft()
	{
		return GetSpeed().x < -1f;
	}

	public bool IsSwingingUpwards()
	{
		return GetSpeed().y > 1f;
	}

	public float GetAbsoluteSpeed()
	{
		return ragdollScript.rbStomach.velocity.magnitude;
	}
	
	private void PlayGrunt()
	{
		if (!demoMode)
		{
			// The int overload of Random.Range excludes its upper bound, so the index stays inside
			// clipGrunt.
			int clipIndex = Random.Range(0, clipGrunt.Length);
			auVoice.PlayOneShot(clipGrunt[clipIndex]);
		}
	}

	private void UnlockAchievements()
	{
		// The tiers are cumulative: a final score of 300 requests the 25, 50, 100 and 250 tiers on
		// every game over.
		if (gameCommunication.finalScore >= 25f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementNewbie);
		}
		if (gameCommunication.finalScore >= 50f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementBeginner);
		}
		if (gameCommunication.finalScore >= 100f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementTalented);
		}
		if (gameCommunication.finalScore >= 250f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementSkilled);
		}
		if (gameCommunication.finalScore >= 500f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementExperienced);
		}
		if (gameCommunication.finalScore >= 1000f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementExpert);
		}
		if (gameCommunication.finalScore >= 2500f)
		{
			GameEngineSingleton<GameEngineGameCenter>.Instance.UnlockAchievement(Defs.achievementProfessional);
		}
	}

	private void SubmitScore()
	{
		switch(Global.Instance.selectedDifficulty)
		{
			case DifficultyLevel.Easy:
				// The float score is truncated, so 123.9 submits 123; any other difficulty submits
				// nothing.
				GameEngineSingleton<GameEngineGameCenter>.Instance.SubmitScore((int)gameCommunication.finalScore, Defs.leaderboardEasy);
				break;
			case DifficultyLevel.Medium:
				GameEngineSingleton<GameEngineGameCenter>.Instance.SubmitScore((int)gameCommunication.finalScore, Defs.leaderboardMedium);
				break;
			case DifficultyLevel.Hard:
				GameEngineSingleton<GameEngineGameCenter>.Instance.SubmitScore((int)gameCommunication.finalScore, Defs.leaderboardHard);
				break;
		}
	}

	private string GetBestScoreKey()
	{
		// Leaderboard ids double as local best-score keys, and "BestScore" is used for any other
		// difficulty.
		switch(Global.Instance.selectedDifficulty)
		{
			case DifficultyLevel.Easy:
				return Defs.leaderboardEasy;
			case DifficultyLevel.Medium:
				return Defs.leaderboardMedium;
			case DifficultyLevel.Hard:
				return Defs.leaderboardHard;
		}
		return "BestScore";
	}

	/// <summary>
	/// Reached through SendMessage from Ragdoll.OnChildCollision. A hit is fatal only when the
	/// other object is not tagged BarTop and the player's own part is not tagged LegPart.
	/// </summary>
	private void RagdollCollided(CollisionInfo info)
	{
		float impactForce = info.collision.relativeVelocity.magnitude;


		bool hitBarTop = info.otherObject.CompareTag("BarTop");
		bool hitFeet = info.selfObject.CompareTag("LegPart");

		bool hitBottomPart = false;
		if (!hitBarTop)
		{
			hitBottomPart = info.otherObject.CompareTag("BarBottom");
		}

		if (!isDead)
		{
			if (!hitBarTop && !hitFeet)
			{
				isDead = true;
				
				GameCommunication.gameOver = true;
				
				PlayGrunt();
				
				if (gameCommunication != null)
				{
					gameCommunication.ShowSummaryWithDelay(1.25f);
					gameCommunication.finalScore = GetMetersDone();

					string bestScoreKey = GetBestScoreKey();
					// The stored best is an int while finalScore is a float, so 42.7 beats a
					// stored 42 and writes 42 again.
					int currentBestScore = GameEngineSingleton<GameEngineStorage>.Instance.plist.getInt(bestScoreKey, 0);
					if (gameCommunication.finalScore > currentBestScore)
					{
						GameEngineSingleton<GameEngineStorage>.Instance.plist.setInt(bestScoreKey, (int)gameCommunication.finalScore);
					}

					UnlockAchievements();

					SubmitScore();

					if (gameCommunication.finalScore > 50f)
					{
						GameEngineSingleton<GameEngineStorage>.Instance.plist.setBool(Defs.keyNeedTutorial, false);
					}
				}
			}
			
			// While alive, every collision spawns 5 particles at the first contact point, fatal or
			// not.
			if (hitBottomPart)
			{
				particleCreator.CreateExplodeAndFallDownEffectExtendedSpeedY(5, info.collision.contacts[0].point);
			}
			else
			{
				particleCreator.CreateExplodeAndFallDownEffect(5, info.collision.contacts[0].point);
			}

			if (ropeHandlerScript.IsRopeActive()  && destroyRopeOnCollision)
			{
				ropeHandlerScript.DestroyRope();
			}
		}
		else if (timeSinceLastImpactSound > 0.75f && impactForce > 7.5f)
		{
			// After death, particles need 0.75 s since the last impact sound and an impact speed
			// over 7.5, and they come in tens.
			if (hitBottomPart)
			{
				particleCreator.CreateExplodeAndFallDownEffectExtendedSpeedY(10, info.collision.contacts[0].point);
			}
			else
			{
				particleCreator.CreateExplodeAndFallDownEffect(10, info.collision.contacts[0].point);
			}
		}
		
		if (timeSinceLastImpactSound > 0.15f)
		{
			float volTimeScale = GameEngineMath.ScaleValueWithSourceClamped(timeSinceLastImpactSound, 0.15f, 1f, 0f, 1f);
			
			// isDead is read after this call may have set it, so the killing hit already plays at
			// the dead volume of 1 rather than 0.35.
			float randomVolume = 1f;
			if (demoMode)
			{
				randomVolume = 0.2f;
			}
			else if (!isDead)
			{
				randomVolume = 0.35f;
			}
			
			
			if (impactForce < 6f)
			{
				float volForceScale = GameEngineMath.ScaleValueWithSourceClamped(impactForce, 0.5f, 6f, 0f, 1f);
				randomVolume *= volForceScale;
			}
			
			
			randomVolume *= volTimeScale;
			
			
			auImpact.pitch = Random.Range(0.95f, 1.05f);
			
			if (!demoMode)
			{
				// The count is incremented first, so the first sound uses 1; by the fourth sound
				// the factor has fallen to 0.05.
				timesFloorHit++;
				float factor = GameEngineMath.ScaleValueInvertedWithSourceClamped(timesFloorHit, 1f, 4f, 1f, 0.05f);
				
				randomVolume *= factor;
			}
			
			auImpact.volume = randomVolume;
			
			auImpact.Play();
			
			timeSinceLastImpactSound = 0f;
		}
		
	}


	private void ShowLeftArm(bool show)
	{
		// Only the renderers change; the left arm's bodies stay in the simulation.
		ragdollScript.srUpperArmLeft.enabled = show;
		ragdollScript.srLowerArmLeft.enabled = show;
		ragdollScript.srHandLeft.enabled = show; 
	}
}
