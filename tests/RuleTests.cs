using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
	[Theory]
	[InlineData(3, "3,0", "3,1")]
	[InlineData(5, "3,3,2", "3,3,3")]
	[InlineData(8, "3,3,3,3,2", "3,3,3,3,3")]
	public void Gated_levels_need_4_9_and_15_stars(int level, string oneShort, string enough)
	{
		// Each case runs twice, one star short and then exactly enough. Gates are 4, 9 and 15
		// stars: "3,0" is 3 against 4, "3,3,2" is 8 against 9, and "3,3,3,3,2" is 14 against 15.
		foreach (var stars in new[] { oneShort, enough })
		{
			using var p = new Play(Progress(stars, 10));
			p.ToSelection();
			p.Tap("GroceryBtn");
			p.Tap("Level" + level);
			p.Wait(3);
			// Only the short run shows the popup and stays on the selection scene. The other run
			// loads GamePlay.
			Assert.Equal(stars == oneShort, On("NotEnoughtStarsPopup"));
			Assert.Equal(stars == oneShort ? "SelectionScene" : "GamePlay", p.Scene);
		}
	}

	/// <summary>
	/// Waits for a customer popup with the robot button usable, then sets the patience bar. The tap
	/// is then paid from that fill amount.
	/// </summary>
	static void RobotServe(Play p, float patience)
	{
		p.Until(() => On("popup1") && Button("RobotBtnTop").interactable);
		Image("PatienceBar").fillAmount = patience;
		p.Tap("RobotBtnTop");
	}

	/// <summary>
	/// Stars come from the coins earned across two customers. Two 0.7 customers give 3 stars, while
	/// two below 0.02 give 0.
	/// </summary>
	[Theory]
	[InlineData(0.7f, 0.4f, 3)]
	[InlineData(0.7f, 0.02f, 2)]
	[InlineData(0.4f, 0.02f, 2)]
	[InlineData(0.02f, 0.02f, 1)]
	[InlineData(0.019f, 0.019f, 0)]
	public void Stars_follow_coins_earned_over_the_maximum(float first, float second, int stars)
	{
		// Two Robot1 so both customers can be served by the robot.
		using var p = new Play(Progress("", 1, 50, ("Robot1", 2)));
		p.ToLevel(1, 1);
		p.StartLevel();
		RobotServe(p, first);
		RobotServe(p, second);
		// The complete panel counts as shown once it has slid above -50.
		p.Until(() => Y("LevelComplete") > -50);
		Assert.Equal(stars, StaticVariables.CategoryArray1[0]);
		Assert.Equal(stars + ",0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1"));
	}

	[Fact]
	public void Patience_pays_full_half_or_a_third_of_the_customer_coins_and_level_9_unlocks_level_10()
	{
		using var p = new Play(Progress("3,3,3,3,3,3,3,3", 9, 0, ("Robot1", 6)));
		p.ToLevel(1, 9);
		p.StartLevel();
		// Each value sits just on or just under a band edge: 0.7, 0.4 and 0.02.
		var paid = new[] { 0.7f, 0.69f, 0.4f, 0.39f, 0.02f, 0.019f }.Select(patience =>
		{
			int before = p.Pref("TotalCoins");
			RobotServe(p, patience);
			// Lets the payout reach TotalCoins before it is read.
			p.Wait(0.5f);
			return p.Pref("TotalCoins") - before;
		}).ToArray();
		// Bands pay full 110, half 55, a third 36 (110/3 truncated), and 0 below 0.02.
		Assert.Equal(new[] { 110, 55, 55, 36, 36, 0 }, paid);
		p.Until(() => Y("LevelComplete") > -50);
		Assert.Equal(1, StaticVariables.Category1Unlock[9]);
		Assert.EndsWith(",1", PlayerPrefs.GetString("Catergory1Unlock"));
	}

	[Fact]
	public void Level_10_unlocks_the_next_category()
	{
		using var p = new Play(Progress("3,3,3,3,3,3,3,3,3", 10, 0, ("Robot1", 7)));
		p.ToLevel(1, 10);
		p.StartLevel();
		for (int customer = 0; customer < 7; customer++) RobotServe(p, 1);
		p.Until(() => Y("LevelComplete") > -50);
		Assert.Equal(1, p.Pref("SecondCategory"));
		Assert.Equal("1,1,1,1,1,1,1,1,1,1", PlayerPrefs.GetString("Catergory1Unlock"));
	}

	[Theory]
	[InlineData("PowerupSelect", "bag", 10, "Bags1", 11)]
	[InlineData("PowerupSelect", "robot", 400, "Robot1", 1)]
	[InlineData("PowerupSelect", "candy", 200, "Candy1", 1)]
	[InlineData("MachinesSelect", "creditcardBuy", 500, "AtmCard1", 1)]
	[InlineData("MachinesSelect", "barcodeBuy", 700, "BarCode1", 1)]
	[InlineData("MachinesSelect", "nfcBuy", 1000, "NFC1", 1)]
	[InlineData(null, "BagBtn", 10, "Bags1", 11)]
	[InlineData(null, "TargetRobotBtn", 400, "Robot1", 1)]
	[InlineData(null, "TargetCandyBtn", 200, "Candy1", 1)]
	public void Each_purchase_costs_its_price_and_one_coin_short_shows_not_enough(string tab, string button, int price, string key, int bought)
	{
		// Tries the exact price, then one coin less.
		foreach (int coins in new[] { price, price - 1 })
		{
			using var p = new Play(Progress("", 1, coins));
			p.ToLevel(1, 1);
			int before = p.Pref(key);
			// A null tab means the button is reached without opening a store tab.
			if (tab != null) p.Tap(tab);
			p.Tap(button);
			// A purchase sets the count to `bought` and leaves 0 coins. Being short changes
			// neither value.
			Assert.Equal(coins == price ? (bought, 0) : (before, coins), (p.Pref(key), p.Pref("TotalCoins")));
			Assert.Equal(coins < price, On("NotEnoughObj"));
		}
	}

	[Fact]
	public void Change_refuses_an_overshoot_and_adds_up_in_cents()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		p.RingUpOrder();
		p.TakeNotes();
		float change = StaticVariables.ReturnAmout;
		Assert.True(change > 0 && change < 5);
		// Any note is bigger than the change, so it is refused. The amount stays 0 and the wallet
		// flashes for under 0.6 s.
		p.Drop("5D(Clone)", "Wallet");
		Assert.Equal(0f, StaticVariables.AmountCalculationForCustomer);
		Assert.NotEqual(1f, Image("Wallet").color.g);
		p.Wait(0.6f);
		Assert.Equal(1f, Image("Wallet").color.g);
		// Pays in 1D notes and 10C coins; 3.7 takes three 1D and seven 10C.
		for (int i = 0; i < (int)change; i++) p.Drop("1D(Clone)", "Wallet");
		// Round keeps a float error such as 6.9999 from dropping a coin.
		for (int i = 0; i < Math.Round((change % 1) * 10); i++) p.Drop("10C(Clone)", "Wallet");
		Assert.Equal(change, StaticVariables.AmountCalculationForCustomer);
		p.Wait(1);
		Assert.True(On("CashSlip"));
	}

	[Theory]
	[InlineData(5f, 5)]
	[InlineData(5.5f, 10)]
	[InlineData(50f, 50)]
	[InlineData(52.5f, 60)]
	[InlineData(100f, 100)]
	public void The_customer_pays_with_the_note_of_the_bills_band(float bill, int note)
	{
		using var p = new Play(Progress("", 1, 50, ("BarCode1", 1)));
		p.ToLevel(1, 1);
		p.Tap("StartBtn");
		p.ScanOrder();
		// Overrides the bill after scanning and before the tap, so the note is picked from this
		// value.
		StaticVariables.TotalPrice = bill;
		p.Tap("Customer(Clone)");
		Assert.Equal(note, StaticVariables.CustomerHaveRupees);
		// Change is note minus bill: 52.5 paid with 60 gives 7.5.
		Assert.Equal(note - bill, StaticVariables.ReturnAmout);
		p.Wait(1.5f);
		Assert.True(On("Wallet" + note));
	}

	[Fact]
	public void Grants_follow_the_purchased_sku()
	{
		using var p = new Play(Progress("", 1, 0));
		p.ToLevel(1, 1);
		p.Tap("CoinsSelect");
		foreach (var pack in new[] { "coin1", "coin2", "coin3", "SpecialBuyBtn" }) p.Tap(pack);
		// The added SKU is one the store does not know and must grant nothing.
		var skus = Requested(p).Append("unknown").ToArray();
		var store = Obj("GOBJ").GetComponent<StoreScript>();
		var paid = skus.Select(sku =>
		{
			int before = p.Pref("TotalCoins");
			store.PurchaseSuccessful(sku);
			return p.Pref("TotalCoins") - before;
		});
		// The special offer pays 500 coins and also grants the items checked next.
		Assert.Equal(new[] { 100, 500, 1000, 500, 0 }, paid.ToArray());
		Assert.Equal((15, 3, 3), (p.Pref("Bags1"), p.Pref("Robot1"), p.Pref("Candy1")));
		Assert.Equal("15", Text("TopBagsText"));
	}

	// The SKUs the game asked the billing plug-in for, in order.
	public static string[] Requested(Play p) =>
		System.Text.RegularExpressions.Regex.Matches(p.Log.ToString(), @"Billing: (\S+) not paid").Select(m => m.Groups[1].Value).ToArray();

	[Fact]
	public void A_key_past_the_price_or_off_the_tendered_note_is_wrong()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		// Appending a 0 makes the typed amount larger than the price.
		p.Type(Price() + "0");
		Assert.True(On("WrongAmountText"));
		p.Tap("ClearBtn");
		p.RingUpOrder();
		p.Tap("Customer(Clone)");
		p.Wait(3);
		char first = StaticVariables.CustomerHaveRupees.ToString()[0];
		// Types a first digit that differs from the note's first digit.
		p.Type(first == '9' ? "1" : "9");
		Assert.True(On("WrongAmountText"));
		// Do returns the refusal as text instead of tapping.
		Assert.StartsWith("TotalBtn is not interactable", p.Do("tap TotalBtn"));
	}
}
