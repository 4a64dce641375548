/*
 * Runs an in-game store panel. Its buttons switch which item groups are shown and spend a coin
 * balance kept in PlayerPrefs on consumable items and one-time machine unlocks. They also start
 * Android in-app purchases, and a success callback then credits coins and items. Bag, robot and
 * candy counts and the machine flags are stored per category by appending
 * StaticVariables.CatergorySelect to the key, and the on-screen texts are re-read from PlayerPrefs
 * after each write. The popups slide in and out through coroutines that add a tween component,
 * wait for it and destroy it; opening the store pauses the game with Time.timeScale 0, while the
 * special-offer countdown uses unscaled time and keeps running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GSSAndroidInApp;
using System.Collections.Generic;
/// <summary>
/// Implements IinAppPurchaseEvents so that this component can be passed as the listener to
/// AndroidInAppPurchases.PurchaseItem, and PurchaseSuccessful handles the completed SKUs.
/// </summary>
public class StoreScript : MonoBehaviour,IinAppPurchaseEvents {
	public GameObject coin1,coin2,coin3,specialCoins,bag,robot,candy,creditcard,barcode,nfc,TopBagsText,TopRobotsText,TopCandiesText,TapSound,SpecialPopup;
	/// <summary>
	/// Gates the countdown in Update: specialButtonClicked sets it to true, and both close methods
	/// set it back to false.
	/// </summary>
	bool StartTime;
	public GameObject CoinsSelect,PowerupSelect,MachinesSelect,backButtonStore,TotalCoins,NotEnoughObj,ATMIcon,NFCIcon,BarCodeMachineIcon,ScreenMonitor,StorePopup,TransBG,LevelTarget,TimerObj;
	void Start(){
		// Counts are read per category, so with CatergorySelect 2 the keys are "Bags2", "Robot2"
		// and "Candy2"; keys never written read as 0.
		TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt("Bags" + StaticVariables.CatergorySelect).ToString ();
		TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect).ToString ();
		TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect).ToString ();
	}
	void Update(){
		// The countdown only runs while the offer popup has set StartTime and time remains. It
		// uses unscaledDeltaTime, so it keeps ticking after StorePopupAnimation sets
		// Time.timeScale to 0.
		if (StaticVariables.clockTime > 0 && StartTime == true) {
			StaticVariables.clockTime -= Time.unscaledDeltaTime;
			// The remaining time is truncated to whole seconds before splitting, so 125.7 becomes
			// 125, giving min 2 and sec 5, which is shown as "02:05".
			float sec = (int)StaticVariables.clockTime % 60;
			float min = (int)StaticVariables.clockTime / 60;
			Debug.Log ("Minutes:" + min + " Seconds:" + sec);
			if (TimerObj.GetComponent<Text> ().enabled) {
				TimerObj.GetComponent<Text> ().text = min.ToString ("00") + ":" + sec.ToString ("00");
			}
			// When the clock reaches zero, the offer is hidden and time is unpaused before
			// closing. PopupReverseSpecialOffer waits with WaitForSeconds, which counts scaled
			// time and would not advance at timeScale 0.
			if (StaticVariables.clockTime <= 0) {
				specialCoins.SetActive (false);
				Time.timeScale = 1;
				CloseButtonSpecialMethod ();
			}
		}
	}
	public void coinsClicked(){
        // A stored "Sound" value of 0 means sound is on, and a missing key also reads as 0, so
        // taps are audible by default. Every button handler below starts with this same check.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
		TapSound.GetComponent<AudioSource> ().Play ();
        }
        // Shows the three coin packs and hides the category selectors and every other item group,
        // turning the panel into the coin tab with a back button.
        coin1.SetActive (true);
		coin2.SetActive (true);
		coin3.SetActive (true);
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
		backButtonStore.SetActive (true);
		// The special offer tile appears only from level 3 onward and only while
		// StaticVariables.SpecialOfferVisible is still true; CloseButtonSpecialMethod clears that
		// flag.
		if(StaticVariables.CurrentLevel >= 3 && StaticVariables.SpecialOfferVisible)
		specialCoins.SetActive (true);
		bag.SetActive (false);
		robot.SetActive (false);
		candy.SetActive (false);
		creditcard.SetActive (false);
		barcode.SetActive (false);
		nfc.SetActive (false);
	}
	public void powerUpsClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Shows the power-up tab (bag, robot, candy) and hides the coin and machine groups,
        // including the special offer tile.
        bag.SetActive (true);
		robot.SetActive (true);
		candy.SetActive (true);
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
		backButtonStore.SetActive (true);
		coin1.SetActive (false);
		coin2.SetActive (false);
		coin3.SetActive (false);
		specialCoins.SetActive (false);
		creditcard.SetActive (false);
		barcode.SetActive (false);
		nfc.SetActive (false);
	}
	public void machinesClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Shows the machine tab (credit card, barcode, NFC) and hides all other groups and the
        // selectors.
        creditcard.SetActive (true);
		barcode.SetActive (true);
		nfc.SetActive (true);
		backButtonStore.SetActive (true);
		coin1.SetActive (false);
		coin2.SetActive (false);
		coin3.SetActive (false);
		specialCoins.SetActive (false);
		bag.SetActive (false);
		robot.SetActive (false);
		candy.SetActive (false);
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
	}
	public void PlayScalingPingPongStart()
	{
		StartCoroutine("PlayScalingPingPong",specialCoins.gameObject);
	}
	/// <summary>
	/// Pulses the target between scale 1 and 1.1 in a ping-pong loop of 0.1 seconds for about 0.4
	/// seconds. It then disables and removes the tween so a later call can add a fresh one.
	/// </summary>
	IEnumerator PlayScalingPingPong(GameObject image)
	{
		yield return new WaitForSeconds(0.01f);
		image.AddComponent<TweenScale>();
		image.GetComponent<TweenScale>().from = new Vector2(1,1);
		image.GetComponent<TweenScale>().to = new Vector2(1.1f,1.1f);
		image.GetComponent<TweenScale>().duration = 0.1f;
		image.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		image.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		image.GetComponent<TweenScale>().enabled = false;
		Destroy(image.GetComponent<TweenScale>());
	}
	public void coin1Clicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // A pack is requested only while its "isPurchased…" flag reads 0. The flag is not written
        // in this class, so the guard depends on whatever stores it elsewhere.
        if(PlayerPrefs.GetInt("isPurchased100Coins") == 0)
        {
		AndroidInAppPurchases.PurchaseItem ("com.syrinia.supermarket.cashier.cash.register.grocery.100coins", this);
		}
	}
	public void coin2Clicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("isPurchased500Coins") == 0)
        {
            AndroidInAppPurchases.PurchaseItem ("com.syrinia.supermarket.cashier.cash.register.grocery.500coins", this);
		}
	}
	public void coin3Clicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("isPurchased1000Coins") == 0)
        {
		AndroidInAppPurchases.PurchaseItem ("com.syrinia.supermarket.cashier.cash.register.grocery.1000coins",this);
		}
	}
	public void specialOfferClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("isPurchasedSpecialOffer") == 0)
        {
		AndroidInAppPurchases.PurchaseItem ("com.syrinia.supermarket.cashier.cash.register.grocery.special",this);
		}
	}
	public void bagClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Each power-up costs a fixed coin price. "a > 9" means at least 10 coins, so a balance of
        // 25 becomes 15 and the category's bag count rises by one. Too few coins only shows the
        // not-enough popup.
        int a = PlayerPrefs.GetInt ("TotalCoins");
		if (a>9) {
			print ("Coins B" + a);
			int b = PlayerPrefs.GetInt ("Bags" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Bags" + StaticVariables.CatergorySelect, (b + 1));
			PlayerPrefs.SetInt ("TotalCoins", (a - 10));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CatergorySelect).ToString ();
		} else {
			NotEnoughObj.SetActive (true);
		}
	}
	public void robotClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        int a = PlayerPrefs.GetInt ("TotalCoins");
		// A robot costs 400 coins; the check "a > 399" accepts a balance of exactly 400, leaving
		// 0.
		if (a>399) {
			int b = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Robot" + StaticVariables.CatergorySelect, (b + 1));
			PlayerPrefs.SetInt ("TotalCoins", (a - 400));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect).ToString ();
		} else {
			NotEnoughObj.SetActive (true);
		}
	}
	public void candyClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        int a = PlayerPrefs.GetInt ("TotalCoins");
		// A candy costs 200 coins; for example, a balance of 350 leaves 150 and adds one candy to
		// the current category.
		if (a>199) {
			int b = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Candy" + StaticVariables.CatergorySelect, (b + 1));
			PlayerPrefs.SetInt ("TotalCoins", (a - 200));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect).ToString ();
		} else {
			NotEnoughObj.SetActive (true);
		}
	}
	public void creditCardClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // A machine is a one-time unlock per category, with its flag key ending in 1, 2 or 3. If
        // the category is outside 1 to 3, or the flag is already 1, nothing happens, not even the
        // not-enough popup. The credit card costs 500 coins.
        int a = PlayerPrefs.GetInt ("TotalCoins");
		if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt("AtmCard1") == 0) {
			if (a > 499) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 500));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("AtmCard1",1);
				ATMIcon.SetActive(true);
				// This relies on the item's child order: child 1 is an owned marker that gets
				// shown, and child 0 holds the buy Button, which is disabled so it cannot be
				// bought twice.
				creditcard.transform.GetChild(1).gameObject.SetActive(true);
				creditcard.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt("AtmCard2") == 0) {
			if (a > 499) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 500));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("AtmCard2",1);
				ATMIcon.SetActive(true);
				creditcard.transform.GetChild(1).gameObject.SetActive(true);
				creditcard.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt("AtmCard3") == 0) {
			if (a > 499) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 500));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("AtmCard3",1);
				ATMIcon.SetActive(true);
				creditcard.transform.GetChild(1).gameObject.SetActive(true);
				creditcard.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		}
	}
	public void barCodeClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // The barcode machine costs 700 coins per category. Besides its icon, buying it also hides
        // ScreenMonitor.
        int a = PlayerPrefs.GetInt ("TotalCoins");
        print("Bar Code Click" + PlayerPrefs.GetInt("BarCode1"));
        if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt("BarCode1") == 0) {
			if (a > 699) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 700));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("BarCode1",1);
				ScreenMonitor.SetActive(false);
				BarCodeMachineIcon.SetActive(true);
				barcode.transform.GetChild(1).gameObject.SetActive(true);
				barcode.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
				} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt("BarCode2") == 0) {
			if (a > 699) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 700));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("BarCode2",1);
				ScreenMonitor.SetActive(false);
				BarCodeMachineIcon.SetActive(true);
				barcode.transform.GetChild(1).gameObject.SetActive(true);
				barcode.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
				} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt("BarCode3") == 0) {
			if (a > 699) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 700));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("BarCode3",1);
				ScreenMonitor.SetActive(false);
				BarCodeMachineIcon.SetActive(true);
				barcode.transform.GetChild(1).gameObject.SetActive(true);
				barcode.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
				} else {
				NotEnoughObj.SetActive (true);
			}
		}
	}
	public void nfcClicked(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // The NFC machine costs 1000 coins per category; "a > 999" accepts exactly 1000, leaving
        // 0.
        int a = PlayerPrefs.GetInt ("TotalCoins");
		if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt("NFC1") == 0) {
			if (a > 999) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 1000));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("NFC1",1);
				NFCIcon.SetActive(true);
				nfc.transform.GetChild(1).gameObject.SetActive(true);
				nfc.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt("NFC2") == 0) {
			if (a > 999) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 1000));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("NFC2",1);
				NFCIcon.SetActive(true);
				nfc.transform.GetChild(1).gameObject.SetActive(true);
				nfc.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt("NFC3") == 0) {
			if (a > 999) {
				PlayerPrefs.SetInt ("TotalCoins", (a - 1000));
				TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				PlayerPrefs.SetInt("NFC3",1);
				NFCIcon.SetActive(true);
				nfc.transform.GetChild(1).gameObject.SetActive(true);
				nfc.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
			} else {
				NotEnoughObj.SetActive (true);
			}
		}
	}
	void clickEventFunction(){
	}
	/// <summary>
	/// Credits a completed purchase by exact SKU match, and unknown SKUs are ignored. Coin packs
	/// add 100, 500 or 1000 to TotalCoins, refresh the coin text and pass an event name to
	/// FlurryAnalyticsCheck.StartFlurry.
	/// </summary>
	public void PurchaseSuccessful(string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.supermarket.cashier.cash.register.grocery.100coins") 
		{ 
			int a = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (a + 100));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			FlurryAnalyticsCheck.StartFlurry ("100CoinsPurchased");
		} 
		else if (SKU == "com.syrinia.supermarket.cashier.cash.register.grocery.500coins") 
		{
			int a = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (a + 500));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			FlurryAnalyticsCheck.StartFlurry ("500CoinsPurchased");
		}
		else if (SKU == "com.syrinia.supermarket.cashier.cash.register.grocery.1000coins") 
		{
			int a = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (a + 1000));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			FlurryAnalyticsCheck.StartFlurry ("1000CoinsPurchased");
		} 
		else if (SKU == "com.syrinia.supermarket.cashier.cash.register.grocery.special")
		{
			// The special offer adds 500 coins plus 5 bags, 3 robots and 3 candies, all to the
			// category selected at callback time. All four texts are then refreshed from the
			// stored values.
			int a = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", (a + 500));
			int b = PlayerPrefs.GetInt ("Bags" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Bags" + StaticVariables.CatergorySelect, (b + 5));
			int c = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Robot" + StaticVariables.CatergorySelect, (c + 3));
			int d = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect);
			PlayerPrefs.SetInt ("Candy" + StaticVariables.CatergorySelect, (d + 3));
			TopBagsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags" + StaticVariables.CatergorySelect).ToString ();
			TopRobotsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect).ToString ();
			TopCandiesText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect).ToString ();
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			FlurryAnalyticsCheck.StartFlurry ("SpecialOfferPurchased");
		}
	}
	public void BagsButtonTop(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Opens the store on the power-up tab. StoreAnim does the same steps, and both end in
        // StorePopupAnimation, which pauses the game.
        bag.SetActive (true);
		robot.SetActive (true);
		candy.SetActive (true);
		coin1.SetActive (false);
		coin2.SetActive (false);
		coin3.SetActive (false);
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
		specialCoins.SetActive (false);
		FlurryAnalyticsCheck.StartFlurry ("StoreNew");
		StartCoroutine ("StorePopupAnimation",StorePopup);
	}
	public void CoinsButton(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Opens the store on the coin tab, with the same level and visibility gate for the special
        // offer tile as coinsClicked.
        bag.SetActive (false);
		robot.SetActive (false);
		candy.SetActive (false);
		if(StaticVariables.CurrentLevel >= 3 && StaticVariables.SpecialOfferVisible)
		specialCoins.SetActive (true);
		FlurryAnalyticsCheck.StartFlurry ("StoreNew");
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
		coin1.SetActive (true);
		coin2.SetActive (true);
		coin3.SetActive (true);
		StartCoroutine ("StorePopupAnimation",StorePopup);
	}
	public void StoreAnim(){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        bag.SetActive (true);
		robot.SetActive (true);
		candy.SetActive (true);
		coin1.SetActive (false);
		coin2.SetActive (false);
		coin3.SetActive (false);
		CoinsSelect.SetActive (false);
		PowerupSelect.SetActive (false);
		MachinesSelect.SetActive (false);
		specialCoins.SetActive (false);
		FlurryAnalyticsCheck.StartFlurry ("StoreNew");
		StartCoroutine ("StorePopupAnimation",StorePopup);
	}
	/// <summary>
	/// Waits 0.4 seconds, shows the dim background, then slides the popup up to y 20 over 0.3
	/// seconds and settles it at the origin over 0.1 seconds. Each leg adds its own TweenPosition
	/// starting from the current local position.
	/// </summary>
	IEnumerator StorePopupAnimation(GameObject image){
		yield return new WaitForSeconds (0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition> ().duration = 0.3f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.3f);
		// Destroy is deferred to the end of the frame, so the 0.02 second wait lets the old tween
		// go before the next AddComponent. Without it, GetComponent could return the old tween
		// instead of the new one.
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition> ());
		// Freezing scaled time here pauses gameplay while the store is open. Any later coroutine
		// that uses WaitForSeconds will stall until timeScale is raised again.
		Time.timeScale = 0;
	}
	/// <summary>
	/// Resets the timer text and starts the countdown, but does not set clockTime, which must
	/// already hold the remaining seconds. When the store was not opened from the level target, the
	/// offer popup snaps to the origin; otherwise it slides in with SpecialOfferPopupAnimation.
	/// </summary>
	public void specialButtonClicked(){
		TimerObj.GetComponent<Text> ().text = "10:00";
		StartTime = true;
		if (StaticVariables.StoreFromTarget == false) {
			SpecialPopup.transform.localPosition = new Vector3 (0, 0, 0);
			StorePopup.SetActive (false);
			LevelTarget.SetActive (false);
		} else 
		{
			StorePopup.SetActive (false);
			LevelTarget.SetActive (false);
			StartCoroutine ("SpecialOfferPopupAnimation",SpecialPopup.gameObject);
		}
	}
	/// <summary>
	/// Follows the same rise-and-settle motion as StorePopupAnimation but leaves Time.timeScale
	/// unchanged.
	/// </summary>
	IEnumerator SpecialOfferPopupAnimation(GameObject image){
		yield return new WaitForSeconds (0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition> ().duration = 0.3f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.3f);
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition> ());
	}
	/// <summary>
	/// Closes the offer without hiding it for good and stops the countdown, keeping clockTime as it
	/// is. When the store was not opened from the target, the offer is moved off-screen to y -800
	/// and the store popup is shown again; otherwise the reverse animation does this.
	/// </summary>
	public void CloseButtonSpecial(RectTransform image){
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        StaticVariables.PauseGamePlay = false;
		StartTime = false;
		if (StaticVariables.StoreFromTarget == false) {
			SpecialPopup.transform.localPosition = new Vector3 (0, -800f, 0);
			StorePopup.SetActive (true);
		} else {
			StartCoroutine ("PopupReverseSpecialOffer",SpecialPopup.gameObject);
		}
	}
	/// <summary>
	/// Closes the offer for good by clearing SpecialOfferVisible, so the coin tab stops showing its
	/// tile. This is also the path Update takes when the timer expires. In the non-target case it
	/// also moves the store popup off-screen and hides the dim background.
	/// </summary>
	public void CloseButtonSpecialMethod()
	{
		StaticVariables.SpecialOfferVisible = false;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        StaticVariables.PauseGamePlay = false;
		StaticVariables.SpecialOfferVisible = false;
		StartTime = false;
		if (StaticVariables.StoreFromTarget == false) {
			SpecialPopup.transform.localPosition = new Vector3 (0, -800f, 0);
			StorePopup.transform.localPosition = new Vector3 (0, -800f, 0);
			TransBG.SetActive (false);
			StorePopup.SetActive (true);
		} else {
			StartCoroutine ("PopupReverseSpecialOffer",SpecialPopup.gameObject);
		}
	}
	/// <summary>
	/// Bumps the popup up to y 20 over 0.1 seconds, then slides it down to y -800 over 0.4 seconds.
	/// Only after that does it restore the store popup, and the level target if the store came from
	/// there.
	/// </summary>
	IEnumerator PopupReverseSpecialOffer(GameObject image){
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds(0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3(0,-800f,0);
		image.GetComponent<TweenPosition> ().duration = 0.4f;
		image.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(0.4f);
		Destroy (image.GetComponent<TweenPosition> ());
		StorePopup.SetActive (true);
		if (StaticVariables.StoreFromTarget) {
			LevelTarget.SetActive (true);
		} 
	}
}
