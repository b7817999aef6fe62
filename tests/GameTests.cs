using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	// the app started, and a run started from its menus as the player would
	private static App StartRun()
	{
		App app = new App();
		Program.Run("click play");
		Program.Run("click tutorial");
		Program.Run("wait 1");
		return app;
	}

	private static Ragdoll RagdollOf(PlayerScript player)
	{
		return player.GetComponentsInChildren<Ragdoll>()[0];
	}

	private static void Hit(GameObject part, GameObject other)
	{
		Collision2D collision = new Collision2D();
		collision.gameObject = other;
		collision.relativeVelocity = new Vector2(0f, -9f);
		collision.contacts = new ContactPoint2D[] { new ContactPoint2D() };
		part.SendMessage("OnCollisionEnter2D", collision);
	}

	private static Rigidbody2D[] Particles()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Where(body => body.name == "Particle").ToArray();
	}

	// the vertical speeds of the particles that the hit makes
	private static float[] HitParticleSpeedsY(GameObject part, GameObject other)
	{
		Rigidbody2D[] before = Particles();
		Hit(part, other);
		return Particles().Except(before).Select(body => body.velocity.y).ToArray();
	}

	[Fact]
	public void J3_ARunKicksTheRagdollInAndTouchesThrowAndReleaseTheRope()
	{
		using (App app = StartRun())
		{
			PlayerScript player = Scenes.player;
			Ragdoll ragdoll = RagdollOf(player);
			RopeHandlerScript rope = player.ropeHandlerScript;
			Assert.Contains("AudioSource.PlayOneShot: throw in", app.Log);
			Assert.True(ragdoll.rbStomach.velocity.x > 3f);
			Assert.True(player.auWind.isPlaying);
			app.Frames(20);
			Assert.True(player.auWind.pitch > 1.1f);

			Program.Run("touch 10 630");
			GameCommunication.isPaused = true;
			Program.Run("touch");
			GameCommunication.isPaused = false;
			Assert.False(rope.IsRopeActive());
			float stomachX = ragdoll.goStomach.transform.position.x;
			Program.Run("touch");
			Assert.True(rope.IsRopeActive());
			Assert.Equal(5f, rope.holderObject.transform.position.y);
			Assert.InRange(rope.holderObject.transform.position.x - stomachX, Defs.ropeAttachDistanceX, Defs.ropeAttachDistanceX + 0.3f);
			Assert.Equal(new[] { ragdoll.rbRopeAnchorRight, ragdoll.rbRopeAnchorLeft }, rope.holderObject.GetComponents<DistanceJoint2D>().Select(joint => joint.connectedBody));
			Assert.False(ragdoll.srHandLeft.enabled);

			app.Frames(60);
			Assert.Equal(ScoreCounter.score.ToString(), Scenes.scoreLabel.text);
			Assert.InRange(ScoreCounter.score, System.Math.Max(1, (int)player.GetMetersDone()), 100);
			Program.Run("touch");
			Assert.False(rope.IsRopeActive());
			Assert.Empty(rope.holderObject.GetComponents<DistanceJoint2D>());
			Assert.True(ragdoll.srHandLeft.enabled);

			// the rope follows the joint: one hand only, or another holder
			rope.createRope(stomachX, null, ragdoll.rbRopeAnchorLeft);
			Assert.Equal(rope.holderObject.GetComponent<DistanceJoint2D>().distance, rope.GetLength(), 3);
			GameObject holder = new GameObject("Holder");
			holder.AddComponent<Rigidbody2D>();
			rope.createRope(holder, ragdoll.rbStomach);
			Assert.Equal(ragdoll.rbStomach, holder.GetComponent<DistanceJoint2D>().connectedBody);
			Assert.Equal(holder.GetComponent<DistanceJoint2D>().distance, rope.GetLength(), 3);
		}
	}

	[Fact]
	public void J4_AFallEndsTheRunStoresTheBestAndShowsTheSummary()
	{
		using (App app = StartRun())
		{
			PlayerScript player = Scenes.player;
			app.Until(() => player.isDead, 600);
			Assert.True(GameCommunication.gameOver);
			Assert.Contains("AudioSource.PlayOneShot: grunt", app.Log);
			int score = (int)Scenes.gameCommunication.finalScore;
			Assert.Equal(score, ScoreCounter.score);
			Assert.Equal(score, App.Get<GameEngineStorage>().plist.getInt(Defs.leaderboardMedium, 0));
			Assert.Contains("PlayGamesPlatform.ReportScore: " + score + " to leaderboard_medium", app.Log);
			Assert.DoesNotContain("achievement_newbie", app.Log);
			Assert.True(App.Get<GameEngineStorage>().plist.getBool(Defs.keyNeedTutorial, true));
			Assert.NotEmpty(Particles());

			app.Frames(70);
			Assert.NotEqual(Scenes.summary, Scenes.menuManager.CurrentMenu);
			app.Frames(6);
			Assert.Equal(Scenes.summary, Scenes.menuManager.CurrentMenu);
			Assert.Equal(score.ToString(), Scenes.summary.labelScoreVal.text);
			Assert.Equal(score.ToString(), Scenes.summary.labelBestVal.text);
		}
	}

	[Fact]
	public void OnlyAPartOtherThanTheFeetHittingTheBottomEndsARun()
	{
		using (App app = StartRun())
		{
			PlayerScript player = Scenes.player;
			Ragdoll ragdoll = RagdollOf(player);
			GameObject top = Scenes.borderTop.pieces[0];
			GameObject bottom = Scenes.borderBottom.pieces[1];
			Program.Run("touch");
			float[] speeds = HitParticleSpeedsY(ragdoll.goHead, top);
			Assert.False(player.isDead);
			Assert.False(player.ropeHandlerScript.IsRopeActive());
			Assert.Equal(5, speeds.Length);
			Assert.All(speeds, speed => Assert.InRange(speed, 2f, 5f));
			Assert.All(HitParticleSpeedsY(ragdoll.goFootLeft, bottom), speed => Assert.InRange(speed, 5f, 9f));
			Assert.False(player.isDead);

			// a run past 50 m, ended before the score label catches up: the best stored is the run's score
			ragdoll.transform.position = ragdoll.transform.position + new Vector3(80f, 0f, 0f);
			Assert.Equal(5, HitParticleSpeedsY(ragdoll.goChest, bottom).Length);
			Assert.True(player.isDead);
			Assert.True(ScoreCounter.score < 50);
			Assert.Equal((int)Scenes.gameCommunication.finalScore, App.Get<GameEngineStorage>().plist.getInt(Defs.leaderboardMedium, 0));
			Assert.Contains("ReportProgress: achievement_beginner", app.Log);
			Assert.DoesNotContain("achievement_talented", app.Log);
			Assert.False(App.Get<GameEngineStorage>().plist.getBool(Defs.keyNeedTutorial, true));

			// later impacts only make particles, and not at once
			Assert.Empty(HitParticleSpeedsY(ragdoll.goHead, bottom));
			app.Frames(50);
			Assert.Equal(10, HitParticleSpeedsY(ragdoll.goHead, bottom).Length);
			Assert.Single(app.Log.Split('\n').Where(line => line.Contains("ReportScore")));
		}
	}

	[Fact]
	public void J5_TheDemoSwingerComesInThrowsLetsGoAndStartsOver()
	{
		using (App app = new App())
		{
			PlayerScript player = Scenes.player;
			Ragdoll first = RagdollOf(player);
			Assert.True(player.demoMode);
			Assert.True(player.GetPositionX() < -10f);
			app.Until(() => player.ropeHandlerScript.IsRopeActive());
			Assert.InRange(player.GetPositionY(), -1.6f, 2.2f);
			app.Until(() => !player.ropeHandlerScript.IsRopeActive());
			Assert.InRange(player.GetAngleFromHolderObject(), 0f, 61f);
			app.Until(() => player.HasRagdoll() && RagdollOf(player) != first);
			Assert.True(player.GetPositionX() < -10f);
			Assert.False(player.ropeHandlerScript.IsRopeActive());
		}
	}

	[Fact]
	public void J6_ScrollingRecyclesThePiecesLeftBehindAndResetPutsThemBack()
	{
		using (App app = StartRun())
		{
			Ragdoll ragdoll = RagdollOf(Scenes.player);
			ragdoll.transform.position = ragdoll.transform.position + new Vector3(10f, 0f, 0f);
			app.Frames(6);
			foreach (GameObject[] pieces in new[] { Scenes.borderTop.pieces, Scenes.borderBottom.pieces, Scenes.bushes.pieces })
			{
				Assert.Equal(-12f + 3 * (12f - 0.025f), pieces[0].transform.position.x, 3);
				Assert.Equal(0f, pieces[1].transform.position.x);
			}
			Scenes.borderTop.Reset();
			Scenes.bushes.Reset();
			Assert.Equal(-12f, Scenes.borderTop.pieces[0].transform.position.x);
			Assert.Equal(-12f, Scenes.bushes.pieces[0].transform.position.x);

			GameObject[] trees = Scenes.trees.pieces;
			Assert.Equal(Camera.main.transform.position.x * 0.85f, Scenes.trees.transform.position.x, 3);
			ragdoll.transform.position = ragdoll.transform.position + new Vector3(100f, 0f, 0f);
			app.Frames(2);
			float rightmost = trees.Max(tree => tree.transform.position.x);
			Assert.Equal(rightmost, trees[0].transform.position.x);
			Assert.InRange(trees[0].transform.localScale.x, 1f, 1.1f);
			float angle = trees[0].transform.rotation.eulerAngles.z;
			Assert.True(angle <= 15f || angle >= 345f);
			Assert.InRange(rightmost - trees.Where(tree => tree != trees[0]).Max(tree => tree.transform.position.x), 3f * 0.95f - 0.1f, 3f * 1.3f);
			Scenes.trees.Reset();
			Assert.Equal(Vector3.zero.x, Scenes.trees.transform.position.x);
			Assert.Equal(-5f, trees[0].transform.position.x);
		}
	}
}
