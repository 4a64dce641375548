using System;
using System.Collections.Generic;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Play;

public class SplashTests
{
	[Fact]
	public void S1_opening_fades_plays_music_readies_ads_and_loops_the_door()
	{
		using var p = new Play();
		p.Wait(1);
		Assert.False(On("FAdeObj"));
		Assert.True(Audio("BackgroundMusic").isPlaying);
		Assert.True(Chartboost.hasRewardedVideo(CBLocation.Default));
		Assert.True(Advertisement.isInitialized);
		// A character counts as walking once its X passes -899. The two are expected to take turns
		// within 10 s.
		string Walking() => X("SplashCharacter1") > -899 ? "SplashCharacter1" : X("SplashCharacter2") > -899 ? "SplashCharacter2" : null;
		p.Wait(2);
		string first = Walking();
		p.Wait(10);
		Assert.NotNull(first);
		Assert.NotEqual(first, Walking());
	}

	[Fact]
	public void S2_play_bounces_shows_loading_and_loads_selection_after_1_5_s()
	{
		using var p = new Play();
		p.Wait(1);
		p.Tap("play");
		Assert.True(Audio("TapSound").isPlaying);
		Assert.True(On("LoadingScreen"));
		p.Wait(0.2f);
		Assert.NotNull(Obj("PlayLabel").GetComponent<TweenScale>());
		p.Wait(1.2f);
		// The scene is still Splash at 1.4 s and switches by 1.6 s.
		Assert.Equal("Splash", p.Scene);
		Assert.NotNull(Image("loadingChar").sprite);
		p.Wait(0.2f);
		Assert.Equal("SelectionScene", p.Scene);
	}

	[Fact]
	public void S3_more_games_and_rate_us_open_their_pages_after_0_3_s()
	{
		using var p = new Play();
		p.Tap("more");
		p.Wait(0.2f);
		// No page opens at 0.2 s, but it has opened by 0.4 s.
		Assert.DoesNotContain("OpenURL", p.Log.ToString());
		p.Wait(0.2f);
		Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, p.Log.ToString());
		p.Tap("rateUs");
		p.Wait(0.4f);
		Assert.Contains("OpenURL " + AdNetworkID_Android.RateApp_URL, p.Log.ToString());
	}

	[Fact]
	public void S4_free_coins_pays_15_once_per_finished_video()
	{
		using var p = new Play();
		p.Wait(0.5f);
		p.Tap("FreeCoins");
		Assert.True(On("RewardPopup"));
		p.Tap("WatchNow");
		p.Wait(0.1f);
		// Each finished video pays 15, so two pay 30.
		Assert.Equal(15, p.Pref("TotalCoins"));
		p.Tap("WatchNow");
		p.Wait(0.1f);
		Assert.Equal(30, p.Pref("TotalCoins"));
		p.Tap("CloseReward");
		Assert.False(On("RewardPopup"));
		// A video closed before its end never completes; leaving Splash must not let it pay later.
		Obj("SplashManager").GetComponent<SplashScript>().WatchNowPress();
		((List<Action>)typeof(Engine).GetField("nextFrame", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		// Caches a fresh video so the later tap can finish one.
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		p.ToSelection();
		p.Tap("BackBtn");
		p.Wait(3);
		p.Tap("FreeCoins");
		p.Tap("WatchNow");
		p.Wait(0.1f);
		// 45 means only the new video paid, 30 + 15.
		Assert.Equal(45, p.Pref("TotalCoins"));
	}
}
