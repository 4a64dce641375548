using UnityEngine;
using Xunit;
using static Play;

public class LevelTargetTests
{
	[Fact]
	public void G1_target_popup_shows_background_counts_start_sprites_and_owned_machines()
	{
		using var p = new Play(Progress("", 1, 50, ("AtmCard1", 1), ("Robot1", 2), ("Candy1", 3)));
		p.ToLevel(1, 1);
		Assert.True(On("BG1"));
		Assert.False(On("BG2"));
		Assert.Equal(("10", "2", "3"), (Text("BagsText"), Text("RobotText"), Text("CandiesText")));
		Assert.True(Button("StartBtn").interactable);
		Assert.Equal(0, Y("LevelTargetPopup"), 1);
		Assert.Equal("Sound_on", Image("SoundBtn").sprite.name);
		Assert.Equal("MusicOn", Image("MusicBtn").sprite.name);
		// Only machines that are owned show their icon; here that is the ATM but not NFC.
		Assert.True(On("ATMIcon"));
		Assert.False(On("NFCIcon"));
	}

	[Fact]
	public void G2_unlock_popup_buys_the_machine_or_says_not_enough_or_goes_on_later()
	{
		using (var p = new Play(Progress("3,1", 3, 500)))
		{
			p.ToLevel(1, 3);
			Assert.Equal(0, Y("unlockPopup"), 1);
			Assert.True(On("AtmMenu"));
			p.Tap("BuyNowBtn");
			// The ATM costs 500: 500 coins buys it and leaves 0, while 499 is not enough.
			Assert.Equal((1, 0), (p.Pref("AtmCard1"), p.Pref("TotalCoins")));
			Assert.True(On("ATMIcon"));
			Assert.False(On("unlockPopup"));
		}
		using (var p = new Play(Progress("3,1", 3, 499)))
		{
			p.ToLevel(1, 3);
			p.Tap("BuyNowBtn");
			Assert.True(On("NotEnoughObj"));
			Assert.Equal(0, p.Pref("AtmCard1"));
			p.Tap("BuyLaterBtn");
			p.Wait(1);
			Assert.False(On("unlockPopup"));
			Assert.Equal(0, Y("LevelTargetPopup"), 1);
		}
	}

	[Fact]
	public void G3_buying_bags_robots_and_candies_on_the_target_popup()
	{
		using var p = new Play(Progress("", 1, 410, ("Bags1", 1)));
		p.ToLevel(1, 1);
		// With one bag, Start is disabled and the bag button is tinted.
		Assert.False(Button("StartBtn").interactable);
		Assert.NotEqual(1f, Image("BagBtn").color.r);
		p.Tap("BagBtn");
		// A bag costs 10 coins (410 to 400) and the robot costs 400 (400 to 0), so the candy that
		// follows cannot be afforded.
		Assert.Equal((2, 400), (p.Pref("Bags1"), p.Pref("TotalCoins")));
		Assert.True(Button("StartBtn").interactable);
		Assert.Equal(1f, Image("BagBtn").color.r);
		p.Tap("TargetRobotBtn");
		Assert.Equal((1, 0), (p.Pref("Robot1"), p.Pref("TotalCoins")));
		p.Tap("TargetCandyBtn");
		Assert.True(On("NotEnoughObj"));
		Assert.Equal(0, p.Pref("Candy1"));
		p.Tap("NotEnoughClose");
		Assert.False(On("NotEnoughObj"));
	}

	[Fact]
	public void G4_pause_settings_resume_close_restart_and_home()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		p.Tap("PauseBtn");
		p.Wait(1);
		Assert.True(StaticVariables.PauseGamePlay);
		// Pausing stops scaled time, so waits here pass only in unscaled time.
		Assert.Equal(0, Time.timeScale);
		p.Tap("ResumeBtn");
		Assert.False(On("PausePopup"));
		Assert.Equal(1, Time.timeScale);
		foreach (var (open, popup, close) in new[] { ("PauseBtn", "PausePopup", "CloseButtonPause"), ("SettingBtn", "settingPopup", "CloseButtonSetting") })
		{
			p.Tap(open);
			p.Wait(1);
			p.Tap(close);
			p.Wait(0.6f);
			// A closed popup slides back to y -800.
			Assert.Equal(-800, Y(popup), 1);
			Assert.False(On("TransBG"));
		}
		var belt = Obj("belt1");
		p.Tap("PauseBtn");
		p.Tap("RestartBtn");
		// Restart reloads the scene, so the old belt is destroyed and the count starts again at 0.
		Assert.False(belt);
		Assert.Equal("GamePlay", p.Scene);
		Assert.Equal(0, StaticVariables.CustomerItemsPurchased);
		p.Tap("PauseBtn");
		p.Wait(1);
		p.Tap("HomeBtn");
		p.Wait(1.6f);
		Assert.Equal("SelectionScene", p.Scene);
	}

	[Fact]
	public void G5_sound_and_music_toggles_are_saved_and_swap_sprites()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.Tap("SettingBtn");
		p.Tap("SoundBtn");
		// A saved 1 means the sound or music is switched off.
		Assert.Equal(1, p.Pref("Sound"));
		Assert.Equal("Sound_off", Image("SoundBtn").sprite.name);
		p.Tap("MusicBtn");
		Assert.Equal(1, p.Pref("Music"));
		Assert.Equal("MusicOff", Image("MusicBtn").sprite.name);
		Assert.False(Audio("BackgroundMusic").isPlaying);
		p.Tap("MusicBtn");
		Assert.Equal(0, p.Pref("Music"));
		Assert.True(Audio("BackgroundMusic").isPlaying);
	}

	[Fact]
	public void G6_store_from_the_target_popup_closes_back_to_it_and_rate_us_opens_the_page()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.Tap("storeBtn");
		p.Wait(1);
		Assert.Equal(0, Y("StorePopup"), 1);
		p.Tap("CloseButtonStore");
		p.Wait(0.6f);
		Assert.Equal(-800, Y("StorePopup"), 1);
		Assert.True(On("LevelTargetPopup"));
		p.Tap("SettingBtn");
		p.Wait(1);
		Assert.Equal(0, Time.timeScale);
		p.Tap("RateUsBtn");
		p.Wait(0.4f);
		Assert.Contains("OpenURL " + AdNetworkID_Android.RateApp_URL, p.Log.ToString());
	}

	[Theory]
	[InlineData(200)]
	[InlineData(0)]
	public void G6_store_opened_from_save_me_spends_a_bought_candy_on_close_or_fails_the_level(int coins)
	{
		using var p = new Play(Progress("", 1, coins));
		p.ToLevel(1, 1);
		p.StartLevel();
		p.Until(() => Y("SaveMePopup") > -1, 70);
		p.Tap("SaveBtn");
		p.Wait(1);
		Assert.Equal(0, Y("StorePopup"), 1);
		// With 200 coins a candy is bought, and closing the store spends it to refill patience;
		// with 0 coins nothing is bought and the level fails.
		if (coins > 0) p.Tap("candy");
		p.Tap("CloseButtonStore");
		p.Wait(1);
		Assert.Equal(0, p.Pref("Candy1"));
		Assert.Equal(coins > 0, Image("PatienceBar").fillAmount == 1);
		Assert.Equal(coins == 0, Y("LevelFailed") > -50);
	}
}
