using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	private static bool[] DifficultyImages()
	{
		return Scenes.startMenu.difficultyImages.Select(image => image.enabled).ToArray();
	}

	[Fact]
	public void J1_StartMenuPlaysOpensOptionsAndCyclesTheDifficulty()
	{
		App first = new App();
		GameEnginePropertyList settings = App.Get<GameEngineStorage>().plist;
		Assert.Equal(Scenes.startMenu, Scenes.menuManager.CurrentMenu);
		Assert.Equal(new[] { false, true, false }, DifficultyImages());
		Program.Run("click difficulty");
		Assert.Equal(DifficultyLevel.Hard, Global.Instance.selectedDifficulty);
		Assert.Equal(new[] { false, false, true }, DifficultyImages());
		Program.Run("click difficulty");
		Assert.Equal(DifficultyLevel.Easy, Global.Instance.selectedDifficulty);
		Assert.Equal(0, settings.getInt(Defs.keyDifficulty, 1));

		Program.Run("click options");
		Assert.Equal(Scenes.optionsMenu, Scenes.menuManager.CurrentMenu);
		Program.Run("click back");
		Assert.Equal(Scenes.startMenu, Scenes.menuManager.CurrentMenu);
		Program.Run("click play");
		Assert.Equal(Scenes.tutorialMenu, Scenes.menuManager.CurrentMenu);
		Assert.Equal(1, settings.getInt(Defs.keyGamesPlayed, 0));
		first.Dispose();

		using (App second = new App(dataPath: first.dataPath))
		{
			Assert.Equal(DifficultyLevel.Easy, Global.Instance.selectedDifficulty);
			Assert.Equal(new[] { true, false, false }, DifficultyImages());
			App.Get<GameEngineStorage>().plist.setBool(Defs.keyNeedTutorial, false);
			Program.Run("click play");
			Assert.Equal(2, App.Get<GameEngineStorage>().plist.getInt(Defs.keyGamesPlayed, 0));
			Assert.True(Scenes.gameCommunication != null);
			Assert.False(Scenes.player.demoMode);
		}
	}

	[Fact]
	public void J2_TheTutorialsPlayStartsTheGame()
	{
		using (App app = new App())
		{
			Program.Run("click play");
			Assert.True(Scenes.gameCommunication == null);
			Program.Run("click tutorial");
			Program.Run("wait 1");
			Assert.True(Scenes.gameCommunication != null);
			Assert.True(Scenes.player.HasRagdoll());
		}
	}

	[Fact]
	public void J7_MoreGamesShowsThePlatformsEntriesAndOpensTheirLinks()
	{
		using (App app = new App())
		{
			GameEngineMoreGamesMenu menu = Scenes.moreGamesMenu;
			menu.scrollRect.verticalNormalizedPosition = 0f;
			Assert.Contains("Analytics.CustomEvent: Moregames Show", app.LogOf(() => Program.Run("click moregames")));
			Assert.Equal(1f, menu.scrollRect.verticalNormalizedPosition);
			GameEngineMoreGamesEntry[] entries = menu.entriesList.transform.Cast<Transform>().Select(entry => entry.GetComponent<GameEngineMoreGamesEntry>()).ToArray();
			Assert.Equal(new[] { true, true, false }, entries.Select(entry => entry.gameObject.activeSelf));
			Assert.Equal("Rope Hero", entries[1].transform.Cast<Transform>().First(child => child.name == "Text").GetComponent<Text>().text);
			Image button = entries[0].transform.Cast<Transform>().First(child => child.name == "Button").GetComponent<Image>();
			Assert.Equal("GameEngineMoreGamesMenuGetAndroid", button.sprite.name);
			Assert.Equal(2f, button.sprite.size.x);

			Assert.Contains("Application.OpenURL: market://details?id=com.example.ragdollrun", app.LogOf(() => entries[0].OnClick()));
			Assert.True(menu.GetComponent<AudioSource>().isPlaying);
			Program.Run("click back");
			Assert.Equal(Scenes.startMenu, Scenes.menuManager.CurrentMenu);
			Assert.False(menu.gameObject.activeSelf);
		}
		using (App app = new App(scene => Scenes.configuration.isAmazonBuild = true))
		{
			Program.Run("click moregames");
			GameEngineMoreGamesEntry[] entries = Scenes.moreGamesMenu.entriesList.transform.Cast<Transform>().Select(entry => entry.GetComponent<GameEngineMoreGamesEntry>()).ToArray();
			Assert.Equal(new[] { true, false, true }, entries.Select(entry => entry.gameObject.activeSelf));
			Assert.Equal("GameEngineMoreGamesMenuGetAmazon", entries[2].GetComponentsInChildren<Image>()[0].sprite.name);
			Assert.Contains("Application.OpenURL: amzn://apps/android?p=com.example.bouncebros", app.LogOf(() => entries[2].OnClick()));
		}
	}

	[Fact]
	public void J8_MenusOpenAndCloseThroughTheirStatesAndSetTheirLocation()
	{
		using (App app = new App())
		{
			MenuManager manager = Scenes.menuManager;
			StartMenu start = Scenes.startMenu;
			OptionsMenu options = Scenes.optionsMenu;
			Assert.True(start.GetComponent<CanvasGroup>().interactable);

			manager.ShowMenu(options);
			Assert.Equal(start, options.previousMenu);
			Assert.True(options.gameObject.activeSelf);
			Assert.False(options.GetComponent<CanvasGroup>().interactable);
			string log = app.LogOf(() => app.Frames(1));
			Assert.True(options.GetComponent<CanvasGroup>().interactable);
			Assert.Equal("Options", App.Get<GameEngine>().location);
			Assert.Contains("OnLocationChanged: Options", log);
			Assert.Contains("Newsfeed Show", log);
			Assert.False(start.gameObject.activeSelf);
			Assert.False(start.GetComponent<CanvasGroup>().interactable);

			manager.BackMenu();
			app.Frames(1);
			Assert.Equal(start, manager.CurrentMenu);
			Assert.True(start.GetComponent<CanvasGroup>().interactable);
			Assert.False(options.gameObject.activeSelf);
			options.dontShowNewsFeed = true;
			manager.ShowMenu(options);
			Assert.DoesNotContain("Newsfeed Show", app.LogOf(() => app.Frames(1)));

			manager.PushMenu(Scenes.moreGamesMenu);
			app.Frames(1);
			Assert.Equal(Scenes.moreGamesMenu, manager.CurrentMenu);
			Assert.Null(Scenes.moreGamesMenu.previousMenu);
			Assert.True(options.gameObject.activeSelf);
			manager.PopMenu();
			app.Frames(1);
			Assert.Equal(options, manager.CurrentMenu);
			Assert.False(Scenes.moreGamesMenu.gameObject.activeSelf);
		}
	}
}
