using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The game's two scenes, "Menu" and "Game", built in code as Unity would load them from the scene
// files, with the objects' settings and references as the scenes hold them. The objects that the
// host and its tests look at are kept here.
public static class Scenes
{
	// each part of the ragdoll prefab: its name, where it is, and the part it is joined to
	private static readonly string[] ragdollParts = {
		"Stomach 0 0", "Chest 0 0.35 Stomach", "Head 0 0.75 Chest", "Pelvis 0 -0.3 Stomach",
		"UpperArmRight 0.15 0.6 Chest", "LowerArmRight 0.2 0.9 UpperArmRight", "HandRight 0.2 1.15 LowerArmRight", "RopeAnchorRight 0.2 1.25 HandRight",
		"UpperArmLeft -0.15 0.6 Chest", "LowerArmLeft -0.2 0.9 UpperArmLeft", "HandLeft -0.2 1.15 LowerArmLeft", "RopeAnchorLeft -0.2 1.25 HandLeft",
		"ThighRight 0.1 -0.65 Pelvis", "CalfRight 0.1 -1 ThighRight", "FootRight 0.15 -1.3 CalfRight",
		"ThighLeft -0.1 -0.65 Pelvis", "CalfLeft -0.1 -1 ThighLeft", "FootLeft -0.05 -1.3 CalfLeft"
	};

	public static GameConfiguration configuration;
	public static MenuManager menuManager;
	public static StartMenu startMenu;
	public static OptionsMenu optionsMenu;
	public static MenuTutorial tutorialMenu;
	public static GameEngineMoreGamesMenu moreGamesMenu;
	public static PlayerScript player;
	public static GameCommunication gameCommunication;
	public static Summary summary;
	public static Text scoreLabel;
	public static ScrollBorder borderTop;
	public static ScrollBorder borderBottom;
	public static ScrollTrees bushes;
	public static Trees trees;

	public static void Build(string name)
	{
		switch (name)
		{
		case "Menu":
			BuildMenu();
			break;
		case "Game":
			BuildGame();
			break;
		default:
			Debug.LogError("Scenes: there is no scene named " + name);
			break;
		}
	}

	private static void BuildMenu()
	{
		configuration = new GameObject("GameConfiguration").AddComponent<GameConfiguration>();
		configuration.appName = "Ragdoll Swing";
		configuration.appConfigVersion = "1";
		configuration.appConfigBucket = "ragdoll-swing";
		configuration.unityID = "ragdoll-swing-unity-project";
		configuration.gameVersion.android = "1.0";
		configuration.bundleIdentifier.android = "com.example.ragdollswing";
		configuration.googleAnalyticsTrackingID.android = "UA-00000000-1";
		configuration.revmobID.android = "ragdoll-swing-revmob-app";

		GameEngineAudio audio = new GameObject("GameEngineAudio").AddComponent<GameEngineAudio>();
		audio.audioSourceBackground = audio.gameObject.AddComponent<AudioSource>();
		audio.audioSourceUI = audio.gameObject.AddComponent<AudioSource>();
		audio.clickSound = new AudioClip("click");

		GameEngineInAppPurchase purchases = new GameObject("GameEngineInAppPurchase").AddComponent<GameEngineInAppPurchase>();
		purchases.productIdentifiersAndroid = new string[] { "com.example.ragdollswing.removeads", "com.example.ragdollswing.coins" };
		purchases.isConsumable = new bool[] { false, true };
		purchases.disableAdsIdentifiers = new string[] { "com.example.ragdollswing.removeads" };

		new GameObject("GameEngineDebugSupport").AddComponent<GameEngineDebugSupport>().debugAnalytics = true;

		GameEngineAnalytics analytics = new GameObject("GameEngineAnalytics").AddComponent<GameEngineAnalytics>();
		analytics.googleAnalyticsPrefab = Host.Prefab(() => new GameObject("GoogleAnalytics")).AddComponent<GoogleAnalyticsV4>();

		BuildCamera();
		GameObject canvas = new GameObject("Canvas");
		startMenu = Menu<StartMenu>("StartMenu", null, canvas);
		startMenu.clipClick = new AudioClip("click");
		startMenu.difficultyImages = new Image[] { Child(startMenu.gameObject, "Easy").AddComponent<Image>(), Child(startMenu.gameObject, "Medium").AddComponent<Image>(), Child(startMenu.gameObject, "Hard").AddComponent<Image>() };
		optionsMenu = Menu<OptionsMenu>("OptionsMenu", "Options", canvas);
		tutorialMenu = Menu<MenuTutorial>("TutorialMenu", "Tutorial", canvas);
		startMenu.optionsMenu = optionsMenu;
		startMenu.tutorialMenu = tutorialMenu;

		moreGamesMenu = Menu<GameEngineMoreGamesMenu>("MoreGamesMenu", "MoreGames", canvas);
		moreGamesMenu.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click");
		moreGamesMenu.scrollRect = Child(moreGamesMenu.gameObject, "Scroll").AddComponent<ScrollRect>();
		moreGamesMenu.entriesList = Child(moreGamesMenu.scrollRect.gameObject, "Entries");
		MoreGamesEntry("Ragdoll Run", "market://details?id=com.example.ragdollrun", "amzn://apps/android?p=com.example.ragdollrun");
		MoreGamesEntry("Rope Hero", "market://details?id=com.example.ropehero", null);
		MoreGamesEntry("Bounce Bros", null, "amzn://apps/android?p=com.example.bouncebros");

		menuManager = BuildMenuManager();
		menuManager.intialMenu = startMenu;

		GameObject ropeCeiling = new GameObject("RopeCeiling");
		ropeCeiling.transform.position = new Vector2(0f, 5f);
		player = BuildPlayer(Vector2.zero, true, ropeCeiling);
		new GameObject("Swinger").AddComponent<Swinger>().player = player;
	}

	private static void BuildGame()
	{
		CameraScript cameraScript = BuildCamera().gameObject.AddComponent<CameraScript>();
		gameCommunication = new GameObject("GameCommunication").AddComponent<GameCommunication>();

		borderTop = new GameObject("BorderTop").AddComponent<ScrollBorder>();
		borderTop.pieces = Pieces(borderTop.gameObject, "BarTop", 5f, new Vector2(12f, 1f), 12f, 3);
		borderBottom = new GameObject("BorderBottom").AddComponent<ScrollBorder>();
		borderBottom.pieces = Pieces(borderBottom.gameObject, "BarBottom", -5f, new Vector2(12f, 1f), 12f, 3);
		bushes = new GameObject("Bushes").AddComponent<ScrollTrees>();
		bushes.pieces = Pieces(bushes.gameObject, "Untagged", -3.9f, new Vector2(12f, 1.2f), 12f, 3);
		trees = new GameObject("Trees").AddComponent<Trees>();
		trees.pieces = Pieces(trees.gameObject, "Untagged", -2.5f, new Vector2(3f, 4f), 5f, 6);
		trees.camera = cameraScript;

		ParticleCreator particles = new GameObject("Particles").AddComponent<ParticleCreator>();
		particles.prefabParticle = Host.Prefab(BuildParticle);

		player = BuildPlayer(new Vector2(-6f, 1f), false, borderTop.pieces[0]);
		player.gameCommunication = gameCommunication;
		player.particleCreator = particles;
		cameraScript.player = player;
		borderTop.player = borderBottom.player = bushes.player = trees.player = player;

		GameObject canvas = new GameObject("Canvas");
		scoreLabel = Child(canvas, "Score").AddComponent<Text>();
		scoreLabel.gameObject.AddComponent<ScoreCounter>();
		menuManager = BuildMenuManager();
		summary = Menu<Summary>("Summary", "Summary", canvas);
		summary.labelScoreVal = Child(summary.gameObject, "ScoreVal").AddComponent<Text>();
		summary.labelBestVal = Child(summary.gameObject, "BestVal").AddComponent<Text>();
		gameCommunication.menuManager = menuManager;
		gameCommunication.summary = summary;
	}

	private static Camera BuildCamera()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0f, 0f, -10f);
		cameraObject.AddComponent<AudioListener>();
		cameraObject.AddComponent<GameEngineAudioSetAudioListener>();
		return cameraObject.AddComponent<Camera>();
	}

	private static MenuManager BuildMenuManager()
	{
		GameObject managerObject = new GameObject("MenuManager");
		managerObject.AddComponent<AudioSource>();
		return managerObject.AddComponent<MenuManager>();
	}

	// a menu: its animator's controller opens and closes it
	private static T Menu<T>(string name, string location, GameObject canvas) where T : GameEngineMenu
	{
		GameObject menuObject = Child(canvas, name);
		menuObject.AddComponent<RectTransform>();
		menuObject.AddComponent<CanvasGroup>();
		RuntimeAnimatorController controller = new RuntimeAnimatorController();
		controller.parameter = "IsOpen";
		controller.stateWhenTrue = "Open";
		controller.stateWhenFalse = "Closed";
		controller.clipStartEvent = "MenuAnimationBegin";
		controller.clipEndEvent = "MenuAnimationEnd";
		menuObject.AddComponent<Animator>().runtimeAnimatorController = controller;
		T menu = menuObject.AddComponent<T>();
		menu.location = location;
		return menu;
	}

	private static void MoreGamesEntry(string description, string linkAndroid, string linkAmazon)
	{
		GameEngineMoreGamesEntry entry = Child(moreGamesMenu.entriesList, description).AddComponent<GameEngineMoreGamesEntry>();
		entry.description = description;
		entry.linkAndroid = linkAndroid;
		entry.linkAmazon = linkAmazon;
		Child(entry.gameObject, "Text").AddComponent<Text>();
		Child(entry.gameObject, "Button").AddComponent<Image>();
	}

	// a row of pieces side by side, each with a sprite of that size
	private static GameObject[] Pieces(GameObject row, string tag, float y, Vector2 size, float spacing, int count)
	{
		GameObject[] pieces = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			pieces[i] = Child(row, row.name + i);
			pieces[i].tag = tag;
			pieces[i].transform.position = new Vector2((i - 1) * spacing, y);
			pieces[i].AddComponent<SpriteRenderer>().sprite = new Sprite(row.name, size);
		}
		return pieces;
	}

	private static PlayerScript BuildPlayer(Vector2 position, bool demoMode, GameObject yMaster)
	{
		RopeHandlerScript ropeHandler = new GameObject("RopeHandler").AddComponent<RopeHandlerScript>();
		ropeHandler.holderObject = new GameObject("RopeHolder");
		ropeHandler.holderObject.AddComponent<Rigidbody2D>().isKinematic = true;
		ropeHandler.yMasterObject = yMaster;
		ropeHandler.verletRopeScript = new GameObject("VerletRope").AddComponent<GameEngineVerletRope>();

		GameObject playerObject = new GameObject("Player");
		playerObject.transform.position = position;
		PlayerScript playerScript = playerObject.AddComponent<PlayerScript>();
		playerScript.demoMode = demoMode;
		playerScript.ropeHandlerScript = ropeHandler;
		playerScript.prefabRagdoll = Host.Prefab(BuildRagdoll);
		playerScript.auRope = Sound(playerObject, "rope");
		playerScript.auImpact = Sound(playerObject, "impact");
		playerScript.auVoice = Sound(playerObject, null);
		playerScript.auMisc = Sound(playerObject, null);
		playerScript.auWind = Sound(playerObject, "wind");
		playerScript.clipGrunt = new AudioClip[] { new AudioClip("grunt 1"), new AudioClip("grunt 2") };
		playerScript.clipThrowIn = new AudioClip("throw in");
		return playerScript;
	}

	private static GameObject BuildRagdoll()
	{
		GameObject root = new GameObject("Ragdoll");
		Ragdoll ragdoll = root.AddComponent<Ragdoll>();
		Dictionary<string, Rigidbody2D> bodies = new Dictionary<string, Rigidbody2D>();
		foreach (string line in ragdollParts)
		{
			string[] words = line.Split(' ');
			GameObject part = Child(root, words[0]);
			part.transform.position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			if (words[0].StartsWith("Thigh") || words[0].StartsWith("Calf") || words[0].StartsWith("Foot"))
			{
				part.tag = "LegPart";
			}
			Rigidbody2D body = part.AddComponent<Rigidbody2D>();
			body.mass = 4f;
			SpriteRenderer spriteRenderer = part.AddComponent<SpriteRenderer>();
			spriteRenderer.sprite = new Sprite(words[0], new Vector2(0.2f, 0.3f));
			part.AddComponent<RagdollPart>();
			if (words.Length > 3)
			{
				DistanceJoint2D joint = bodies[words[3]].gameObject.AddComponent<DistanceJoint2D>();
				joint.connectedBody = body;
				joint.distance = Vector2.Distance(bodies[words[3]].transform.position, part.transform.position);
			}
			bodies[words[0]] = body;
			SetField(ragdoll, "go" + words[0], part);
			SetField(ragdoll, "rb" + words[0], body);
			SetField(ragdoll, "sr" + words[0], spriteRenderer);
		}
		return root;
	}

	private static GameObject BuildParticle()
	{
		GameObject particle = new GameObject("Particle");
		particle.AddComponent<Rigidbody2D>();
		particle.AddComponent<SpriteRenderer>().sprite = new Sprite("Particle", new Vector2(0.1f, 0.1f));
		return particle;
	}

	private static AudioSource Sound(GameObject soundObject, string clip)
	{
		AudioSource source = soundObject.AddComponent<AudioSource>();
		source.clip = clip == null ? null : new AudioClip(clip);
		return source;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// a reference that the prefab holds, by the field's name
	private static void SetField(object target, string name, object value)
	{
		FieldInfo field = target.GetType().GetField(name);
		if (field != null)
		{
			field.SetValue(target, value);
		}
	}
}
