using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	[Fact]
	public void J9_StartUpInitializesEveryServiceAndRaisesItsEvents()
	{
		using (App app = new App())
		{
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GameEngine)));
			foreach (Type service in new[] { typeof(GameEngineAnalytics), typeof(GameEngineAnalyticsUnity), typeof(GameEngineAppConfig), typeof(GameEngineStorage), typeof(GameEngineQuality), typeof(GameEngineInAppPurchase), typeof(GameEngineAds), typeof(GameEngineGameCenter), typeof(GameEngineNewsfeed) })
			{
				Assert.NotNull(UnityEngine.Object.FindObjectOfType(service));
			}
			Assert.Contains("CrashReporting.Init: ragdoll-swing-unity-project 1.0", app.Log);

			GameEngine.locationChangedEvent -= App.Get<GameEngineAds>().OnLocationChanged;
			App.Get<GameEngine>().location = "Menu";
			Assert.Equal("Menu", App.Get<GameEngine>().location);
			string location = null;
			GameEngine.locationChangedEvent += value => location = value;
			App.Get<GameEngine>().location = "Shop";
			Assert.Equal("Shop", location);

			int changes = 0;
			GameEngine.screenPropertiesChanged += () => changes++;
			app.Frames(12);
			Assert.Equal(0, changes);
			Screen.width = 2048;
			app.Frames(12);
			Assert.Equal(1, changes);
		}
	}

	[Fact]
	public void StartUpWithoutUnityIdLogsThatCrashReportingIsOff()
	{
		using (App app = new App(scene => Scenes.configuration.unityID = string.Empty))
		{
			Assert.Contains("Crash logging not supported because no Unity ID was set", app.Log);
			Assert.DoesNotContain("CrashReporting.Init", app.Log);
		}
	}

	[Fact]
	public void J10_AppConfigIsDownloadedParsedAndTold()
	{
		using (App app = new App())
		{
			GameEngineAppConfig appConfig = App.Get<GameEngineAppConfig>();
			Assert.True(appConfig.hasDownloaded);
			Assert.StartsWith("https://ragdoll-swing.s3.amazonaws.com/appconfig_v1.android.plist?nocache=", appConfig.appConfigFile);
			Assert.Equal("Summary", appConfig.appConfig.getString("Ads/ShowLocations", null));
			bool told = false;
			GameEngineAppConfig.appConfigDownloadedEvent += () => told = true;
			Assert.True(told);

			// on resume: not again within the hour, again after it
			Assert.Contains("don't downloaded appconfig, too early", app.LogOf(() => Host.Pause(false)));
			App.Get<GameEngineStorage>().plist.setDate("AppConfigLastDownloadDate", DateTime.Now.AddHours(-2));
			Assert.Contains("downloading appconfig", app.LogOf(() => Host.Pause(false)));
		}
	}

	[Fact]
	public void AppConfigForAmazonIsAnotherFileAndAMissingOneIsALoggedFailure()
	{
		using (App app = new App(scene => Scenes.configuration.isAmazonBuild = true))
		{
			Assert.Contains("appconfig_v1.amazon.plist?nocache=", App.Get<GameEngineAppConfig>().appConfigFile);
			Assert.Contains("GameEngineAppConfig: Failed to download appconfig", app.Log);
			Assert.False(App.Get<GameEngineAppConfig>().hasDownloaded);
		}
	}

	[Fact]
	public void J11_StoragePersistsAcrossARestart()
	{
		App first = new App();
		DateTime installDate = App.Get<GameEngineStorage>().installDate;
		App.Get<GameEngineStorage>().plist.setInt("Coins", 5);
		Host.Pause(true);
		Assert.Contains("<key>Coins</key>", System.IO.File.ReadAllText(System.IO.Path.Combine(first.dataPath, "GameEngineStorage.plist")));
		first.Dispose();
		using (App second = new App(dataPath: first.dataPath))
		{
			GameEngineStorage storage = App.Get<GameEngineStorage>();
			Assert.Equal(5, storage.plist.getInt("Coins", 0));
			Assert.InRange((installDate - storage.installDate).TotalSeconds, 0, 1);
			Assert.Equal(GameEngineStorage.InstallType.FREE, storage.appFirstInstallType);
			Assert.True(DateTime.Now.Subtract(storage.plist.getDate("AppConfigLastDownloadDate", DateTime.MinValue)).TotalMinutes < 1);
		}
	}

	[Fact]
	public void J12_PropertyListParsesReadsByPathAndWritesItselfOut()
	{
		GameEnginePropertyList plist = new GameEnginePropertyList();
		plist.LoadFromString("<?xml version=\"1.0\"?><plist version=\"1.0\"><dict><key>Ads</key><dict><key>Pacing</key><dict><key>Minutes</key><integer>3</integer></dict></dict></dict></plist>");
		Assert.Equal(3, plist.getInt("Ads/Pacing/Minutes", 0));
		Assert.Equal(3, ((GameEnginePropertyList)plist.GetValueForPath("Ads/Pacing", null)).getInt("Minutes", 0));

		GameEnginePropertyList copy = new GameEnginePropertyList();
		copy.LoadFromString(plist.SaveToString());
		Assert.Equal(3, copy.getInt("Ads/Pacing/Minutes", 0));
	}

	[Fact]
	public void PropertyListKeepsEveryTypeAndGivesDefaultsForWhatIsMissing()
	{
		GameEnginePropertyList plist = new GameEnginePropertyList();
		plist.LoadFromString("<plist><dict><key>Name</key><string>Ragdoll</string><key>Price</key><real>0.99</real><key>On</key><true/><key>Off</key><false/>"
			+ "<key>Day</key><date>2016-05-01T12:00:00Z</date><key>Feeds</key><array><dict><key>Name</key><string>A</string></dict><string>B</string></array></dict></plist>");
		DateTime day = new DateTime(2016, 5, 1, 12, 0, 0, DateTimeKind.Utc).ToLocalTime();
		plist.setInt("Count", 2);
		plist.addInt("Count", 3);
		plist.addInt("New", 1);
		plist.setBool("Off", true);
		plist.setDate("Later", day.AddDays(1));

		GameEnginePropertyList copy = new GameEnginePropertyList();
		copy.LoadFromString(plist.SaveToString());
		foreach (GameEnginePropertyList list in new[] { plist, copy })
		{
			Assert.Equal("Ragdoll", list.getString("Name", null));
			Assert.Equal(0.99, list.GetValueForPath("Price", null));
			Assert.Equal(1, list.getInt("Price", 7));
			Assert.True(list.getBool("On", false));
			Assert.True(list.getBool("Off", false));
			Assert.Equal(day, list.getDate("Day", DateTime.MinValue));
			Assert.Equal(day.AddDays(1), list.getDate("Later", DateTime.MinValue));
			Assert.Equal(5, list.getInt("Count", 0));
			Assert.Equal(1, list.getInt("New", 0));
			List<object> feeds = (List<object>)list.GetValueForPath("Feeds", null);
			Assert.Equal("A", ((GameEnginePropertyList)feeds[0]).getString("Name", null));
			Assert.Equal("B", feeds[1]);
		}
		Assert.Equal("none", plist.getString("Missing/Path", "none"));
		Assert.Equal("none", plist.getString("Name/Deeper", "none"));
		Assert.Equal(7, plist.getInt("Name", 7));
		Assert.False(plist.getBool("Name", false));
		Assert.Null(plist.GetValueForPath("Feeds/0", null));
	}

	[Fact]
	public void J20_AudioMutesAreStoredAndGateTheMusic()
	{
		using (App app = new App())
		{
			GameEngineAudio audio = App.Get<GameEngineAudio>();
			audio.PlayBackgroundMusic();
			Assert.True(audio.IsBackgroundMusicPlaying());
			audio.StopBackgroundMusic();
			audio.muteMusic = true;
			audio.PlayBackgroundMusic();
			Assert.False(audio.IsBackgroundMusicPlaying());
			audio.muteMusic = false;
			audio.muteAllAudio = true;
			Assert.Equal(0f, AudioListener.volume);
			Assert.False(audio.canPlayBackgroundMusic);
			Assert.True(App.Get<GameEngineStorage>().plist.getBool("MuteAllAudio", false));
			Assert.False(App.Get<GameEngineStorage>().plist.getBool("MuteMusic", true));

			Assert.DoesNotContain("PlayOneShot: click", app.LogOf(() => audio.Click()));
			Assert.Contains("AudioSource.PlayOneShot: click", app.LogOf(() => app.Frames(1)));
			Assert.Contains("AudioSource.PlayClipAtPoint: rope at (0.00, 0.00, -10.00)", app.LogOf(() => audio.PlayOneShot(new AudioClip("rope"))));
		}
	}

	[Fact]
	public void J21_CameraFieldOfViewFollowsTheScreensAspect()
	{
		using (App app = new App())
		{
			Screen.width = 1024;
			Screen.height = 768;
			double horizontal = 2 * Math.Atan(Math.Tan(Math.PI / 6) * 1136 / 640);
			double expected = 2 * Math.Atan(Math.Tan(horizontal / 2) / (1024.0 / 768)) * 180 / Math.PI;
			Camera camera = Camera.main;
			App.Get<GameEngineCamera>().UpdateCameraFOV_VerticalMinus(camera);
			Assert.Equal(expected, camera.fieldOfView, 3);
			camera.fieldOfView = 60f;
			App.Get<GameEngineCamera>().UpdateCameraFOV_VerticalMinus();
			Assert.Equal(expected, camera.fieldOfView, 3);
		}
	}

	[Fact]
	public void J22_CryptRoundTripsAndAWrongKeyGivesNull()
	{
		using (App app = new App())
		{
			GameEngineCrypt crypt = App.Get<GameEngineCrypt>();
			byte[] secret = crypt.encrypt("best score 120", "0123456789abcdef");
			Assert.Equal("best score 120", crypt.decrypt(secret, "0123456789abcdef"));
			Assert.Null(crypt.decrypt(secret, "fedcba9876543210"));
			Assert.Null(crypt.encrypt("best score 120", "short"));
		}
	}

	[Fact]
	public void J23_ConfigurationValuesFollowThePlatformAndTheEditor()
	{
		using (App app = new App())
		{
			PlatformSpecificString text = new PlatformSpecificString();
			text.fallback = "fallback";
			text.android = "android";
			PlatformSpecificInt number = new PlatformSpecificInt();
			number.android = 1;
			number.amazon = 2;
			number.overrideInsideEditorValue = 3;
			Assert.Equal("android", text.get());
			Assert.Equal(1, number.get());
			Assert.Equal(GameEngineDevice.Platform.Android, App.Get<GameEngineDevice>().platform);

			Scenes.configuration.isAmazonBuild = true;
			Assert.Equal("fallback", text.get());
			Assert.Equal(2, number.get());
			text.overrideInsideEditor = number.overrideInsideEditor = true;
			Assert.Equal(2, number.get());
			Application.isEditor = true;
			Assert.Equal("fallback", text.get());
			text.overrideInsideEditorValue = "editor";
			Assert.Equal("editor", text.get());
			Assert.Equal(3, number.get());
		}
		using (App app = new App(scene => Scenes.configuration.isAmazonBuild = true))
		{
			PlatformSpecificBool flag = new PlatformSpecificBool();
			flag.amazon = true;
			Assert.True(flag.get());
			Assert.Equal("Amazon", App.Get<GameEngineDevice>().platformReadableName);
		}
	}

	[Fact]
	public void J24_MathScalesAnglesAndRects()
	{
		Assert.Equal(7.5f, GameEngineMath.ScaleValueWithSource(15f, 10f, 20f, 5f, 10f));
		Assert.Equal(12.5f, GameEngineMath.ScaleValueWithSource(25f, 10f, 20f, 5f, 10f));
		Assert.Equal(10f, GameEngineMath.ScaleValueWithSourceClamped(25f, 10f, 20f, 5f, 10f));
		Assert.Equal(8f, GameEngineMath.ScaleValueInvertedWithSource(12f, 10f, 20f, 10f, 0f));
		Assert.Equal(0f, GameEngineMath.ScaleValueInvertedWithSourceClamped(30f, 10f, 20f, 10f, 0f));
		Assert.Equal(90f, GameEngineMath.ToAngleD(new Vector2(0f, 2f)), 3);
		Assert.Equal(-90f, GameEngineMath.AngleFromToD(new Vector2(1f, 1f), new Vector2(1f, -3f)), 3);
		Assert.Equal(180f, GameEngineMath.VectorToAngle(new Vector2(-1f, 0f), false), 3);
		Assert.Equal(1f, GameEngineMath.AngleDToVector(90f).y, 3);
		Assert.Equal(20f, GameEngineMath.GetAngleDifferenceBetweenDAngles(170f, -170f), 3);
		Assert.Equal(30f, GameEngineMath.GetAngleDifferenceBetweenDAngles(-10f, 20f), 3);

		Rect leftTop = new Rect(0f, 10f, 5f, 5f);
		Assert.True(GameEngineMath.DoesLeftTopRectContainPoint(leftTop, new Vector2(2f, 7f)));
		Assert.False(GameEngineMath.DoesLeftTopRectContainPoint(leftTop, new Vector2(2f, 4f)));
		Assert.True(GameEngineMath.DoesLeftTopRectContainPoint(leftTop, new Vector2(2f, 4.5f), 1f));
		Rect rect = new Rect(0f, 0f, 4f, 2f);
		Assert.Equal(0f, GameEngineMath.DistancePointToRectangle(new Vector2(1f, 1f), rect));
		Assert.Equal(5f, GameEngineMath.DistancePointToRectangle(new Vector2(-3f, -4f), rect), 3);
		Assert.Equal(3f, GameEngineMath.DistancePointToRectangle(new Vector2(7f, 1f), rect));
		Assert.Equal(1f, GameEngineMath.DistancePointToRectangle(new Vector2(2f, 3f), rect));
		Assert.Equal(5f, GameEngineMath.DistancePointToRectangle(new Vector2(8f, 5f), rect), 3);

		Assert.Equal(41, GameEngineMisc.ResetControlScheme(GameEngineMisc.ApplyControlScheme(41)));
		Assert.Equal(41f, GameEngineMisc.ResetControlScheme(GameEngineMisc.ApplyControlScheme(41f)));
		using (App app = new App())
		{
			Rect view = GameEngineMisc.GetMainCameraWorldRect();
			Assert.Equal(-8.875f, view.x, 3);
			Assert.Equal(5f, view.y, 3);
			Assert.Equal(17.75f, view.width, 3);
		}
	}

	[Fact]
	public void J25_NewsfeedShowsTheEnabledFeedsInTurn()
	{
		using (App app = new App())
		{
			GameEngineNewsfeed newsfeed = App.Get<GameEngineNewsfeed>();
			Assert.Equal(3, newsfeed.feeds.Count);
			Assert.Equal("market://details?id=com.example.ragdollrun", newsfeed.feeds[0].linkUrl);
			Assert.Equal("Ragdoll Run", newsfeed.currentFeed.name);
			Assert.Contains("Newsfeed Show {Name=Bounce Bros}", app.LogOf(() => newsfeed.OnShowNewsfeed()));
			newsfeed.OnShowNewsfeed();
			Assert.Equal("Ragdoll Run", newsfeed.currentFeed.name);

			newsfeed.feeds.ForEach(feed => feed.isEnabled = false);
			Assert.DoesNotContain("Newsfeed Show", app.LogOf(() => newsfeed.OnShowNewsfeed()));
			Assert.Equal("Ragdoll Run", newsfeed.currentFeed.name);
		}
	}

	[Fact]
	public void J26_AffiliateLinkIsTheUrlAndIsLogged()
	{
		using (App app = new App())
		{
			Assert.Equal("https://example.com/game", App.Get<GameEngine>().MakeAffiliateLink("https://example.com/game"));
			Assert.Contains("GameEngine: Affiliate link 'https://example.com/game'", app.Log);
		}
	}
}
