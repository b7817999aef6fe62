using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	private const string removeAds = "com.example.ragdollswing.removeads";
	private const string coins = "com.example.ragdollswing.coins";

	// an app config with Heyzap enabled and these ad settings
	private static string Ads(string settings)
	{
		return "<key>Ads</key><dict><key>Networks</key><dict><key>Heyzap</key><dict><key>Enabled</key><true/></dict></dict>" + settings + "</dict>";
	}

	private static string At(App app, string location)
	{
		return app.LogOf(() => App.Get<GameEngine>().location = location);
	}

	[Fact]
	public void J13_LocationsDecideInterstitialAndBanner()
	{
		using (App app = new App())
		{
			GameEngineAds ads = App.Get<GameEngineAds>();
			Assert.Contains("HZBannerAd: shown at the bottom", app.Log);
			Assert.True(ads.bannerShouldBeVisible);
			int shown = 0, hidden = 0;
			GameEngineAds.OnShowInterstitial += () => shown++;
			GameEngineAds.OnHideInterstitial += () => hidden++;

			string summary = At(app, "Summary");
			Assert.Contains("HZInterstitialAd.AdDisplayListener: show", summary);
			Assert.Contains("HZBannerAd: hidden", summary);
			Assert.False(ads.bannerShouldBeVisible);
			Assert.Equal(1, shown);
			Assert.Equal(1, hidden);
			Assert.InRange((DateTime.Now - ads.lastInterstitialAd).TotalSeconds, 0, 5);
			Assert.Contains("Pacing interstitial, too early", At(app, "Summary"));
			Assert.Contains("location Tutorial is set to hide", At(app, "Tutorial"));
			Assert.Contains("location Shop  is not set to show", At(app, "Shop"));
		}
	}

	[Fact]
	public void AdsArePacedAfterInstallAndBannersNeedToBeEnabled()
	{
		string pacing = "<key>ShowLocations</key><string>All</string><key>ShowLocationsBanner</key><string>All</string><key>BannerOnTop</key><true/><key>Pacing</key><dict>"
			+ "<key>FirstInterstitialAfterMinutes</key><integer>10</integer><key>BannerHiddenUntilMinutes</key><integer>10</integer></dict>";
		using (App app = new App(appConfig: Ads(pacing + "<key>BannerAdsEnabled</key><true/>")))
		{
			string log = At(app, "Shop");
			Assert.Contains("Pacing first interstitial, too early", log);
			Assert.Contains("Pacing banner, too early", log);
			App.Get<GameEngineStorage>().plist.setDate("InstallDate", DateTime.Now.AddHours(-1));
			log = At(app, "Shop");
			Assert.Contains("HZInterstitialAd.AdDisplayListener: show", log);
			Assert.Contains("HZBannerAd: shown at the top", log);
		}
		using (App app = new App(appConfig: Ads(pacing)))
		{
			Assert.Contains("Don't show banner ads, not enabled by config", At(app, "Shop"));
		}
	}

	[Fact]
	public void AdsAreOffWhenPaidDisabledOrAfterTheRewardedVideos()
	{
		using (App app = new App())
		{
			GameEngineAds ads = App.Get<GameEngineAds>();
			Assert.True(ads.adsActive);
			Assert.Equal("Watch 3 videos to disable Ads for 2 hours", ads.adsRemoveVideoText);
			Assert.True(ads.ShowRewardedVideo(ads.AdsRemoveVideoWatched));
			Assert.True(ads.ShowRewardedVideo(ads.AdsRemoveVideoWatched));
			Assert.Equal("Watch 1 video to disable Ads for 2 hours", ads.adsRemoveVideoText);
			Assert.True(ads.ShowRewardedVideo(ads.AdsRemoveVideoWatched));
			Assert.True(ads.adsDisabledTemporarly);
			Assert.False(ads.adsActive);
			Assert.Equal("Ads disabled for 2 hours", ads.adsRemoveVideoText);
			Assert.Contains("because of adsDisabled flag set", At(app, "Summary"));
		}
		App disabled = new App();
		GameEngineAds disabledAds = App.Get<GameEngineAds>();
		Assert.Contains("HZBannerAd: hidden", disabled.LogOf(() => disabledAds.adsDisabledPermanently = true));
		Assert.False(disabledAds.adsActive);
		Assert.Equal("Ads disabled permanently", disabledAds.adsRemoveVideoText);
		disabled.Dispose();
		using (App app = new App(dataPath: disabled.dataPath))
		{
			Assert.True(App.Get<GameEngineAds>().adsDisabledPermanently);
		}
		using (App app = new App())
		{
			App.Get<GameEngineStorage>().plist.setInt("AppFirstInstallType", (int)GameEngineStorage.InstallType.PAID);
			Assert.Contains("Don't show ads because of install type PAID", At(app, "Summary"));
			Assert.False(App.Get<GameEngineAds>().adsActive);
			Assert.Equal("Ads disabled permanently", App.Get<GameEngineAds>().adsRemoveVideoText);
		}
	}

	[Fact]
	public void AdTimeStringsRoundToMinutesAndHours()
	{
		using (App app = new App())
		{
			GameEngineAds ads = App.Get<GameEngineAds>();
			Assert.Equal("1 minute", ads.GetTimeStringFor(20));
			Assert.Equal("1 minute", ads.GetTimeStringFor(80));
			Assert.Equal("5 minutes", ads.GetTimeStringFor(300));
			Assert.Equal("1 hour", ads.GetTimeStringFor(3600));
			Assert.Equal("3 hours", ads.GetTimeStringFor(10000));
			Assert.Equal("0 hours", ads.adsDisabledRemainingTime);
			Assert.Equal(7200, ads.adsRemoveWillRemoveForSeconds);
		}
	}

	[Fact]
	public void BannerIsForcedHiddenAndReloadedWhenTheScreenChanges()
	{
		using (App app = new App())
		{
			GameEngineAds ads = App.Get<GameEngineAds>();
			Assert.Contains("HZBannerAd: hidden", app.LogOf(() => ads.ForceHideBanner(true)));
			Assert.DoesNotContain("HZBannerAd: shown", At(app, "Options"));
			Assert.True(ads.bannerShouldBeVisible);
			Assert.Contains("HZBannerAd: shown at the bottom", app.LogOf(() => ads.ForceHideBanner(false)));

			Screen.width = 2048;
			string log = app.LogOf(() => app.Frames(8));
			Assert.Contains("HZBannerAd: destroyed", log);
			Assert.Contains("HZBannerAd: shown at the bottom", log);
			Assert.Contains("HZBannerAd: destroyed", At(app, "Menu"));
			Assert.DoesNotContain("HZBannerAd: destroyed", At(app, "Options"));
		}
	}

	[Fact]
	public void J14_HeyzapShowsEachKindOfAdAndPassesItsCallbacksOn()
	{
		using (App app = new App())
		{
			GameEngineAds ads = App.Get<GameEngineAds>();
			float volumeWhileShown = -1f;
			GameEngineAds.OnShowInterstitial += () => volumeWhileShown = AudioListener.volume;
			Assert.Contains("Analytics.CustomEvent: Interstitial Show", At(app, "Summary"));
			Assert.Equal(0f, volumeWhileShown);
			Assert.Equal(1f, AudioListener.volume);

			ads.lastInterstitialAd = DateTime.MinValue;
			string log = app.LogOf(() => Assert.True(ads.ShowVideo()));
			Assert.Contains("Analytics.CustomEvent: Interstitial Video Show", log);
			Assert.Contains("Analytics.CustomEvent: Interstitial Video Fetched", log);
			Assert.InRange((DateTime.Now - ads.lastInterstitialAd).TotalSeconds, 0, 5);

			int rewards = 0, completions = 0;
			GameEngineAds.OnRewardedInterstitialComplete += () => completions++;
			Assert.Contains("Interstitial Rewarded Video Show", app.LogOf(() => Assert.True(ads.ShowRewardedVideo(() => rewards++))));
			Assert.Equal(1, rewards);
			Assert.Equal(1, completions);
			ads.pacingOneRewardedVideoPerMinute = 1;
			Assert.False(ads.ShowRewardedVideo(() => rewards++));
			Assert.Equal(1, rewards);

			// no interstitial from the network: a rewarded video in its place, without its reward
			ads.pacingOneRewardedVideoPerMinute = 0;
			ads.pacingOneInterstitialAdPerMinute = 0;
			typeof(Heyzap.HeyzapAds).GetField("started", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
			Assert.Contains("HZIncentivizedAd.AdDisplayListener: incentivized_result_complete", At(app, "Summary"));
			Assert.Equal(1, completions);
		}
	}

	[Fact]
	public void J15_RevmobLinkOpensWhenConfiguredWithAnId()
	{
		using (App app = new App())
		{
			GameEngineAdsRevmob revmob = App.Get<GameEngineAdsRevmob>();
			Assert.Contains("RevMob.Start: ragdoll-swing-revmob-app", app.Log);
			Assert.False(revmob.IsButtonLinkAvailable());
			Assert.True(revmob.IsButtonLinkAvailable());
			Assert.Contains("RevMobLink: opens", app.LogOf(() => Assert.True(revmob.OpenButtonLink())));
		}
		using (App app = new App(scene => Scenes.configuration.revmobID.android = string.Empty))
		{
			Assert.Contains("Warning: GameEngineAdsRevmob: No ID provided. Disabling...", app.Log);
			Assert.False(App.Get<GameEngineAdsRevmob>().OpenButtonLink());
		}
	}

	[Fact]
	public void J16_EveryAnalyticsEventReachesUnityAndGoogle()
	{
		using (App app = new App())
		{
			GameEngineAnalytics analytics = App.Get<GameEngineAnalytics>();
			Dictionary<string, object> data = new Dictionary<string, object>() { { "level", 3 } };
			string log = app.LogOf(() =>
			{
				analytics.LogEvent("A");
				analytics.LogEvent("B", data);
				analytics.LogEvent("C", data, "act");
				analytics.LogEvent("D", data, "act", "lab");
				analytics.LogEvent("E", data, "act", 4);
				analytics.LogEvent("F", data, "act", "lab", 5);
				analytics.TrackTransaction("coins", 0.99m, "EUR", "receipt", "signature");
				analytics.PurchaseSuccess("coins");
				analytics.PurchaseFailed("coins", null, 3);
				analytics.PurchaseFailed(null, "no product", 3);
			});
			Assert.Contains("Analytics.CustomEvent: A" + Environment.NewLine, log);
			Assert.Contains("Analytics.CustomEvent: F {level=3}", log);
			foreach (string hit in new[] { "A/undefined//0", "B/undefined//0", "C/act//0", "D/act/lab/0", "E/act//4", "F/act/lab/5", "Purchase Success/coins//0", "Purchase Failed/Purchase Failed/Unknown/0" })
			{
				Assert.Contains("GoogleAnalyticsV4.LogEvent: UA-00000000-1 " + hit, log);
			}
			Assert.Contains("Analytics.Transaction: coins 0.99 EUR", log);
			Assert.Contains("Analytics.CustomEvent: Purchase Failed {product=coins, Reason=Unknown, Errorcode=3}", log);
			Assert.DoesNotContain("no product", log);

			Application.isEditor = true;
			Assert.DoesNotContain("Analytics.CustomEvent", app.LogOf(() => analytics.LogEvent("G")));
			App.Get<GameEngineDebugSupport>().sendAnalyticsInEditorMode = true;
			Assert.Contains("Analytics.CustomEvent: G", app.LogOf(() => analytics.LogEvent("G")));
		}
	}

	[Fact]
	public void J17_PurchasesFailUnpaidAndCountWhatTheStoreReports()
	{
		using (App app = new App())
		{
			GameEngineInAppPurchase purchases = App.Get<GameEngineInAppPurchase>();
			Assert.Equal(new[] { removeAds, coins }, purchases.availableProducts.Select(product => product.productIdentifier));
			Assert.True(purchases.GetProductByIdentifier(coins).isConsumable);
			Assert.True(purchases.billingSupported);
			Assert.Contains("GameEngineInAppPurchase: Billing supported", app.Log);
			Assert.Contains("GoogleIAB.queryInventory: " + removeAds, app.LogOf(() => purchases.RestorePurchases()));

			string failed = null, purchased = null;
			GameEngineInAppPurchase.productFailedEvent += id => failed = id;
			GameEngineInAppPurchase.productPurchasedEvent += id => purchased = id;
			string log = app.LogOf(() => Assert.True(purchases.PurchaseProduct(removeAds)));
			Assert.Contains("InApp Purchase Request {Product=" + removeAds + "}", log);
			Assert.Contains("Purchase Failed {product=" + removeAds + ", Reason=User cancelled, Errorcode=1}", log);
			Assert.Equal(removeAds, failed);
			Assert.Null(purchased);
			Assert.False(purchases.PurchaseProduct("com.example.unknown"));
			Assert.False(purchases.isProductAvailable("com.example.unknown"));
			Assert.False(App.Get<GameEngineAds>().adsDisabledPermanently);

			// the store's own callbacks, as only a test calls them here
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = removeAds;
			Assert.Contains("Analytics.Transaction: " + removeAds, app.LogOf(() => GoogleIABManager.purchaseSucceeded(purchase)));
			Assert.Equal(removeAds, purchased);
			Assert.True(App.Get<GameEngineAds>().adsDisabledPermanently);
			Assert.Equal(1, purchases.GetProductPurchaseCount(removeAds, null));

			purchase.productId = coins;
			Assert.Contains("GoogleIAB.consumeProduct: " + coins, app.LogOf(() => GoogleIABManager.purchaseSucceeded(purchase)));
			Assert.Equal(0, purchases.GetProductPurchaseCount(coins, null));
			GoogleIABManager.consumePurchaseSucceeded(purchase);
			Assert.Equal(1, purchases.GetProductPurchaseCount(coins, null));
			purchases.IncProductPurchaseCount(coins, "level2");
			Assert.Equal(1, purchases.GetProductPurchaseCount(coins, "level2"));
		}
	}

	[Fact]
	public void J18_GameCenterReachesPlayGamesButNotOnAmazon()
	{
		using (App app = new App())
		{
			GameEngineGameCenter gameCenter = App.Get<GameEngineGameCenter>();
			Assert.Contains("PlayGamesPlatform.Authenticate", app.Log);
			string log = app.LogOf(() =>
			{
				gameCenter.SubmitScore(42, Defs.leaderboardHard);
				gameCenter.UnlockAchievement(Defs.achievementExpert);
				gameCenter.ShowLeaderboard(Defs.leaderboardEasy);
				gameCenter.ShowLeaderboards();
				gameCenter.ShowAchievements();
			});
			Assert.Contains("ReportScore: 42 to leaderboard_hard", log);
			Assert.Contains("ReportProgress: achievement_expert 100", log);
			Assert.Contains("ShowLeaderboardUI: leaderboard_easy", log);
			Assert.Contains("ShowLeaderboardUI: all", log);
			Assert.Contains("ShowAchievementsUI", log);
			Assert.Equal(string.Empty, gameCenter.GetLocalPlayerName());
		}
		using (App app = new App(scene => Scenes.configuration.isAmazonBuild = true))
		{
			Assert.DoesNotContain("PlayGamesPlatform.Authenticate", app.Log);
		}
	}

	[Fact]
	public void J19_RatingIsAskedNowOrByRuleButNeverOnAmazon()
	{
		using (App app = new App())
		{
			Assert.Contains("EtceteraAndroid.askForReviewNow", app.LogOf(() => App.Get<GameEngine>().AskToRateApp(true)));
			Assert.Contains("EtceteraAndroid.askForReview: after 2 launches", app.LogOf(() => App.Get<GameEngine>().AskToRateApp()));
			Assert.Contains("EtceteraAndroid.resetAskForReview", app.LogOf(() => GameEngine.ResetAskToRateApp()));
		}
		using (App app = new App(scene => Scenes.configuration.isAmazonBuild = true))
		{
			Assert.DoesNotContain("EtceteraAndroid", app.LogOf(() => App.Get<GameEngine>().AskToRateApp(true)));
		}
	}
}
