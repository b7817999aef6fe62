using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start. It plays the part of Unity, the game's host: it loads the scenes, runs the frames
// (60 a second), detects when a ragdoll part reaches a border and tells it, and takes the player's
// input from standard input, a command a line:
//   wait N          N frames
//   touch [X Y]     a touch at that screen position (by default the middle), then a frame
//   click BUTTON    the button on the screen (play, options, difficulty, back, tutorial, moregames,
//                   retry, or a shown more-games entry's by the game's name), then a frame
//   quit
// The run is the same each time (one random seed). It prints what the screen shows when it
// changes (the menu, the difficulty, the score, the summary), among the engine's log.
public static class Program
{
	private const float partRadius = 0.1f;

	private static readonly HashSet<RagdollPart> touching = new HashSet<RagdollPart>();
	private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main()
	{
		UnityEngine.Random.InitState(1);
		Host.sceneBuilder = Scenes.Build;
		Host.LoadScene("Menu");
		Frames(1);
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
		Host.Quit();
	}

	// runs one command; false when it is quit
	public static bool Run(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? string.Empty : words[0])
		{
		case "":
			break;
		case "quit":
			return false;
		case "wait":
			int count;
			if (words.Length < 2 || !int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
			{
				goto default;
			}
			Frames(count);
			break;
		case "touch":
			float x = Screen.width / 2f, y = Screen.height / 2f;
			if (words.Length == 3 && !(float.TryParse(words[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y)))
			{
				goto default;
			}
			Host.Touch(new Vector2(x, y));
			Frames(1);
			break;
		case "click":
			Click(string.Join(" ", words.Skip(1)));
			Frames(1);
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
		return true;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame();
			Collide();
			ShowScreen();
		}
	}

	// the buttons of each menu, wired as in the scenes
	private static void Click(string button)
	{
		GameEngineMoreGamesEntry entry = Showing(Scenes.moreGamesMenu) ? Scenes.moreGamesMenu.entriesList.GetComponentsInChildren<GameEngineMoreGamesEntry>().FirstOrDefault(shownEntry => shownEntry.description == button) : null;
		if (button == "play" && Showing(Scenes.startMenu))
		{
			Scenes.startMenu.PlayClicked();
		}
		else if (button == "options" && Showing(Scenes.startMenu))
		{
			Scenes.startMenu.OptionsClicked();
		}
		else if (button == "difficulty" && Showing(Scenes.startMenu))
		{
			Scenes.startMenu.DifficultyClicked();
		}
		else if (button == "moregames" && Showing(Scenes.startMenu))
		{
			Scenes.menuManager.PushMenu(Scenes.moreGamesMenu);
		}
		else if (button == "back" && Showing(Scenes.moreGamesMenu))
		{
			Scenes.moreGamesMenu.OnCloseClicked();
		}
		else if (button == "back" && (Showing(Scenes.optionsMenu) || Showing(Scenes.tutorialMenu)))
		{
			Scenes.menuManager.BackMenu();
		}
		else if (button == "tutorial" && Showing(Scenes.tutorialMenu))
		{
			Scenes.tutorialMenu.PlayClicked();
		}
		else if (button == "retry" && Showing(Scenes.summary))
		{
			Scenes.menuManager.StartGame(Scenes.summary);
		}
		else if (entry != null)
		{
			entry.OnClick();
		}
		else
		{
			Console.WriteLine("[screen] there is no " + button + " button");
		}
	}

	private static bool Showing(GameEngineMenu menu)
	{
		return menu != null && Scenes.menuManager != null && Scenes.menuManager.CurrentMenu == menu;
	}

	// a ragdoll part that reaches a border stops there and, as it hits, is told of the collision
	private static void Collide()
	{
		SpriteRenderer[] borders = UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)).Cast<SpriteRenderer>().Where(piece => piece.CompareTag("BarTop") || piece.CompareTag("BarBottom")).ToArray();
		foreach (RagdollPart part in UnityEngine.Object.FindObjectsOfType(typeof(RagdollPart)))
		{
			Vector2 position = part.transform.position;
			SpriteRenderer border = borders.FirstOrDefault(piece => Math.Abs(position.x - piece.bounds.center.x) <= piece.bounds.extents.x + partRadius && Math.Abs(position.y - piece.bounds.center.y) <= piece.bounds.extents.y + partRadius);
			if (border == null)
			{
				touching.Remove(part);
				continue;
			}
			float side = border.bounds.center.y < position.y ? 1f : -1f;
			float surface = border.bounds.center.y + side * border.bounds.extents.y;
			Rigidbody2D body = part.GetComponent<Rigidbody2D>();
			Vector2 velocity = body.velocity;
			part.transform.position = new Vector2(position.x, surface + side * partRadius);
			body.velocity = new Vector2(velocity.x, 0f);
			if (touching.Add(part))
			{
				Collision2D collision = new Collision2D();
				collision.gameObject = border.gameObject;
				collision.relativeVelocity = velocity;
				ContactPoint2D contact = new ContactPoint2D();
				contact.point = new Vector2(position.x, surface);
				collision.contacts = new ContactPoint2D[] { contact };
				part.gameObject.SendMessage("OnCollisionEnter2D", collision);
			}
		}
	}

	private static void ShowScreen()
	{
		GameEngineMenu menu = Scenes.menuManager == null ? null : Scenes.menuManager.CurrentMenu;
		Show("menu", menu == null ? "none" : menu.name);
		Show("difficulty", Showing(Scenes.startMenu) ? Scenes.startMenu.difficultyImages.First(image => image.enabled).name : null);
		Show("score", Scenes.scoreLabel == null ? null : Scenes.scoreLabel.text);
		Show("summary", Showing(Scenes.summary) ? "score " + Scenes.summary.labelScoreVal.text + ", best " + Scenes.summary.labelBestVal.text : null);
	}

	private static void Show(string what, string value)
	{
		string last;
		shown.TryGetValue(what, out last);
		if (value != last)
		{
			shown[what] = value;
			if (value != null)
			{
				Console.WriteLine("[screen] " + what + ": " + value);
			}
		}
	}
}
