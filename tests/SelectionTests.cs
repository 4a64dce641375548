using UnityEngine;
using Xunit;
using static Play;

public class SelectionTests
{
	[Fact]
	public void L1_first_run_saves_defaults_and_later_runs_show_saved_progress()
	{
		// The first run has no saved progress, and the second loads saved values.
		using (var p = new Play())
		{
			p.ToSelection();
			Assert.Equal(1, p.Pref("FirstTimeRun"));
			// A first run unlocks level 1 only.
			Assert.Equal("1,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1Unlock"));
			Assert.False(Button("ToysBtn").interactable);
		}
		// SecondCategory opens Toys but not Cleaning. Level 2 holds 2 stars and a score of 40.
		using (var p = new Play(Progress("3,2", 3, 50, ("SecondCategory", 1), ("ScoreCatergory1", "70,40,0,0,0,0,0,0,0,0"))))
		{
			p.ToSelection();
			Assert.True(Button("ToysBtn").interactable);
			Assert.False(Button("CleaningBtn").interactable);
			p.Tap("GroceryBtn");
			var level2 = Obj("Level2").transform;
			Assert.True(Button("Level3").interactable);
			Assert.False(Button("Level4").interactable);
			// With 2 stars, Level2 shows child 1 but not child 2. Child 3 shows the saved score.
			Assert.True(level2.GetChild(1).gameObject.activeSelf);
			Assert.False(level2.GetChild(2).gameObject.activeSelf);
			Assert.Equal("40", level2.GetChild(3).GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
		}
	}

	[Fact]
	public void L2_choosing_a_category_grants_starters_and_opens_its_levels()
	{
		using var p = new Play();
		p.ToSelection();
		p.Tap("GroceryBtn");
		// Starter grant is 50 coins, 5 bags, 1 robot and 1 candy.
		Assert.Equal((50, 5, 1, 1), (p.Pref("TotalCoins"), p.Pref("Bags1"), p.Pref("Robot1"), p.Pref("Candy1")));
		Assert.True(On("Category1") && On("Level10"));
		// The button stays disabled for the 2.5 s transition so it cannot be tapped again.
		Assert.False(Button("GroceryBtn").interactable);
		p.Wait(2.5f);
		Assert.True(Button("GroceryBtn").interactable);
		Assert.Equal(0, Y("LevelScreen"), 1);
	}

	[Fact]
	public void L3_next_and_back_scroll_by_600_and_hide_at_the_ends()
	{
		using var p = new Play();
		p.ToSelection();
		p.Tap("GroceryBtn");
		p.Wait(2.5f);
		// Three pages of 600 reach -1800, the last page, where Next hides.
		for (int page = 1; page <= 3; page++) { p.Tap("NextButton1"); p.Wait(0.4f); }
		Assert.Equal(-1800, X("Scroller1"), 1);
		Assert.False(On("NextButton1"));
		p.Tap("BackButton1");
		p.Wait(0.4f);
		Assert.Equal(-1200, X("Scroller1"), 1);
		Assert.True(On("NextButton1") && On("BackButton1"));
	}

	[Fact]
	public void L4_a_gated_level_short_of_stars_says_how_many_are_missing()
	{
		using var p = new Play(Progress("3,0", 3));
		p.ToSelection();
		p.Tap("GroceryBtn");
		p.Tap("Level3");
		Assert.True(On("NotEnoughtStarsPopup"));
		// 3 stars against the 4 needed leaves 1 missing.
		Assert.Equal("1", Text("StarsText"));
		p.Tap("CloseStars");
		Assert.False(On("NotEnoughtStarsPopup"));
		p.Tap("Level1");
		p.Wait(3);
		Assert.Equal("GamePlay", p.Scene);
	}

	[Fact]
	public void L5_back_goes_from_levels_to_categories_to_splash_and_a_level_returns_to_its_levels()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.Tap("LevelSelectionBtn");
		p.Until(() => p.Scene == "SelectionScene");
		p.Wait(1.5f);
		Assert.True(On("LevelScreen") && On("Category1"));
		Assert.Equal(0, Y("LevelScreen"), 1);
		p.Tap("BackBtn");
		p.Wait(2.5f);
		Assert.Equal(-800, Y("LevelScreen"), 1);
		Assert.Equal(0, Y("categoryObj"), 1);
		p.Tap("BackBtn");
		p.Wait(1.6f);
		Assert.Equal("Splash", p.Scene);
	}
}
