// The three scenes, built in code with no art: the objects the scripts reach, the scripts on them, the
// buttons wired to their handlers and the prefabs the code copies. Public object fields that are left
// unset are filled from the scene by name, through Aliases where two scripts name one thing differently,
// and otherwise get a blank object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public method builds one scene into Engine's roots and ends with Fill, so script fields the
/// builder did not set by hand still get an object.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keys are bare field names, or Type.field to match one script's field only; values are object
	/// names in the scene. Fill tries the Type.field key first, so
	/// CustomerAmountCollision.ReturnTextObj finds ReturnBarCodeText, while any other script's
	/// ReturnTextObj field finds the object named ReturnTextObj.
	/// </summary>
	static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>
	{
		["LevelTarget"] = "LevelTargetPopup", ["TotalCoinsText"] = "TotalCoins", ["RobotTopText"] = "TopRobotsText",
		["CandyTopText"] = "TopCandiesText", ["BagsTopText"] = "TopBagsText", ["BagsTargetText"] = "BagsText",
		["NoOfCustomersDone"] = "NoOfCustomersDoneText", ["ItemsObject"] = "Items", ["CreditSlip2"] = "CashSlip2",
		["creditCard"] = "CreditCard", ["nfcMobile"] = "NFCMobile", ["atmCalculator"] = "AtmCalculator", ["CreditCardHint"] = "creditCardHint",
		["CashSlipHint"] = "cashSlipHint", ["CashSlipHint2"] = "cashSlipHint2", ["CreditSlipHint"] = "creditSlipHint",
		["CalculationObj"] = "belt1", ["ReturnAmountParent"] = "ReturnRupees", ["wallet"] = "Wallet",
		["CustomerList"] = "CustomersList", ["LevelFail"] = "LevelFailed", ["BarCodeMachineIcon"] = "BarCodeMachine",
		["specialBtn"] = "specialCoins", ["BagsBtn"] = "bag", ["RobotBtn"] = "robot", ["CandyBtn"] = "candy",
		["ATmBtn"] = "creditcard", ["BarCodeBtn"] = "barcode", ["NFCBtn"] = "nfc", ["Coin1"] = "coin1", ["Coin2"] = "coin2",
		["Coin3"] = "coin3", ["ClearButton"] = "ClearBtn", ["ClearButtonOBj"] = "ClearBtn", ["TotalButtonObj"] = "TotalBtn",
		["CustomerAmountCollision.ReturnTextCal"] = "ReturnCalText", ["CustomerAmountCollision.ReturnTextCalShow"] = "ReturnTextObj",
		["CustomerAmountCollision.ReturnTextObj"] = "ReturnBarCodeText",
	};

	// Blank objects that the code shows with SetActive(true) start hidden.
	static readonly HashSet<string> Hidden = new HashSet<string>
	{
		"HintObj", "ShopperHint", "BarCodeHint", "CashCollectHint", "CashCollectHint2", "CashReturnHint", "CashReturnHint2",
		"cashSlipHint", "cashSlipHint2", "creditCardHint", "CreditCardReturnHint", "creditSlipHint", "nfcMobileHint", "CustomerPoint",
		"popup1", "popup2", "popup3", "popup4", "popup5", "popup6", "Cash1", "Cash2", "CoinsReward", "BagsReward", "TransBG",
		"WrongAmountText", "ReturnCalText", "ReturnTextObj", "ReturnBarCodeText", "ReturnBarText",
	};

	/// <summary>
	/// Every object gets an Image, Text, Button and AudioSource, so any script asking it for one of
	/// these finds it. The position is set after SetParent, so x and y are relative to the parent
	/// and z is always 0; SetActive comes last, so a hidden object is still parented and placed.
	/// </summary>
	static GameObject N(string name, GameObject parent = null, bool on = true, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		go.AddComponent<Image>();
		go.AddComponent<Text>();
		go.AddComponent<Button>();
		go.AddComponent<AudioSource>();
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(on);
		return go;
	}

	/// <summary>
	/// Listeners are added in the order given, so the play button runs playAnimationStart before
	/// playClicked. The object is returned so that Click can sit inside an assignment or wrap N.
	/// </summary>
	static GameObject Click(GameObject go, params Action[] handlers)
	{
		foreach (var handler in handlers) go.GetComponent<Button>().onClick.AddListener(handler);
		return go;
	}

	static RectTransform R(GameObject go) => (RectTransform)go.transform;

	/// <summary>
	/// T picks the collider shape: a box for notes, slips, cards and items, a circle for coins. The
	/// tag stays Untagged unless one is given, as NotMove is for the wallet's notes.
	/// </summary>
	static GameObject Draggable<T>(GameObject go, string tag = "Untagged") where T : Collider2D, new()
	{
		go.AddComponent<T>();
		go.AddComponent<ItemsDrag>();
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Built hidden under the given canvas with its two children; each scene makes its own, because
	/// a scene load removes the old scene's objects.
	/// </summary>
	static GameObject LoadingScreen(GameObject canvas)
	{
		var screen = N("LoadingScreen", canvas, false);
		N("loadingChar", screen);
		N("loadingChar2", screen);
		return screen;
	}

	/// <summary>
	/// Only script types declared outside any namespace are walked, so UnityEngine and
	/// UnityEngine.UI components keep their fields. A null public Sprite gets a blank Sprite named
	/// after the field. An unset public GameObject gets the scene object the alias table names, or
	/// else a new blank.
	/// </summary>
	static void Fill()
	{
		var blanks = N("Blanks");
		// ToList fixes the script list before the loop, because the blanks made inside it add
		// objects to the scene; those blanks are not filled in this pass.
		foreach (var script in Engine.All().SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(m => m.GetType().Namespace == null).ToList())
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				// The Sprite check comes before the GameObject check, because the continue below
				// skips every field that is not a GameObject.
				if (field.FieldType == typeof(Sprite) && field.GetValue(script) == null)
					field.SetValue(script, new Sprite { name = field.Name });
				// A field already holding a live object is kept, so wiring done by hand in a scene
				// builder wins over the alias lookup.
				if (field.FieldType != typeof(GameObject) || (GameObject)field.GetValue(script)) continue;
				// For example, calculationScript.CalculationObj has no Type.field key, so the bare
				// key gives belt1; a name with no key at all is looked up as itself.
				string name = Aliases.GetValueOrDefault(script.GetType().Name + "." + field.Name) ?? Aliases.GetValueOrDefault(field.Name) ?? field.Name;
				// Inactive objects count, since many targets such as popups and hints start
				// hidden.
				var found = Engine.Find(name, false);
				if (!found)
				{
					// A blank starts hidden only if its name is in Hidden: a missing CoinsReward
					// gets a hidden blank, and any name not in the set gets a shown one.
					found = N(name, blanks, !Hidden.Contains(name));
					// A script that asks a blank for a ParticleSystem finds one.
					found.AddComponent<ParticleSystem>();
				}
				// The same instance is shared, so ClearButton and ClearButtonOBj both end up
				// holding the one ClearBtn object.
				field.SetValue(script, found);
			}
	}

	public static void Splash()
	{
		var music = N("BackgroundMusic");
		music.AddComponent<DontDestroy>();
		// The script sits on its own object; its fields are set by hand below, and Fill handles
		// the rest.
		var s = N("SplashManager").AddComponent<SplashScript>();
		var canvas = N("Canvas");
		s.FAdeObj = N("FAdeObj", canvas);
		s.FAdeObj.AddComponent<EasyTween>();
		s.DoorLeft = N("DoorLeft", canvas, true, -54);
		s.DoorRight = N("DoorRight", canvas, true, 48);
		// Both characters start at x -900, and each gets an Animator added switched off.
		s.Splashcharacter = new[] { N("SplashCharacter1", canvas, true, -900), N("SplashCharacter2", canvas, true, -900) };
		foreach (var c in s.Splashcharacter) c.AddComponent<Animator>().enabled = false;
		s.play = Click(N("play", canvas), s.playAnimationStart, s.playClicked);
		N("PlayLabel", s.play);
		s.more = Click(N("more", canvas), s.MoreClicked);
		s.rateUs = Click(N("rateUs", canvas), s.RateUsClicked);
		Click(N("FreeCoins", canvas), s.FreeRewardedCoinsClick);
		// RewardPopup and rewards_ShowPopup start hidden, each holding its own close button.
		s.RewardPopup = N("RewardPopup", canvas, false);
		s.WatchNow = Click(N("WatchNow", s.RewardPopup), s.WatchNowPress);
		Click(N("CloseReward", s.RewardPopup), s.CloseButtonPress);
		s.rewards_ShowPopup = N("rewards_ShowPopup", canvas, false);
		Click(N("CloseRewardShow", s.rewards_ShowPopup), s.CloseRewardShowPopup);
		s.LoadingScreen = LoadingScreen(canvas);
		Fill();
	}

	/// <summary>
	/// Only GroceryBtn starts unlocked. The Toys and Cleaning buttons are locked and are also
	/// stored as Catergory2 and Catergory3. Each category has a hidden panel with a Scroller
	/// holding ten hidden, locked Level buttons, each with three hidden stars and a hidden Score
	/// holding ScoreText.
	/// </summary>
	public static void Selection()
	{
		var s = N("SelectionManager").AddComponent<SelectionScript>();
		var canvas = N("Canvas");
		N("FAdeObj", canvas).AddComponent<EasyTween>();
		s.categoryObj = N("categoryObj", canvas, true, 0, -800);
		// Each category button passes its own number, 1 to 3, to CategorySelection.
		s.GroceryBtn = Click(N("GroceryBtn", s.categoryObj), () => s.CategorySelection(1));
		s.Catergory2 = s.ToysBtn = Click(N("ToysBtn", s.categoryObj), () => s.CategorySelection(2));
		s.Catergory3 = s.CleaningBtn = Click(N("CleaningBtn", s.categoryObj), () => s.CategorySelection(3));
		foreach (var locked in new[] { s.ToysBtn, s.CleaningBtn }) Lock(locked);
		s.LevelScreen = N("LevelScreen", canvas, false, 0, -800);
		var levels = new GameObject[3][];
		var scrollers = new GameObject[3];
		for (int c = 0; c < 3; c++)
		{
			var category = N("Category" + (c + 1), s.LevelScreen, false);
			scrollers[c] = N("Scroller" + (c + 1), category);
			levels[c] = new GameObject[10];
			for (int l = 0; l < 10; l++)
			{
				// level is copied on each pass so that each lambda keeps its own number; a lambda
				// using l + 1 would see the loop's final l, and every button would pass 11.
				int level = l + 1;
				// Level3, for example, sits at x 400 and calls GamePlayStart(3). Lock leaves it
				// not interactable, so Host.Tap refuses it until something sets interactable
				// again.
				var button = levels[c][l] = Lock(Click(N("Level" + level, scrollers[c], false, 200 * l), () => s.GamePlayStart(level)));
				for (int star = 1; star <= 3; star++) N("Star" + star, button, false);
				N("ScoreText", N("Score", button, false));
			}
			// The field name is built from the counter, so SelectionScript needs public fields
			// named Category1, Category2 and Category3.
			typeof(SelectionScript).GetField("Category" + (c + 1)).SetValue(s, category);
		}
		s.LevelsC1 = levels[0]; s.LevelsC2 = levels[1]; s.LevelsC3 = levels[2];
		s.Scroller1 = scrollers[0]; s.Scroller2 = scrollers[1]; s.Scroller3 = scrollers[2];
		// These lines read s.Category1 to s.Category3, so they must come after the loop that sets
		// them.
		s.NextButton1 = N("NextButton1", s.Category1); s.NextButton2 = N("NextButton2", s.Category2); s.NextButton3 = N("NextButton3", s.Category3);
		s.BackButton1 = N("BackButton1", s.Category1, false); s.BackButton2 = N("BackButton2", s.Category2, false); s.BackButton3 = N("BackButton3", s.Category3, false);
		Click(s.NextButton1, () => s.NextButtonCategory1(s.NextButton1));
		Click(s.NextButton2, () => s.NextButtonCategory2(s.NextButton2));
		Click(s.NextButton3, () => s.NextButtonCategory3(s.NextButton3));
		Click(s.BackButton1, () => s.BackButtonCategory1(s.BackButton1));
		Click(s.BackButton2, () => s.BackButtonCategory2(s.BackButton2));
		Click(s.BackButton3, () => s.BackButtonCategory3(s.BackButton3));
		// Ten blank sprites named LevelUnlock1 to LevelUnlock10, one per level.
		s.LevelsUnlock = Enumerable.Range(1, 10).Select(i => new Sprite { name = "LevelUnlock" + i }).ToArray();
		s.BackBtn = N("BackBtn", canvas);
		Click(s.BackBtn, () => s.BackButton(s.BackBtn));
		s.NotEnoughtStarsPopup = N("NotEnoughtStarsPopup", canvas, false);
		s.StarsText = N("StarsText", s.NotEnoughtStarsPopup);
		Click(N("CloseStars", s.NotEnoughtStarsPopup), s.CloseButton);
		s.LoadingScreen = LoadingScreen(canvas);
		Fill();
	}

	/// <summary>
	/// Greys the Image to 100, 100, 100 and turns off interactable, and returns the object so Lock
	/// can wrap Click.
	/// </summary>
	static GameObject Lock(GameObject button)
	{
		button.GetComponent<Button>().interactable = false;
		button.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
		return button;
	}

	/// <summary>
	/// The prefabs built from these names are paired by position with the fields named on the next
	/// line: 1D goes to Dollar1, 100D to Dollar100, and 1C, the first coin, to Cent1. Reordering
	/// one list without the other sends prefabs to the wrong fields.
	/// </summary>
	static readonly string[] Notes = { "1D", "2D", "5D", "10D", "20D", "50D", "100D" }, Coins = { "1C", "5C", "10C", "25C", "50C" };
	static readonly string[] NoteFields = { "Dollar1", "Dollar2", "Dollar5", "Dollar10", "Dollar20", "Dollar50", "Dollar100" }, CoinFields = { "Cent1", "Cent5", "Cent10", "Cent25", "Cent50" };

	/// <summary>
	/// Builds the play scene around three scripts: the calculationScript on belt1, a
	/// LevelTargetScript and a StoreScript, into which nearly every handler wired here calls. The
	/// last loops give the change prefabs to every collision script and the item prefabs to both
	/// detectors before Fill runs.
	/// </summary>
	public static void GamePlay()
	{
		var canvas = N("Canvas");
		var belt1 = N("belt1", canvas);
		// calculationScript sits on belt1, which is why the CalculationObj alias points to belt1.
		var calc = belt1.AddComponent<calculationScript>();
		foreach (var belt in new[] { belt1, N("belt2", canvas, true, -1200) })
		{
			var move = belt.AddComponent<BeltMove>();
			move.speed = 200; move.resetDistance = 1200; move.initialDistance = -1200;
		}
		var lts = N("LevelTargetManager").AddComponent<LevelTargetScript>();
		var store = N("GOBJ").AddComponent<StoreScript>();
		lts.BG = new[] { N("BG1", canvas, false), N("BG2", canvas, false), N("BG3", canvas, false) };
		calc.FAdeObj = N("FAdeObj", canvas);
		calc.FAdeObj.AddComponent<EasyTween>();

		// Top bar.
		Click(N("CandyBtnTop", canvas), () => calc.CandyButtonTop(Named("CandyBtnTop")));
		// The button is looked up by name when tapped, not when built.
		Click(N("RobotBtnTop", canvas), () => calc.RobotButtonTop(Named("RobotBtnTop")));
		Click(N("BagsButtonTop", canvas), store.BagsButtonTop);
		Click(N("CoinsButtonTop", canvas), store.CoinsButton, store.PlayScalingPingPongStart);
		Click(N("PauseBtn", canvas), lts.PauseButton);
		Click(N("SettingBtn", canvas), lts.SettingButton);
		Click(N("BackBtn", canvas), calc.BackButton);

		// Counter: customers, belt, change tray, wallet, cash box, bag and machines.
		N("CustomersList", canvas);
		N("Items", canvas, true, 0, -150);
		N("ReturnRupees", canvas, true, -250, -225);
		var wallet = N("Wallet", canvas, false, 50, -50);
		// The wallet starts both hidden and at scale zero.
		wallet.transform.localScale = Vector3.zero;
		wallet.AddComponent<BoxCollider2D>();
		wallet.AddComponent<ReturnAmountCollision>();
		// There are fifteen amounts, and for each one a hidden Wallet group and a hidden
		// AmountPopup are made in the same order, so index i of walletHaveDollars and of
		// AmountPopup belong to the same amount.
		int[] bands = { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 60, 70, 80, 90, 100 };
		calc.walletHaveDollars = bands.Select(amount =>
		{
			var group = N("Wallet" + amount, wallet, false);
			for (int left = amount; left > 0;)
			{
				// The amount is split greedily into the largest note that still fits: 35 gives 20,
				// 10 and 5, and 90 gives 50, 20 and 20. Because 1 comes last, First always finds a
				// note while left is at least 1.
				int note = new[] { 50, 20, 10, 5, 2, 1 }.First(n => n <= left);
				// Each note object is named by its value, tagged NotMove and turned 90 degrees.
				Draggable<BoxCollider2D>(N(note.ToString(), group), "NotMove").transform.localRotation = Quaternion.Euler(0, 0, 90);
				left -= note;
			}
			return group;
		}).ToArray();
		calc.AmountPopup = bands.Select(amount => N("AmountPopup" + amount, canvas, false)).ToArray();
		Draggable<BoxCollider2D>(N("CreditCard", wallet, false));
		var cashBox = N("CashBox", canvas, true, 0, -250);
		cashBox.transform.localScale = Vector3.zero;
		foreach (var slot in new[] { "1Dollar", "2Dollar", "5Dollar", "10Dollar", "20Dollar", "50Dollar" })
		{
			// Each slot is placed by the number of children already in the box: 1Dollar at x -200,
			// 2Dollar at -120, and so on up to 50Dollar at 200. CustomerCollection is added
			// afterwards, so it does not shift them.
			var s = N(slot, cashBox, true, -200 + 80 * cashBox.transform.childCount);
			s.AddComponent<BoxCollider2D>();
			s.AddComponent<CustomerAmountCollision>();
		}
		N("CustomerCollection", cashBox);
		var bag = N("ShopperBag", canvas, true, 450);
		bag.AddComponent<BoxCollider2D>();
		bag.AddComponent<CollisionDetection>();

		var monitor = N("ScreenMonitor", canvas, false);
		// Each text starts shown unless its name is in Hidden, so BillTextScreen is shown while
		// ReturnCalText and ReturnTextObj start hidden; Fill then finds these objects instead of
		// making blanks.
		foreach (var text in new[] { "BillTextScreen", "ReturnCalText", "ReturnTextObj" }) N(text, monitor, !Hidden.Contains(text));
		var barcode = N("BarCodeMachine", canvas, false, -300, 100);
		var scanner = N("BarCodeScanner", barcode);
		scanner.AddComponent<BoxCollider2D>();
		scanner.AddComponent<CollisionDetection>();
		foreach (var text in new[] { "ItemPriceText", "TotalPriceText", "ReturnBarCodeText", "ReturnBarText" }) N(text, barcode, !Hidden.Contains(text));
		var atm = N("ATMIcon", canvas, false, 300, 100);
		var atmScanner = N("ATMScannerMachine", atm);
		atmScanner.AddComponent<BoxCollider2D>();
		atmScanner.AddComponent<CustomerAmountCollision>();
		N("creditCard2", atmScanner, false);
		var atmButton = N("AtmMachineButton", atm);
		Click(atmButton, () => calc.AtmMachineButton(atmButton));
		// The machine is the child here; its parent, NFCIcon, is the object that starts hidden.
		var nfc = N("NFCMAchine", N("NFCIcon", canvas, false, 300, -100));
		nfc.AddComponent<BoxCollider2D>();
		nfc.AddComponent<CustomerAmountCollision>();
		// The phone hangs under an object named GameObject 1 and starts hidden and at scale zero.
		var phone = Draggable<BoxCollider2D>(N("NFCMobile", N("GameObject 1", canvas), false, 50, 25));
		phone.transform.localScale = Vector3.zero;

		// Keypads.
		var keypad = N("Calculator", canvas, false);
		var atmKeypad = N("AtmCalculator", canvas, false);
		// The digit keys are assigned by field name, so calculationScript needs public fields
		// named Button0 to Button9.
		var keys = typeof(calculationScript).GetFields().Where(f => f.Name.StartsWith("Button")).ToList();
		for (int d = 0; d < 10; d++)
		{
			int digit = d;
			// The main keypad's keys are stored on the script and call button1Clicked; the ATM
			// keys are not stored and call AtmbuttonClicked. Both pass the copied digit, for the
			// same closure reason as the level buttons.
			keys.First(f => f.Name == "Button" + d).SetValue(calc, Click(N("Button" + d, keypad), () => calc.button1Clicked(digit)));
			Click(N("AtmButton" + d, atmKeypad), () => calc.AtmbuttonClicked(digit));
		}
		calc.ButtonDot = Click(N("ButtonDot", keypad), calc.dotClick);
		Click(N("PlusBtn", keypad), calc.PlusButton);
		// TotalBtn starts not interactable, so a tap on it is refused until the script turns it
		// on.
		Click(N("TotalBtn", keypad), calc.TotalButton).GetComponent<Button>().interactable = false;
		Click(N("ClearBtn", keypad), calc.ClearButton);
		foreach (var text in new[] { "TextObj", "BillTextShow", "WrongAmountText", "HintObj" }) N(text, keypad, !Hidden.Contains(text));
		Click(N("AtmDot", atmKeypad), calc.dotClick2);
		Click(N("AtmOK", atmKeypad), calc.OkButton);
		Click(N("AtmClear", atmKeypad), calc.ClearButton2);
		N("AtmTextOBj", atmKeypad);

		// Slips, and the prefabs the code copies.
		var bottomLeft = N("BottomLeft", canvas, true, -400, -300);
		Draggable<BoxCollider2D>(N("CashSlip", bottomLeft, false));
		Draggable<BoxCollider2D>(N("CashSlip2", bottomLeft, false));
		// Engine.Prefab takes these objects out of the scene, so Find and Fill never see them and
		// the scripts hold them only to copy.
		calc.CreditCard3Pref = Engine.Prefab(Draggable<BoxCollider2D>(N("CreditCard3")));
		var items = Enumerable.Range(1, 3).Select(i => Engine.Prefab(Draggable<BoxCollider2D>(N("PurchaseItem" + i)))).ToArray();
		calc.PurchaseItem = items;
		// Builds three alike customer prefabs. Each has a button that starts not interactable, so
		// a tap on a customer is refused, and a PatienceBar that starts green.
		calc.NextCustomer = Enumerable.Range(1, 3).Select(i =>
		{
			var customer = N("Customer");
			customer.GetComponent<Button>().interactable = false;
			customer.AddComponent<CharacterAnimation>();
			N("Face", customer);
			N("PatienceBar", customer).GetComponent<Image>().color = Color.green;
			N("Coins", customer, false);
			return Engine.Prefab(customer);
		}).ToArray();
		// Twelve change prefabs: notes with box colliders, then coins with circle colliders, in
		// the order the final Zip relies on.
		var change = Notes.Select(n => Engine.Prefab(Draggable<BoxCollider2D>(N(n))))
			.Concat(Coins.Select(n => Engine.Prefab(Draggable<CircleCollider2D>(N(n))))).ToArray();

		// Popups.
		var target = N("LevelTargetPopup", canvas, true, 0, -800);
		lts.BagBtn = Click(N("BagBtn", target), lts.BagButtons);
		Click(N("TargetRobotBtn", target), lts.RobotButtons);
		Click(N("TargetCandyBtn", target), lts.CandiesButtons);
		lts.StartBtn = Click(N("StartBtn", target), calc.StartButton);
		// StartBtn is stored on lts and starts not interactable.
		lts.StartBtn.GetComponent<Button>().interactable = false;
		lts.storeBtn = N("storeBtn", target);
		// The close, back and store handlers each get their own button's RectTransform.
		Click(lts.storeBtn, () => lts.StoreButtonTarget(R(lts.storeBtn)));
		foreach (var text in new[] { "BagsText", "RobotText", "CandiesText" }) N(text, target);

		var unlock = N("unlockPopup", canvas, true, 0, -800);
		foreach (var menu in new[] { "AtmMenu", "BarCodeMenu", "NFCMEnu" }) N(menu, unlock, false);
		Click(N("BuyNowBtn", unlock), lts.BuyNow);
		Click(N("BuyLaterBtn", unlock), lts.BuyLater);
		Click(N("NotEnoughClose", N("NotEnoughObj", canvas, false)), lts.CloseButtonNotEnough);

		var shop = N("StorePopup", canvas, true, 0, -800);
		Click(N("CoinsSelect", shop), store.coinsClicked, store.PlayScalingPingPongStart);
		Click(N("PowerupSelect", shop), store.powerUpsClicked);
		Click(N("MachinesSelect", shop), store.machinesClicked);
		var storeBack = N("backButtonStore", shop, false);
		Click(storeBack, () => lts.BackButtonStore(R(storeBack)));
		var storeClose = N("CloseButtonStore", shop);
		Click(storeClose, () => lts.CloseButtonStore(R(storeClose)));
		Click(N("coin1", shop, false), store.coin1Clicked);
		Click(N("coin2", shop, false), store.coin2Clicked);
		Click(N("coin3", shop, false), store.coin3Clicked);
		Click(N("specialCoins", shop, false), store.specialButtonClicked);
		Click(N("bag", shop, false), store.bagClicked);
		Click(N("robot", shop, false), store.robotClicked);
		Click(N("candy", shop, false), store.candyClicked);
		// Each machine entry gets a Buy button wired to its own store handler and a hidden Owned
		// marker, for example creditcardBuy and creditcardOwned.
		foreach (var (machine, buy) in new (string, Action)[] { ("creditcard", store.creditCardClicked), ("barcode", store.barCodeClicked), ("nfc", store.nfcClicked) })
		{
			var item = N(machine, shop, false);
			Click(N(machine + "Buy", item), buy);
			N(machine + "Owned", item, false);
		}
		var special = N("SpecialPopup", canvas, true, 0, -800);
		N("TimerObj", special);
		Click(N("SpecialBuyBtn", special), store.specialOfferClicked);
		var specialClose = N("CloseButtonSpecial", special);
		Click(specialClose, () => store.CloseButtonSpecial(R(specialClose)));

		var pause = N("PausePopup", canvas, false, 0, -800);
		Click(N("ResumeBtn", pause), lts.ResumeButton);
		Click(N("RestartBtn", pause), lts.RestartButton);
		Click(N("HomeBtn", pause), lts.HomeButton);
		var closePause = N("CloseButtonPause", pause);
		Click(closePause, () => lts.CloseButton(R(closePause)));
		var setting = N("settingPopup", canvas, false, 0, -800);
		lts.SoundBtn = N("SoundBtn", setting);
		Click(lts.SoundBtn, () => lts.SoundButton(R(lts.SoundBtn)));
		lts.MusicBtn = N("MusicBtn", setting);
		Click(lts.MusicBtn, () => lts.musicButton(R(lts.MusicBtn)));
		Click(N("RateUsBtn", setting), lts.RateUsClicked);
		var closeSetting = N("CloseButtonSetting", setting);
		Click(closeSetting, () => lts.CloseButton(R(closeSetting)));

		var save = N("SaveMePopup", canvas, true, 0, -800);
		// GreenBar starts empty, with a fill of 0.
		N("GreenBar", save).GetComponent<Image>().fillAmount = 0;
		Click(N("SaveBtn", save), calc.SaveWithCandy);
		var failed = N("LevelFailed", canvas, true, 0, -800);
		Click(N("FailRestartBtn", failed), lts.RestartButton);
		Click(N("FailHomeBtn", failed), lts.HomeButton);
		var complete = N("LevelComplete", canvas, true, 0, -800);
		// The three stars start at scale zero.
		for (int star = 1; star <= 3; star++) N("Star" + star, complete).transform.localScale = Vector3.zero;
		N("CoinsGotText", complete);
		Click(N("LevelDoneBtn", complete), calc.LevelDoneButton);
		Click(N("LevelSelectionBtn", complete), calc.LevelSelectionButton);
		Click(N("FreeCoinsBtn", complete), calc.FreeRewardedCoinsClick);
		var particles = N("CompleteParticle", canvas);
		for (int i = 0; i < 4; i++) N("Emitter" + i, particles).AddComponent<ParticleEmitter>();
		calc.LoadingScreen = LoadingScreen(canvas);

		// Gives Dollar1 to Cent50 to every CustomerAmountCollision and ReturnAmountCollision: the
		// six cash box slots, the ATM scanner, the NFC machine and the wallet. Those types
		// therefore need all twelve public fields.
		foreach (var script in Engine.All().SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(m => m is CustomerAmountCollision || m is ReturnAmountCollision))
			foreach (var (field, prefab) in NoteFields.Concat(CoinFields).Zip(change))
				script.GetType().GetField(field).SetValue(script, prefab);
		// The bag and the barcode scanner share the same three item prefabs as calc.PurchaseItem.
		foreach (var detector in new[] { bag, scanner }) detector.GetComponent<CollisionDetection>().PurchaseItem = items;
		// Fill runs after all the hand wiring, so it fills only what is still empty.
		Fill();
	}

	/// <summary>
	/// This is Host's lookup, so the top-bar handlers find buttons the same active-first way the
	/// player's commands do.
	/// </summary>
	static GameObject Named(string name) => Host.Named(name);
}
