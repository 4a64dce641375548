/*
 * Each test opens a Play session, reaches a level through ToLevel, and then checks scene objects,
 * the StaticVariables fields and the saved PlayerPrefs while simulated time runs through Wait and
 * Until. The `using` disposes each session at the end of its test. The tests cover ringing up
 * items on the keypad, bagging, and paying by cash, card, phone and barcode scan. They also cover
 * the candy and robot power-ups, patience running out, level completion and unlocking, leaving a
 * level, and the belt, the customer's face and the music. KeyAt gives the hint position expected
 * over a keypad key.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;
using static Play;

public class CheckoutTests
{
	/// <summary>
	/// Keys 1 to 9 sit in a 3 by 3 grid: (key - '1') % 3 picks x from -55, 15, 85 and (key - '1') /
	/// 3 picks y from -60, -10, 40. For example, '5' gives index 4, so x is 15 and y is -10, and
	/// '9' gives x 85 and y 40. '0' and '.' sit on a lower row at y -120, and any other character
	/// indexes past the arrays.
	/// </summary>
	static Vector3 KeyAt(char key) => key == '.' ? new Vector3(15, -120) : key == '0' ? new Vector3(-55, -120)
		: new Vector3(new[] { -55, 15, 85 }[(key - '1') % 3], new[] { -60, -10, 40 }[(key - '1') / 3]);

	[Fact]
	public void P1_start_brings_a_customer_an_item_the_keypad_and_draining_patience()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		Assert.Equal("Customer(Clone)", Obj("CustomersList").transform.GetChild(0).name);
		Assert.Equal(1, StaticVariables.PaymentType);
		Assert.InRange(StaticVariables.restrictNoOfOrdersForCustomer, 1, 2);
		Assert.Equal("PurchaseItem1(Clone)", Obj("Items").transform.GetChild(0).name);
		Assert.True(On("Calculator") && On("HintObj"));
		// After three seconds the bar must have drained a little but still be above 0.9.
		p.Wait(3);
		Assert.InRange(Image("PatienceBar").fillAmount, 0.9f, 0.99f);
	}

	[Fact]
	public void P2_keypad_builds_the_amount_moves_the_hint_and_refuses_a_wrong_key_until_clear()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		string price = Price();
		Assert.Equal(KeyAt(price[0]), Obj("HintObj").transform.localPosition);
		// Presses 9 unless the price starts with 9, and then presses 1, so the key is always
		// wrong. The next steps show that Plus then adds nothing until Clear is pressed.
		p.Tap("Button" + (price[0] == '9' ? 1 : 9));
		Assert.True(On("WrongAmountText"));
		p.Tap("PlusBtn");
		Assert.Equal("", Text("BillTextShow"));
		p.Tap("ClearBtn");
		Assert.False(On("WrongAmountText"));
		for (int i = 0; i < price.Length; i++)
		{
			p.Key(price[i].ToString());
			// The hint moves to the key of the next digit; after the last digit it is expected at
			// (85, -120), the third column of the bottom row.
			Assert.Equal(i + 1 < price.Length ? KeyAt(price[i + 1]) : new Vector3(85, -120), Obj("HintObj").transform.localPosition);
		}
		Assert.Equal(price, Text("TextObj"));
		p.Tap("PlusBtn");
		Assert.Equal(price, Text("BillTextShow"));
		p.Wait(0.6f);
		// Precision 1 rounds both values to one decimal place before comparing, so the bag must
		// have slid to about -206.
		Assert.Equal(-206, X("ShopperBag"), 1);
		Assert.True(On("ShopperHint"));
	}

	[Fact]
	public void P3_bagging_an_item_brings_the_next_one()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		// The rest of this test needs the first customer to order two items, so one item is still
		// due after the first is bagged.
		Assert.Equal(2, StaticVariables.restrictNoOfOrdersForCustomer);
		var first = Obj("PurchaseItem1(Clone)");
		p.Type(Price());
		p.Tap("PlusBtn");
		p.Drop("PurchaseItem1(Clone)", "ShopperBag");
		Assert.Equal("ShopperBag", first.transform.parent.name);
		p.Until(() => On("popup1"));
		// The implicit bool of a destroyed object is false, so this checks that the bagged item
		// was destroyed.
		Assert.False(first);
		Assert.Equal(1, StaticVariables.CustomerItemsPurchased);
		Assert.Equal(1, Obj("Items").transform.childCount);
		// The customer cannot be tapped to pay while an item of the order is still on the belt.
		Assert.False(Button("Customer(Clone)").interactable);
	}

	[Fact]
	public void P4_cash_payment_takes_the_notes_gives_change_and_the_slip_pays_the_customer()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		p.RingUpOrder();
		Assert.True(On("popup2") && On("CustomerPoint") && Button("Customer(Clone)").interactable);
		p.PayCash();
		p.Wait(1);
		Assert.Equal("1", Text("NoOfCustomersDoneText"));
		// Comparing a tuple checks the bag count and the coin total in one assertion.
		Assert.Equal((4, 85), (p.Pref("Bags1"), p.Pref("TotalCoins")));
		Assert.Equal(0, Obj("ReturnRupees").transform.childCount);
		p.Until(() => On("popup1"));
		// ReturnAmout must be back to zero once the next customer's order popup appears.
		Assert.Equal(0f, StaticVariables.ReturnAmout);
	}

	[Fact]
	public void P5_card_payment_through_the_atm_scanner_and_the_credit_slip()
	{
		// At level 3 the customer pays by card, which PaymentType 2 confirms.
		using var p = new Play(3, Progress("3,1", 3, 50, ("AtmCard1", 1)));
		p.ToLevel(1, 3);
		p.StartLevel();
		Assert.Equal(2, StaticVariables.PaymentType);
		p.RingUpOrder();
		p.Tap("Customer(Clone)");
		p.Wait(1.5f);
		// The total is read before the card is scanned and formatted with the invariant culture,
		// so its decimal point matches the AtmDot key.
		string total = StaticVariables.TotalPrice.ToString(CultureInfo.InvariantCulture);
		p.Drop("CreditCard", "ATMScannerMachine");
		p.Wait(2.2f);
		Assert.True(On("AtmCalculator"));
		// A lone 0 confirmed with OK must show Wrong Amount, and AtmClear empties the pad before
		// the real total is typed.
		p.Tap("AtmButton0");
		p.Tap("AtmOK");
		Assert.Equal("Wrong Amount", Text("AtmTextOBj"));
		p.Tap("AtmClear");
		p.Key(total, "AtmButton", "AtmDot");
		p.Tap("AtmOK");
		Assert.False(On("AtmCalculator"));
		p.Wait(1.5f);
		p.Drop("CreditCard3(Clone)", "Wallet");
		Assert.True(On("CashSlip2"));
		p.Drop("CashSlip2", "Wallet");
		p.Wait(1);
		Assert.Equal("1", Text("NoOfCustomersDoneText"));
		p.Until(() => On("popup1"));
	}

	[Fact]
	public void P6_phone_payment_on_the_nfc_machine_and_the_next_customers_pay_as_usual()
	{
		using var p = new Play(3, Progress("3,3,3,3,3", 8, 50, ("NFC1", 1)));
		p.ToLevel(1, 8);
		p.StartLevel();
		var paid = new List<int>();
		for (int served = 1; served <= 4; served++)
		{
			p.RingUpOrder();
			paid.Add(StaticVariables.PaymentType);
			// The loop follows whatever payment type each customer shows: phone customers pay on
			// the NFC machine, and the rest pay cash.
			if (StaticVariables.PaymentType == 3)
			{
				p.Tap("Customer(Clone)");
				p.Wait(0.6f);
				p.Drop("NFCMobile", "NFCMAchine");
				p.Wait(5.5f);
				Assert.False(On("NFCMobile"));
			}
			else p.PayCash();
			// served is declared by the for loop, so the lambda reads the count of the current
			// pass.
			p.Until(() => Text("NoOfCustomersDoneText") == served.ToString());
		}
		// Four customers at level 8 must pay by phone, cash, cash, then phone.
		Assert.Equal(new[] { 3, 1, 1, 3 }, paid);
	}

	[Fact]
	public void P7_barcode_scan_prices_each_item_into_the_bill_and_the_customer_pays_its_band()
	{
		using var p = new Play(Progress("", 1, 50, ("BarCode1", 1)));
		p.ToLevel(1, 1);
		// Here the test taps StartBtn itself and waits for the barcode hint instead of calling
		// StartLevel.
		p.Tap("StartBtn");
		p.Until(() => On("BarCodeHint"));
		Assert.True(On("BarCodeMachine"));
		string price = Price();
		p.Drop("PurchaseItem1(Clone)", "BarCodeScanner");
		Assert.Equal(price, Text("ItemPriceText"));
		Assert.Equal(price, Text("TotalPriceText"));
		Assert.True(On("ShopperHint"));
		// The scanner's collider is switched off once an item has been scanned.
		Assert.False(Obj("BarCodeScanner").GetComponent<BoxCollider2D>().enabled);
		p.Wait(0.6f);
		Assert.Equal(-206, X("ShopperBag"), 1);
		p.Drop("PurchaseItem1(Clone)", "ShopperBag");
		p.Wait(0.2f);
		// A second item is scanned only when the customer ordered more than one.
		if (StaticVariables.CustomerItemsPurchased < StaticVariables.restrictNoOfOrdersForCustomer) p.ScanOrder();
		float bill = StaticVariables.TotalPrice;
		Assert.Equal(bill.ToString(), Text("TotalPriceText"));
		p.PayCash(typeTendered: false);
		// The money the customer holds minus AmountCalculationForCustomer must equal the bill to
		// two decimal places.
		Assert.Equal(bill, StaticVariables.CustomerHaveRupees - StaticVariables.AmountCalculationForCustomer, 2);
		p.Wait(1);
		Assert.Equal("1", Text("NoOfCustomersDoneText"));
		p.Until(() => On("BarCodeHint"));
		// The total shown resets to 0 when the next customer's barcode hint appears.
		Assert.Equal("0", Text("TotalPriceText"));
	}

	[Fact]
	public void P8_candy_refills_patience_and_robot_serves_at_once_else_the_store_opens()
	{
		using var p = new Play(Progress("", 1, 50, ("Candy1", 1), ("Robot1", 1)));
		p.ToLevel(1, 1);
		p.StartLevel();
		p.Wait(3);
		p.Tap("CandyBtnTop");
		// One candy is spent and patience is refilled to full.
		Assert.Equal(0, p.Pref("Candy1"));
		Assert.Equal(1f, Image("PatienceBar").fillAmount);
		p.Type(Price());
		p.Tap("PlusBtn");
		// The robot, used once the order is rung up, serves the customer at once and spends the
		// only robot.
		p.Tap("RobotBtnTop");
		Assert.Equal(0, p.Pref("Robot1"));
		Assert.Equal("1", Text("NoOfCustomersDoneText"));
		p.Until(() => On("popup1"));
		string price = Price();
		p.Type(price);
		p.Tap("PlusBtn");
		Assert.Equal(price, Text("BillTextShow"));
		p.Wait(5);
		p.Tap("CandyBtnTop");
		p.Wait(1);
		// With no candy left, tapping candy brings StorePopup to y 0 and shows the candy section.
		Assert.Equal(0, Y("StorePopup"), 1);
		Assert.True(On("candy"));
	}

	[Fact]
	public void P9_patience_out_offers_save_me_and_a_full_green_bar_fails_the_level()
	{
		using var p = new Play(Progress("", 1, 50, ("Candy1", 1)));
		p.ToLevel(1, 1);
		p.StartLevel();
		// Waits up to 70 for the Save Me popup to rise above -1, then half a second for the green
		// bar to start filling.
		p.Until(() => Y("SaveMePopup") > -1, 70);
		p.Wait(0.5f);
		Assert.True(Image("GreenBar").fillAmount > 0);
		p.Tap("SaveBtn");
		Assert.Equal(0, p.Pref("Candy1"));
		Assert.Equal(1f, Image("PatienceBar").fillAmount);
		Assert.Equal(0f, Image("GreenBar").fillAmount);
		p.Wait(1);
		// After one save no candy remains, so the popup returns and the level fails without
		// SaveBtn being tapped again.
		p.Until(() => Y("SaveMePopup") > -1, 70);
		p.Until(() => Y("LevelFailed") > -50, 10);
		Assert.True(On("TransBG"));
	}

	[Fact]
	public void P10_completing_a_level_saves_stars_and_score_unlocks_the_next_and_shows_the_stars()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.StartLevel();
		for (int customer = 0; customer < 2; customer++)
		{
			p.RingUpOrder();
			p.PayCash();
		}
		// Waits until the third star has grown to nearly full scale.
		p.Until(() => Obj("Star3").transform.localScale.x > 0.99f);
		// Each saved string holds ten comma-separated entries for the levels of category 1: 3
		// stars, a score of 70, and levels 1 and 2 unlocked.
		Assert.Equal("3,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1"));
		Assert.Equal("70,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("ScoreCatergory1"));
		Assert.Equal("1,1,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1Unlock"));
		Assert.Equal("70", Text("CoinsGotText"));
		Assert.Contains("Chartboost: interstitial", p.Log.ToString());
	}

	[Fact]
	public void P11_leaving_the_level_the_back_fade_free_coins_and_the_next_level_plays_fresh()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.Tap("BackBtn");
		p.Wait(0.3f);
		Assert.True(On("FAdeObj"));
		// Three tenths of a second into the back fade, its alpha must lie strictly between the
		// ends.
		Assert.InRange(Image("FAdeObj").color.a, 0.1f, 0.9f);
		p.StartLevel();
		for (int customer = 0; customer < 2; customer++)
		{
			p.RingUpOrder();
			p.PayCash();
		}
		p.Until(() => Y("LevelComplete") > -1);
		int coins = p.Pref("TotalCoins");
		p.Tap("FreeCoinsBtn");
		p.Wait(0.1f);
		// FreeCoinsBtn adds 15 coins to both the saved total and the shown total.
		Assert.Equal(coins + 15, p.Pref("TotalCoins"));
		Assert.Equal((coins + 15).ToString(), Text("TotalCoins"));
		p.Tap("LevelSelectionBtn");
		p.Until(() => p.Scene == "SelectionScene");
		p.Wait(1.5f);
		p.Tap("Level2");
		p.Until(() => p.Scene == "GamePlay");
		p.Wait(1.5f);
		p.StartLevel();
		for (int customer = 0; customer < 3; customer++)
		{
			int items = p.RingUpOrder();
			// RingUpOrder must have rung up exactly the number of items the customer ordered.
			Assert.Equal(StaticVariables.restrictNoOfOrdersForCustomer, items);
			p.PayCash();
		}
		p.Until(() => Y("LevelComplete") > -1);
		Assert.Equal("1,1,1,0,0,0,0,0,0,0", PlayerPrefs.GetString("Catergory1Unlock"));
		p.Tap("LevelDoneBtn");
		p.Wait(1.6f);
		Assert.Equal("SelectionScene", p.Scene);
	}

	[Fact]
	public void P12_belt_scrolls_unless_paused_face_follows_patience_and_music_survives_loads()
	{
		using var p = new Play();
		var music = Obj("BackgroundMusic");
		p.ToLevel(1, 1);
		// The music object found after the level loads must be the same one as before the load.
		Assert.Same(music, Obj("BackgroundMusic"));
		Assert.True(Audio("BackgroundMusic").isPlaying);
		p.Tap("StartBtn");
		p.Wait(2.4f);
		float x = X("belt1");
		p.Wait(0.2f);
		Assert.NotEqual(x, X("belt1"));
		p.Until(() => On("popup1"));
		x = X("belt1");
		p.Wait(0.5f);
		// The belt must stand still while the order popup is shown.
		Assert.Equal(x, X("belt1"));
		// The face sprite's name is the path it was loaded from, so the folder in the name shows
		// which face was chosen.
		Assert.Contains("/Happy/", Image("Customer(Clone)").sprite.name);
		Image("PatienceBar").fillAmount = 0.3f;
		p.Wait(0.3f);
		// Setting fillAmount directly lowers patience, and the face must change to Normal at 0.3
		// and to Angry at 0.1.
		Assert.Contains("/Normal/", Image("Customer(Clone)").sprite.name);
		Image("PatienceBar").fillAmount = 0.1f;
		p.Wait(0.3f);
		Assert.Contains("/Angry/", Image("Customer(Clone)").sprite.name);
	}
}
