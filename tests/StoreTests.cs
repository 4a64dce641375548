using UnityEngine;
using Xunit;
using static Play;

public class StoreTests
{
	[Fact]
	public void T1_tabs_open_their_items_and_the_top_bar_opens_the_store_on_a_tab()
	{
		using var p = new Play(Progress("3,1", 3, 500, ("AtmCard1", 1)));
		p.ToLevel(1, 3);
		p.Tap("CoinsSelect");
		// The coins tab shows the packs, the back button and the special offer.
		Assert.True(On("coin1") && On("coin3") && On("backButtonStore") && On("specialCoins"));
		p.Wait(0.05f);
		Assert.NotNull(Obj("specialCoins").GetComponent<TweenScale>());
		p.Tap("backButtonStore");
		Assert.True(On("CoinsSelect") && On("PowerupSelect") && On("MachinesSelect"));
		Assert.False(On("coin1"));
		p.Tap("MachinesSelect");
		Assert.True(On("creditcard") && On("nfc"));
		Assert.False(On("CoinsSelect"));
		// A top-bar button opens the store straight on its tab, and the popup slides to 0.
		p.Tap("BagsButtonTop");
		p.Wait(1);
		Assert.True(On("bag") && On("candy"));
		Assert.Equal(0, Y("StorePopup"), 1);
		p.Tap("CoinsButtonTop");
		Assert.True(On("coin2"));
		Assert.False(On("bag"));
	}

	[Fact]
	public void T2_power_ups_and_machines_cost_coins_per_category()
	{
		using var p = new Play(Progress("", 1, 1210));
		p.ToLevel(1, 1);
		p.Tap("MachinesSelect");
		p.Tap("creditcardBuy");
		// Card costs 500, 1210 to 710. Barcode costs 700, leaving 10, which cannot cover NFC at
		// 1000. A bag costs 10, leaving 0.
		Assert.Equal((1, 710), (p.Pref("AtmCard1"), p.Pref("TotalCoins")));
		Assert.True(On("ATMIcon") && On("creditcardOwned"));
		Assert.False(Button("creditcardBuy").interactable);
		p.Tap("barcodeBuy");
		Assert.Equal((1, 10), (p.Pref("BarCode1"), p.Pref("TotalCoins")));
		// Buying the barcode machine swaps out the screen monitor.
		Assert.False(On("ScreenMonitor"));
		Assert.True(On("BarCodeMachine"));
		p.Tap("nfcBuy");
		Assert.True(On("NotEnoughObj"));
		Assert.Equal(0, p.Pref("NFC1"));
		p.Tap("NotEnoughClose");
		p.Tap("backButtonStore");
		p.Tap("PowerupSelect");
		p.Tap("bag");
		Assert.Equal((11, 0), (p.Pref("Bags1"), p.Pref("TotalCoins")));
		// Purchases are kept per category, so category 2 stays unowned.
		Assert.Equal(0, p.Pref("AtmCard2"));
	}

	[Fact]
	public void T3_coin_packs_go_through_billing_which_grants_only_a_paid_purchase()
	{
		using var p = new Play(Progress("3,1", 3, 30, ("AtmCard1", 1)));
		p.ToLevel(1, 3);
		p.Tap("CoinsSelect");
		foreach (var pack in new[] { "coin1", "coin2", "coin3", "specialCoins" }) p.Tap(pack);
		p.Tap("SpecialBuyBtn");
		p.Wait(1);
		// Tapping packs only asks billing, so coins stay at 30 until a purchase is reported paid.
		Assert.Equal(30, p.Pref("TotalCoins"));
		Assert.Equal(4, RuleTests.Requested(p).Length);
		// The third request is coin3: 1000 added, 30 to 1030, and the label follows.
		Obj("GOBJ").GetComponent<StoreScript>().PurchaseSuccessful(RuleTests.Requested(p)[2]);
		Assert.Equal(1030, p.Pref("TotalCoins"));
		Assert.Equal("1030", Text("TotalCoins"));
	}

	[Fact]
	public void T4_special_offer_counts_down_from_10_00_and_withdraws_itself_at_0()
	{
		using var p = new Play(Progress("3,1", 3, 30, ("AtmCard1", 1)));
		p.ToLevel(1, 3);
		p.Tap("CoinsSelect");
		p.Tap("specialCoins");
		// Counts down from 10:00: two seconds later 09:57, a minute after that 08:59.
		Assert.Equal("09:59", Text("TimerObj"));
		p.Wait(2);
		Assert.Equal(0, Y("SpecialPopup"), 1);
		Assert.Equal("09:57", Text("TimerObj"));
		p.Wait(58);
		Assert.Equal("08:59", Text("TimerObj"));
		p.Tap("CloseButtonSpecial");
		p.Wait(0.6f);
		// Closing slides the popup back to -800 within 0.6 s.
		Assert.Equal(-800, Y("SpecialPopup"), 1);
		p.Tap("specialCoins");
		p.Wait(1);
		// Forcing half a second left makes the offer expire inside the next wait. It is then
		// withdrawn and its button hidden.
		StaticVariables.clockTime = 0.5f;
		p.Wait(1.5f);
		Assert.False(StaticVariables.SpecialOfferVisible);
		Assert.False(On("specialCoins"));
		Assert.Equal(-800, Y("SpecialPopup"), 1);
	}
}
