/*
 * Runs one checkout level of a shop-till game. Customers arrive one at a time and an item is
 * spawned for each. The player keys its price on an on-screen keypad, or a bar-code layout is used
 * instead, and then takes payment by cash, card or phone. Each customer is scored by how much of
 * their patience bar is left. Control passes from StartButton to the FirstCustomerIn coroutine,
 * then through keypad input (button1Clicked, dotClick, IsCheckInputAndSetHint, PlusButton),
 * CustomerTap and TotalButton or the card keypad, and on to NewCustomerCome. NewCustomerCome
 * either brings the next customer or ends the level with stars, unlocks and a popup. Nearly all
 * state is shared through StaticVariables and through PlayerPrefs keys suffixed with the category
 * number 1–3, and the per-category BarCode flag picks the calculator or bar-code path at almost
 * every step. CustomerDuration runs once a second through InvokeRepeating to drain the patience
 * bar, and opens a save-me popup when the bar runs low.
 */
using ChartboostSDK;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

/// <summary>
/// MonoBehaviour for the gameplay scene. Unity calls Start and OnDestroy, and UI buttons call the
/// public methods. Most coroutines and repeating invokes are started by string name, so
/// CancelInvoke and StopCoroutine calls must use the same strings. Fields marked public are
/// assigned in the inspector, and the code assumes every one of them is set.
/// </summary>
public class calculationScript : MonoBehaviour {

	/// <summary>
	/// Calculator is the price keypad panel. Start shows ScreenMonitor or BarCodeMachine depending
	/// on the category's BarCode flag. TextObj shows the number being typed, and BillTextShow and
	/// BillTextScreen show the running bill. WrongAmountText, while active, blocks PlusButton until
	/// ClearButton hides it.
	/// </summary>
	public GameObject Calculator, ScreenMonitor, BarCodeMachine, TextObj, ReturnCalText, ReturnTextObj, BillTextShow, BillTextScreen, WrongAmountText;
	/// <summary>
	/// PurchaseItem is indexed by category minus one: 0 for the Grocery sprites, 1 for Toilatery, 2
	/// for Toy. NextCustomer is indexed by RandomCustomer minus one, and RandomCustomer ranges from
	/// 1 to 3, so the array needs at least three prefabs.
	/// </summary>
	public GameObject[] PurchaseItem, NextCustomer;
	/// <summary>
	/// The eleven keypad buttons are always enabled or disabled as a group: by ResetButtonTouch,
	/// PlusButton, IsCheckInputAndSetHint and OkButton.
	/// </summary>
	public GameObject Button0, Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, ButtonDot;
	public GameObject TotalCoins, LevelNo;
	public GameObject CustomerTarget;
	private bool Customer1Purchased, Customer2Purchased, Customer3Purchased;
	public GameObject popup1, ReturnBarCodeText, ReturnBarText;
	/// <summary>
	/// Set when a rewarded video is requested and cleared by the first completion callback, so only
	/// a request made by this instance pays out.
	/// </summary>
	bool CallBackBool;

	public GameObject LevelTarget, TransBG;

	public GameObject TapSound;


	/// <summary>
	/// GOBJ receives the "StoreAnim" message whenever a candy or robot is needed but the player has
	/// none left. RobotTopText and CandyTopText show the per-category counts from PlayerPrefs.
	/// </summary>
	public GameObject GOBJ, RobotTopText, CandyTopText,NoOfCustomersDoneText;
	/// <summary>
	/// The customer currently being served. Child 1 of its prefab is the patience bar Image and
	/// child 2 is animated while the customer leaves, so every customer prefab needs that child
	/// order.
	/// </summary>
	private GameObject NextNEwCustomer;
	/// <summary>
	/// TotalCount is the number typed so far on either keypad, since the card keypad reuses it.
	/// DotFactor is 1 before the dot and is multiplied by 10 for each digit typed after it, giving
	/// the place value of the next digit.
	/// </summary>
	private float TotalCount = 0f, DotFactor = 1f;
	/// <summary>
	/// DotUse turns true once the dot is pressed, so a second dot is ignored. plusButtonTouchEnable
	/// turns false once the cash note amount has been typed correctly, which blocks PlusButton
	/// until TotalButton turns it back on.
	/// </summary>
	private bool DotUse = false, plusButtonTouchEnable = true;
	/// <summary>
	/// The running bill for the current customer: the sum of the item prices PlusButton has
	/// accepted. TotalButton, NewCustomerCome and the card branch of CustomerTap reset it to zero.
	/// </summary>
	private float LastCount;
	/// <summary>
	/// Number of keys pressed since the last reset, the dot included. IsCheckInputAndSetHint uses
	/// it as the 1-based position of the expected character in the price string.
	/// </summary>
	public int TotalDigitsInput;
	public GameObject ItemsObject, TotalButtonObj,ClearButtonOBj;
	public GameObject ShopperBag;
	/// <summary>
	/// CustomerHave is the note value the customer pays with. CustomerTap picks it from the bill,
	/// and it starts at 10. ReturnAmount is CustomerHave minus the bill, the change that
	/// TotalButton displays.
	/// </summary>
	private float CustomerHave = 10f, ReturnAmount;
	private int ReturnCountDigit;
	public GameObject LevelComplete, LevelFail,SaveMePopup;
	public GameObject CashSlip, CashSlip2,CustomerCollection, CoinsParticle, BagsTopText, BagsTargetText, CompleteParticle;
	/// <summary>
	/// CoinsEarnedCustomer holds the coins for the customer being scored and is reset to zero after
	/// use. NoOFSTars is 0–3 and tells CompletePopupAnimation how many star children to reveal.
	/// TotalCoinsforCustomers is the highest coin total the level allows.
	/// </summary>
	private int CoinsEarnedCustomer, NoOFSTars, TotalCoinsforCustomers;
	public GameObject CoinsGotText,StarsSound,GreenBar;
	public GameObject CashBox;
	/// <summary>
	/// The character expected after the last correct key. It is kept between calls, and when no
	/// further character exists it keeps its previous value.
	/// </summary>
	private string newString;
	public GameObject wrongPressSound;

	public GameObject wallet, popup2, popup3, popup4, popup5, popup6;
	public GameObject AtmScannerIcon, NFCIcon,creditCard,creditCard2, nfcMobile;
	/// <summary>
	/// AmountPopup and walletHaveDollars are both indexed by the 0–14 band index chosen in
	/// CustomerTap and TotalButton, so each needs fifteen entries in the same band order.
	/// </summary>
	public GameObject[] AmountPopup;
	public GameObject[] walletHaveDollars;
	public GameObject AtmTextOBj, AtmCalculator, TotalPriceText, ItemPriceText;
	public GameObject HintObj,ShopperHint,BarCodeHint,CashCollectHint,CashCollectHint2,CreditCard3Pref,CreditCardReturnHint,creditCardHint, nfcMobileHint,CustomerPoint,CashReturnHint2,creditSlipHint,CashReturnHint,cashSlipHint,cashSlipHint2;
	/// <summary>
	/// Direction flags for the two loading-frame ping-pong animations. True means the frame number
	/// counts up.
	/// </summary>
	private bool PlayForward2 = true, PlayForward = true;
	public GameObject FAdeObj,LoadingScreen;
	/// <summary>
	/// Current frame of the second loading character. Frames start at 0 and loadingAnim2 keeps them
	/// between 1 and 7.
	/// </summary>
	private int loadingAnimNo2;
	public GameObject loadingChar2;
	/// <summary>
	/// Current frame of the first loading character. loadingAnim keeps it between 1 and 16.
	/// </summary>
	private int loadingAnimNo;
	public GameObject loadingChar;


	/// <summary>
	/// Fades the scene in and fills the coin, level and customer-target labels. It then shows
	/// either the keypad monitor or the bar-code machine for the selected category. Level tables
	/// are read at CurrentLevel - 1, so CurrentLevel must be at least 1. A category outside 1–3
	/// shows neither panel.
	/// </summary>
	void Start () {
		FAdeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		// TotalCoins is the persistent coin balance that rewarded videos and served customers add
		// to.
		TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		LevelNo.GetComponent<Text> ().text = StaticVariables.CurrentLevel.ToString ();
		CustomerTarget.GetComponent<Text> ().text = StaticVariables.TotalCusomtersInLevel [StaticVariables.CurrentLevel - 1].ToString ();
		if (StaticVariables.CatergorySelect == 1) {
			// A BarCode value of 0 shows the keypad monitor, and any other value shows the
			// bar-code machine. The rest of the class tests for exactly 0 and exactly 1.
			if (PlayerPrefs.GetInt ("BarCode1") == 0) {
				ScreenMonitor.SetActive (true);
			} else {
				BarCodeMachine.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (PlayerPrefs.GetInt ("BarCode2") == 0) {
				ScreenMonitor.SetActive (true);
			} else {
				BarCodeMachine.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (PlayerPrefs.GetInt ("BarCode3") == 0) {
				ScreenMonitor.SetActive (true);
			} else {
				BarCodeMachine.SetActive (true);
			}
		}
	}

	/// <summary>
	/// For Free Coins Button Clicked
	/// </summary>


	public void FreeRewardedCoinsClick(){
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			Chartboost.showRewardedVideo (CBLocation.Default);
			// The handler is subscribed once per instance and removed in OnDestroy. CallBackBool
			// ensures one reward per request.
			Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			CallBackBool = true;
		} else {
			Debug.Log ("Rewarded Video is not ready");

			// The options object is built even when the Unity Ads placement turns out not to be
			// ready, in which case it is discarded.
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;


			if (Advertisement.IsReady ("rewardedVideo")) {
				Advertisement.Show ("rewardedVideo", options);
			}
		}
	}

	/// <summary>
	/// Chartboost completion handler. The reward argument is ignored: a fixed 15 coins is added to
	/// TotalCoins and the label is refreshed. Because CallBackBool is cleared on first use, a
	/// second completion event for the same request adds nothing.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		if (CallBackBool) {
			CallBackBool = false;

			PlayerPrefs.SetInt ("TotalCoins", (PlayerPrefs.GetInt ("TotalCoins") + 15));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			Debug.Log ("Completed video with reward: " + " 15 Coins");
		}

	}
	/// <summary>
	/// The completion event is static, so without this unsubscribe it would keep a reference to
	/// this destroyed component and still call its handler.
	/// </summary>
	void OnDestroy ()
	{
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}
	/// <summary>
	/// Unity Ads callback. Only Finished grants the 15 coins. Skipped and Failed are logged and
	/// change nothing.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:

			Debug.Log ("Video completed. User rewarded credits.");
			PlayerPrefs.SetInt ("TotalCoins", (PlayerPrefs.GetInt ("TotalCoins") + 15));
			TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();


			break;

		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;

		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			break;
		}
	}

	/// <summary>
	/// Starts the process of level gameplay
	/// </summary>
	public void StartButton(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		StaticVariables.PauseGamePlay = false;

		StaticVariables.StoreFromTarget = false;
		TransBG.SetActive (false);
		LevelTarget.SetActive (false);
		// Started by name, so StopCoroutine("FirstCustomerIn") could stop it. The coroutine waits
		// 0.3 s before it spawns anything.
		StartCoroutine ("FirstCustomerIn");
		TextObj.GetComponent<Text> ().text = TotalCount.ToString ();
		print ("Current Level" + StaticVariables.CurrentLevel + "Catergory Type:" + StaticVariables.CatergorySelect);
		if (StaticVariables.CatergorySelect == 1) {
			
			if (PlayerPrefs.GetInt ("BarCode1") == 1) {
				
				print ("CashBox PositionChange");
				RectTransform rt1 = CashBox.GetComponent<RectTransform> ();
				// With both anchors at the parent's centre, the object keeps a fixed offset from
				// that centre when the canvas resizes, and the local position set next is measured
				// from it.
				rt1.anchorMin = new Vector2 (0.5f, 0.5f);
				rt1.anchorMax = new Vector2 (0.5f, 0.5f);
				CashBox.transform.localPosition = new Vector2 (-293f, -204);


				// GameObject.Find only returns active objects, so ReturnRupees must be active and
				// uniquely named here, or GetComponent is called on null.
				RectTransform rt2 = GameObject.Find ("ReturnRupees").GetComponent<RectTransform> ();
				rt2.anchorMin = new Vector2 (0.5f, 0.5f);
				rt2.anchorMax = new Vector2 (0.5f, 0.5f);
				GameObject.Find ("ReturnRupees").transform.localPosition = new Vector2 (-245f, -225f);



				RectTransform rt3 = popup4.GetComponent<RectTransform> ();
				rt3.anchorMin = new Vector2 (0.5f, 0.5f);
				rt3.anchorMax = new Vector2 (0.5f, 0.5f);
				popup4.transform.localPosition = new Vector2 (-285f, 200f);
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (PlayerPrefs.GetInt ("BarCode2") == 1) {

				print ("CashBox PositionChange");
				RectTransform rt1 = CashBox.GetComponent<RectTransform> ();
				rt1.anchorMin = new Vector2 (0.5f, 0.5f);
				rt1.anchorMax = new Vector2 (0.5f, 0.5f);
				CashBox.transform.localPosition = new Vector2 (-293f, -204);


				RectTransform rt2 = GameObject.Find ("ReturnRupees").GetComponent<RectTransform> ();
				rt2.anchorMin = new Vector2 (0.5f, 0.5f);
				rt2.anchorMax = new Vector2 (0.5f, 0.5f);
				GameObject.Find ("ReturnRupees").transform.localPosition = new Vector2 (-245f, -225f);



				RectTransform rt3 = popup4.GetComponent<RectTransform> ();
				rt3.anchorMin = new Vector2 (0.5f, 0.5f);
				rt3.anchorMax = new Vector2 (0.5f, 0.5f);
				popup4.transform.localPosition = new Vector2 (-285f, 200f);
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (PlayerPrefs.GetInt ("BarCode3") == 1) {
				
				print ("CashBox PositionChange");
				RectTransform rt1 = CashBox.GetComponent<RectTransform> ();
				rt1.anchorMin = new Vector2 (0.5f, 0.5f);
				rt1.anchorMax = new Vector2 (0.5f, 0.5f);
				CashBox.transform.localPosition = new Vector2 (-293f, -204);


				RectTransform rt2 = GameObject.Find ("ReturnRupees").GetComponent<RectTransform> ();
				rt2.anchorMin = new Vector2 (0.5f, 0.5f);
				rt2.anchorMax = new Vector2 (0.5f, 0.5f);
				GameObject.Find ("ReturnRupees").transform.localPosition = new Vector2 (-245f, -225f);



				RectTransform rt3 = popup4.GetComponent<RectTransform> ();
				rt3.anchorMin = new Vector2 (0.5f, 0.5f);
				rt3.anchorMax = new Vector2 (0.5f, 0.5f);
				popup4.transform.localPosition = new Vector2 (-285f, 200f);
			}
		}
	}

	/// <summary>
	/// Spends one candy from the category's count to refill the current customer's patience bar to
	/// full and turn it green. The pressed button is disabled for 5 s by buttonEnable so repeated
	/// taps cannot spend several at once. With no candy left it sends StoreAnim instead. With candy
	/// but no customer present, nothing is spent.
	/// </summary>
	public void CandyButtonTop(GameObject obj){
		obj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("buttonEnable",obj.gameObject);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		// Candy counts are stored per category under the keys "Candy1" to "Candy3".
		if (PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect) > 0) {
			if (NextNEwCustomer) {
				PlayerPrefs.SetInt ("Candy" + StaticVariables.CatergorySelect, PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect) - 1);
				// Setting the fill back to 1 also lifts it above the 0.7 threshold NewCustomerCome
				// uses for full coins.
				NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount = 1;
				NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().color = Color.green;
				CandyTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect).ToString ();
			}

		} else {
			GOBJ.SendMessage ("StoreAnim");
		}
	}
	/// <summary>
	/// Spends one robot to finish the current customer at once. It stops the patience timer, starts
	/// NewCustomerCome, hides every popup, hint and both keypads, and counts the customer as done.
	/// With no robots left it opens the store through GOBJ. Like the candy button, it is disabled
	/// for 5 s.
	/// </summary>
	public void RobotButtonTop(GameObject obj){

		obj.GetComponent<Button> ().interactable = false;
		StartCoroutine ("buttonEnable",obj.gameObject);
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect) > 0) {
			if (NextNEwCustomer) {
				PlayerPrefs.SetInt ("Robot" + StaticVariables.CatergorySelect, PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect) - 1);
				RobotTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Robot" + StaticVariables.CatergorySelect).ToString ();
				// Stopped first so the bar cannot hit the save-me threshold while the customer is
				// leaving.
				CancelInvoke ("CustomerDuration");
				// NewCustomerCome pays coins based on the bar's current fill, so a robot used late
				// earns fewer coins. Its first step is a 0.2 s wait, so the increment below lands
				// before it checks whether the level is complete.
				StartCoroutine ("NewCustomerCome");
				popup1.SetActive (false);
				popup2.SetActive (false);
				popup3.SetActive (false);
				popup4.SetActive (false);
				popup5.SetActive (false);
				popup6.SetActive (false);
				HintObj.SetActive (false);
				ShopperHint.SetActive (false);
				BarCodeHint.SetActive (false);
				CashCollectHint2.SetActive (false);
				CashReturnHint2.SetActive (false);
				creditCardHint.SetActive (false);
				nfcMobileHint.SetActive (false);
				CreditCardReturnHint.SetActive (false);
				creditSlipHint.SetActive (false);
				CashCollectHint.SetActive (false);
				CashReturnHint.SetActive (false);
				cashSlipHint.SetActive (false);
				cashSlipHint2.SetActive (false);
				CustomerPoint.SetActive (false);
				AtmCalculator.SetActive (false);
				Calculator.SetActive (false);
				// NewCustomerCome compares this counter with the level's customer target to decide
				// between the next customer and the end of the level.
				StaticVariables.CustomerDonePurchasing++;
				NoOfCustomersDoneText.GetComponent<Text> ().text = StaticVariables.CustomerDonePurchasing.ToString ();
			
			}
		} else {

			GOBJ.SendMessage ("StoreAnim");
		}
	}

	/// <summary>
	/// Re-enables the button after 5 scaled seconds. While Time.timeScale is 0, as
	/// FailPopupAnimation leaves it, the wait does not advance and the button stays disabled.
	/// </summary>
	IEnumerator buttonEnable(GameObject obj){
		yield return new WaitForSeconds (5f);
		obj.GetComponent<Button> ().interactable = true;
	}

	/// <summary>
	/// Sets up the first customer of the level. After a 0.3 s wait it spawns a random customer and
	/// picks the payment type. After another 2 s it picks how many orders this customer may place
	/// and spawns the first item. It then opens the keypad or shows the bar-code hint, and only
	/// after all of that starts the once-a-second patience drain.
	/// </summary>
	IEnumerator FirstCustomerIn(){
		yield return new WaitForSeconds(0.3f);
		// NewCustomer returns a number from 1 to 3 that differs from the previous RandomCustomer,
		// so the same prefab never appears twice in a row.
		StaticVariables.RandomCustomer = NewCustomer ();
		NextNEwCustomer = Instantiate (NextCustomer[StaticVariables.RandomCustomer-1]);
		// The position kept by SetParent is immediately overwritten: scale is reset to 1 and the
		// customer is placed at (-850, -110) inside CustomersList.
		NextNEwCustomer.transform.SetParent (GameObject.Find ("CustomersList").transform, true);
		NextNEwCustomer.transform.localScale = new Vector3 (1f, 1f, 1f);
		NextNEwCustomer.transform.localPosition = new Vector3 (-850f, -110f, 0f);
		// The lambda reads the NextNEwCustomer field when the tap happens, not when the listener
		// is added, so CustomerTap receives whatever customer the field holds at that moment.
		NextNEwCustomer.GetComponent<Button> ().onClick.AddListener (() => {CustomerTap(NextNEwCustomer.gameObject);} );
		SetPaymentTypeSelection ();
		yield return new WaitForSeconds(2f);
		// The integer Random.Range excludes its upper bound, so the +1 makes the limit inclusive.
		// A level with 3 orders per customer gives 1, 2 or 3.
		StaticVariables.restrictNoOfOrdersForCustomer = UnityEngine.Random.Range (1, StaticVariables.TotalOrdersByCusomterInLevel [StaticVariables.CurrentLevel - 1]+1);
		print ("Restrict Order by Customers from " +StaticVariables.TotalOrdersByCusomterInLevel [StaticVariables.CurrentLevel - 1] +"   Random "+ StaticVariables.restrictNoOfOrdersForCustomer);
		// PauseBelt stays false during the waits below and is set true once the keypad or the
		// bar-code hint is about to appear.
		StaticVariables.PauseBelt = false;
		if (StaticVariables.CatergorySelect == 1) {
			StaticVariables.RandomGroupItem = 1;
			// The first item of category 1 is drawn straight from 1–15. Later items use
			// NewRandomItem, which avoids repeating the previous one. RandomGroupItem is fixed at
			// 1, so category 1 reads ItemsPrice1 and ItemsPriceList1.
			StaticVariables.RandomItem = UnityEngine.Random.Range (1, 16);
			print("RandomItem: "+StaticVariables.RandomItem);
			GameObject NextItem = Instantiate (PurchaseItem [0]);
			// The sprite is loaded by item number from Resources. The number is also the 1-based
			// index into the category's price tables, so sprite files and table entries must line
			// up.
			NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Grocery/" + StaticVariables.RandomItem);
			NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
			NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			if (NextItem) {
				NextItem.tag = "Untagged";
			}

		} else if (StaticVariables.CatergorySelect == 2) {
			StaticVariables.RandomItem = NewRandomItem2 ();
			print ("RandomItem::" + StaticVariables.RandomItem);
			GameObject NextItem = Instantiate (PurchaseItem [1]);
			NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Toilatery/" + StaticVariables.RandomItem);
			NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
			NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			if (NextItem) {
				NextItem.tag = "Untagged";
			}

		} else if (StaticVariables.CatergorySelect == 3) {
			StaticVariables.RandomItem = NewRandomItem2 ();
			GameObject NextItem = Instantiate (PurchaseItem [2]);
			NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Toy/" + StaticVariables.RandomItem);
			NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
			NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
			if (NextItem) {
				NextItem.tag = "Untagged";
			}
		}

		if (StaticVariables.CatergorySelect == 1) {
			if (PlayerPrefs.GetInt ("BarCode1") == 0) {
				// ResetButtonTouch positions the hint on the first digit of the item's price,
				// which is why the item has to be chosen before this call.
				ResetButtonTouch ();
				yield return new WaitForSeconds (0.5f);
				StaticVariables.PauseBelt = true;
				Calculator.SetActive (true);
				yield return new WaitForSeconds (0.3f);
				popup1.SetActive (true);
			} else if (PlayerPrefs.GetInt ("BarCode1") == 1) {
				// Bar-code path: no keypad opens. Only the bar-code hint appears after 1 s.
				StaticVariables.PauseBelt = true;
				yield return new WaitForSeconds (1f);
				BarCodeHint.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (PlayerPrefs.GetInt ("BarCode2") == 0) {
				ResetButtonTouch ();
				yield return new WaitForSeconds (0.5f);
				StaticVariables.PauseBelt = true;
				Calculator.SetActive (true);
				yield return new WaitForSeconds (0.3f);
				popup1.SetActive (true);
			} else if (PlayerPrefs.GetInt ("BarCode2") == 1) {
				StaticVariables.PauseBelt = true;
				yield return new WaitForSeconds (1f);
				BarCodeHint.SetActive (true);
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (PlayerPrefs.GetInt ("BarCode3") == 0) {
				ResetButtonTouch ();
				yield return new WaitForSeconds (0.5f);
				StaticVariables.PauseBelt = true;
				Calculator.SetActive (true);
				yield return new WaitForSeconds (0.3f);
				popup1.SetActive (true);
			} else if (PlayerPrefs.GetInt ("BarCode3") == 1) {
				StaticVariables.PauseBelt = true;
				yield return new WaitForSeconds (1f);
				BarCodeHint.SetActive (true);
			}
		}

		// The first tick comes 0.1 s after this call and later ticks every second. Starting it
		// last means the bar does not drain while the customer walks in and the item is set up.
		InvokeRepeating ("CustomerDuration", 0.1f, 1f);
	}

	/// <summary>
	/// Assign payment type
	/// </summary>
	public void SetPaymentTypeSelection(){
		if (StaticVariables.CurrentLevel <= 2) {
			StaticVariables.PaymentType = 1;
		} else if (StaticVariables.CurrentLevel > 2 && StaticVariables.CurrentLevel <= 7) {
			StaticVariables.PaymentType = UnityEngine.Random.Range (1, 3);
		} else if (StaticVariables.CurrentLevel > 7 && StaticVariables.CurrentLevel <= 10) {
			StaticVariables.PaymentType = UnityEngine.Random.Range (1, 4);
		}

		print("Payment Type"+StaticVariables.PaymentType);
		if (StaticVariables.CatergorySelect == 1) {
			if (StaticVariables.PaymentType == 2) {
				if (PlayerPrefs.GetInt ("AtmCard1") == 0) {
					StaticVariables.PaymentType = 1;
				} 
			} else if (StaticVariables.PaymentType == 3) {
				if (PlayerPrefs.GetInt ("NFC1") == 0) {
					StaticVariables.PaymentType = 1;
				}
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (StaticVariables.PaymentType == 2) {
				if (PlayerPrefs.GetInt ("AtmCard2") == 0) {
					StaticVariables.PaymentType = 1;
				} 
			} else if (StaticVariables.PaymentType == 3) {
				if (PlayerPrefs.GetInt ("NFC2") == 0) {
					StaticVariables.PaymentType = 1;
				}
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (StaticVariables.PaymentType == 2) {
				if (PlayerPrefs.GetInt ("AtmCard3") == 0) {
					StaticVariables.PaymentType = 1;
				} 
			} else if (StaticVariables.PaymentType == 3) {
				if (PlayerPrefs.GetInt ("NFC3") == 0) {
					StaticVariables.PaymentType = 1;
				}
			}
		}
		print("Payment Type::"+StaticVariables.PaymentType);
	}



	/// <summary>
	/// // Customer Timer Till Customer Stays
	/// </summary>
	private void CustomerDuration(){
		// The customer can be destroyed while the repeat is still scheduled. The null check turns
		// such a tick into a no-op.
		if (NextNEwCustomer) {
			if (NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount > 0f && !StaticVariables.PauseGamePlay) {
				NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount -= 1f / StaticVariables.timeArray [StaticVariables.CurrentLevel - 1];
				// The green colour marks the bar as stopped. SaveWithCandy refills it and restarts
				// this repeat.
				if (NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount <= 0.05f) {
					CancelInvoke ("CustomerDuration");
					StartCoroutine ("SavemePopupAnimation", SaveMePopup);
					NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().color = Color.green;
				}
			} 
		}
	}

	/// <summary>
	/// This function called to reset button touch
	/// </summary>
	public void ResetButtonTouch(){
		Button0.GetComponent<Button>().interactable = true;
		Button1.GetComponent<Button>().interactable = true;
		Button2.GetComponent<Button>().interactable = true;
		Button3.GetComponent<Button>().interactable = true;
		Button4.GetComponent<Button>().interactable = true;
		Button5.GetComponent<Button>().interactable = true;
		Button6.GetComponent<Button>().interactable = true;
		Button7.GetComponent<Button>().interactable = true;
		Button8.GetComponent<Button>().interactable = true;
		Button9.GetComponent<Button>().interactable = true;
		ButtonDot.GetComponent<Button>().interactable = true;
		if (StaticVariables.CurrentLevel < 3) {
			HintObj.SetActive (true);
		}
		HintPositionFindAndSet ();
	}

	void Update () {
	}


	/// <summary>
	/// Dot Click button
	/// </summary>

	public void dotClick(){
		if (!DotUse) {
			TextObj.GetComponent<Text> ().text = TotalCount.ToString () + ".";
			DotUse = true;
			TotalDigitsInput ++;
			IsCheckInputAndSetHint (".");
		} 
	}


	/// <summary>
	/// This is all buttons click
	/// </summary>

	public void button1Clicked(int input){
		if (!DotUse) {
			// TotalCount is a float, so the division below is floating-point even though input is
			// an int.
			TotalCount = 10 * TotalCount + input;
			TextObj.GetComponent<Text> ().text = TotalCount.ToString ();
		} else {
			DotFactor = DotFactor * 10;
			TotalCount = (input/DotFactor) + TotalCount;
			TextObj.GetComponent<Text> ().text = TotalCount.ToString ();
		}
		TotalDigitsInput ++;
		IsCheckInputAndSetHint (input.ToString());
	}


	/// <summary>
	///  this Function is called when plus sign button is pressed
	/// </summary>
	public void PlusButton(){
		if (!WrongAmountText.activeSelf && plusButtonTouchEnable) {
			if (StaticVariables.CatergorySelect == 1) {
				if (PlayerPrefs.GetInt ("Sound") == 0) {
					TapSound.GetComponent<AudioSource> ().Play ();
				}
				// The typed float is compared with == against the numeric price table, so the keys
				// must produce exactly the value stored at index RandomItem - 1.
				if (StaticVariables.RandomGroupItem == 1 && TotalCount == StaticVariables.ItemsPrice1 [StaticVariables.RandomItem - 1]) {
					LastCount = LastCount + TotalCount;
					BillTextShow.GetComponent<Text> ().text = LastCount.ToString ();
					BillTextScreen.GetComponent<Text> ().text = LastCount.ToString ();

					Button0.GetComponent<Button> ().interactable = false;
					Button1.GetComponent<Button> ().interactable = false;
					Button2.GetComponent<Button> ().interactable = false;
					Button3.GetComponent<Button> ().interactable = false;
					Button4.GetComponent<Button> ().interactable = false;
					Button5.GetComponent<Button> ().interactable = false;
					Button6.GetComponent<Button> ().interactable = false;
					Button7.GetComponent<Button> ().interactable = false;
					Button8.GetComponent<Button> ().interactable = false;
					Button9.GetComponent<Button> ().interactable = false;
					ButtonDot.GetComponent<Button> ().interactable = false;
					popup1.SetActive (false);
					// The item is the first child of ItemsObject. Its tag is changed only on an
					// accepted price.
					ItemsObject.transform.GetChild (0).gameObject.tag = ("Untagged");
					HintObj.SetActive (false);
					ShopperHint.SetActive (true);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -206, "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					// Clear stays disabled until CustomerTap enables it again for the payment
					// step.
					ClearButtonOBj.GetComponent<Button>().interactable=false;
				} else if (StaticVariables.RandomGroupItem == 2 && TotalCount == StaticVariables.ItemsPrice2 [StaticVariables.RandomItem - 1]) {
					LastCount = LastCount + TotalCount;
					BillTextShow.GetComponent<Text> ().text = LastCount.ToString ();
					BillTextScreen.GetComponent<Text> ().text = LastCount.ToString ();


					Button0.GetComponent<Button> ().interactable = false;
					Button1.GetComponent<Button> ().interactable = false;
					Button2.GetComponent<Button> ().interactable = false;
					Button3.GetComponent<Button> ().interactable = false;
					Button4.GetComponent<Button> ().interactable = false;
					Button5.GetComponent<Button> ().interactable = false;
					Button6.GetComponent<Button> ().interactable = false;
					Button7.GetComponent<Button> ().interactable = false;
					Button8.GetComponent<Button> ().interactable = false;
					Button9.GetComponent<Button> ().interactable = false;
					ButtonDot.GetComponent<Button> ().interactable = false;
					popup1.SetActive (false);
					ItemsObject.transform.GetChild (0).gameObject.tag = ("Untagged");
					HintObj.SetActive (false);
					ShopperHint.SetActive (true);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -206, "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					ClearButtonOBj.GetComponent<Button>().interactable=false;
				} else {
					HintPositionFindAndSet ();
				}
			} else if (StaticVariables.CatergorySelect == 2) {
				// Categories 2 and 3 have one price table each and no group check.
				if (TotalCount == StaticVariables.ItemsPriceCategory2 [StaticVariables.RandomItem - 1]) {
					LastCount = LastCount + TotalCount;
					BillTextShow.GetComponent<Text> ().text = LastCount.ToString ();
					BillTextScreen.GetComponent<Text> ().text = LastCount.ToString ();

					Button0.GetComponent<Button> ().interactable = false;
					Button1.GetComponent<Button> ().interactable = false;
					Button2.GetComponent<Button> ().interactable = false;
					Button3.GetComponent<Button> ().interactable = false;
					Button4.GetComponent<Button> ().interactable = false;
					Button5.GetComponent<Button> ().interactable = false;
					Button6.GetComponent<Button> ().interactable = false;
					Button7.GetComponent<Button> ().interactable = false;
					Button8.GetComponent<Button> ().interactable = false;
					Button9.GetComponent<Button> ().interactable = false;
					ButtonDot.GetComponent<Button> ().interactable = false;
					popup1.SetActive (false);
					ItemsObject.transform.GetChild (0).gameObject.tag = ("Untagged");
					HintObj.SetActive (false);
					ShopperHint.SetActive (true);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -206, "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					ClearButtonOBj.GetComponent<Button>().interactable=false;
				} else {
					HintPositionFindAndSet ();
				}
			} else if (StaticVariables.CatergorySelect == 3) {
				if (TotalCount == StaticVariables.ItemsPriceCategory3 [StaticVariables.RandomItem - 1]) {
					LastCount = LastCount + TotalCount;
					BillTextShow.GetComponent<Text> ().text = LastCount.ToString ();
					BillTextScreen.GetComponent<Text> ().text = LastCount.ToString ();


					Button0.GetComponent<Button> ().interactable = false;
					Button1.GetComponent<Button> ().interactable = false;
					Button2.GetComponent<Button> ().interactable = false;
					Button3.GetComponent<Button> ().interactable = false;
					Button4.GetComponent<Button> ().interactable = false;
					Button5.GetComponent<Button> ().interactable = false;
					Button6.GetComponent<Button> ().interactable = false;
					Button7.GetComponent<Button> ().interactable = false;
					Button8.GetComponent<Button> ().interactable = false;
					Button9.GetComponent<Button> ().interactable = false;
					ButtonDot.GetComponent<Button> ().interactable = false;
					popup1.SetActive (false);
					ItemsObject.transform.GetChild (0).gameObject.tag = ("Untagged");
					HintObj.SetActive (false);
					ShopperHint.SetActive (true);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -206, "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					ClearButtonOBj.GetComponent<Button>().interactable=false;
				} else {
					HintPositionFindAndSet ();
				}
			}
			// These resets run on both match and mismatch, so a wrong total has to be typed again
			// from scratch.
			DotFactor = 1f;
			TotalCount = 0;
			DotUse = false;
			TotalDigitsInput = 0;
			TextObj.GetComponent<Text> ().text = TotalCount.ToString ();
		}
	}

	/// <summary>
	/// This function is to handle when all the orders of the customer done
	/// </summary>
	public void TotalButton(){
		// Lets PlusButton accept prices again for the next customer.
		plusButtonTouchEnable = true;
		int dollarsIndex = 0;
		if (LastCount <= 5) {
			dollarsIndex = 0;
		}else if (LastCount <= 10) {
			dollarsIndex = 1;
		} else if (LastCount <= 15) {
			dollarsIndex = 2;
		} else if (LastCount <= 20) {
			dollarsIndex = 3;
		} else if (LastCount <= 25) {
			dollarsIndex = 4;
		} else if (LastCount <= 30) {
			dollarsIndex = 5;
		} else if (LastCount <= 35) {
			dollarsIndex = 6;
		} else if (LastCount <= 40) {
			dollarsIndex = 7;
		} else if (LastCount <= 45) {
			dollarsIndex = 8;
		} else if (LastCount <= 50) {
			dollarsIndex = 9;
		} else if (LastCount <= 60) {
			dollarsIndex = 10;
		} else if (LastCount <= 70) {
			dollarsIndex = 11;
		} else if (LastCount <= 80) {
			dollarsIndex = 12;
		} else if (LastCount <= 90) {
			dollarsIndex = 13;
		} else if (LastCount <= 100) {
			dollarsIndex = 14;
		}

		// ReturnAmount was set in CustomerTap. The band is read from LastCount just before
		// LastCount is cleared on the next line, so the order matters.
		ReturnTextObj.GetComponent<Text> ().text = ReturnAmount.ToString ();
		LastCount = 0;
		TotalDigitsInput = 0;
		HintObj.SetActive (false);
		TotalButtonObj.GetComponent<Button> ().interactable = false;
		ClearButtonOBj.GetComponent<Button>().interactable=false;
		// Switches the hint logic in IsCheckInputAndSetHint and HintPositionFindAndSet back to
		// expecting item prices rather than the note value.
		StaticVariables.CustomerEntertained = false;

		// The cash box grows from zero to full size here, and NewCustomerCome shrinks it back to
		// zero.
		iTween.ScaleTo(CashBox.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one));
		// The notes in the chosen wallet group are untagged so they can be dragged into the cash
		// box. The dollarsIndex chosen here must match the dollarsIndex used in
		// CustomerTap.
		for (int i = 0; i < walletHaveDollars [dollarsIndex].transform.childCount; i++) {
			walletHaveDollars [dollarsIndex].transform.GetChild (i).transform.gameObject.tag = "Untagged";
		}

		CashCollectHint.SetActive (true);
		popup3.SetActive (false);
	}

	/// <summary>
	/// Closes the wallet: frames 1 to 11 play at 0.02 s steps. It then slides the wallet to (40,
	/// -40) while shrinking it to zero over 0.5 s, parks it at (50, -50) and enables its collider
	/// again. DollarAnim and WalletAndCreditCardAnim play the same frames in the reverse order to
	/// open it. Sprites "Gameplay/Wallet/1" to "11" must exist.
	/// </summary>
	IEnumerator walletReverseAnim(){
		yield return new WaitForSeconds (0.5f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 1);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 2);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 3);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 4);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 5);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 6);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 7);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 8);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 9);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 10);
		yield return new WaitForSeconds (0.02f);
		wallet.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/Wallet/" + 11);
		yield return new WaitForSeconds (0.02f);
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (wallet.gameObject, iTween.Hash ("position", new Vector3 (40f, -40f, 0f), "time", .3f, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.zero));
		yield return new WaitForSeconds (0.5f);
		wallet.transform.localPosition = new Vector3 (50, -50);
		wallet.GetComponent<BoxCollider2D> ().enabled = true;
	}


	/// <summary>
	/// This function called after the calculation of one customer is done 
	/// </summary>
	IEnumerator NewCustomerCome(){

		yield return new WaitForSeconds (0.2f);
		// Stopped again in case this coroutine was started by something other than RobotButtonTop,
		// so the drain cannot fire the save-me popup while the customer leaves.
		CancelInvoke ("CustomerDuration");
		Calculator.SetActive (false);
	//Set Coins for Customers according to Customer happiness for Level 
		if (NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount >= 0.7f) {
			CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel[StaticVariables.CurrentLevel-1];
			print ("Earned Coins"+CoinsEarnedCustomer);
			// CustomerCoins is the level total that decides the star rating at the end.
			StaticVariables.CustomerCoins += CoinsEarnedCustomer;
		} else if (NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount >= 0.4f) {
			CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel[StaticVariables.CurrentLevel-1]/2;
			print ("Earned Coins"+CoinsEarnedCustomer);
			StaticVariables.CustomerCoins += CoinsEarnedCustomer;
		} else if (NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount >= 0.02f) {
			CoinsEarnedCustomer = StaticVariables.CustomersCoinsInLevel[StaticVariables.CurrentLevel-1]/3;
			print ("Earned Coins"+CoinsEarnedCustomer);
			StaticVariables.CustomerCoins += CoinsEarnedCustomer;
		}

		// Coins go into the persistent balance at once, for each customer, not at the end of the
		// level.
		PlayerPrefs.SetInt ("TotalCoins", (PlayerPrefs.GetInt ("TotalCoins") + CoinsEarnedCustomer));
		TotalCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();

		// Cleared so that a customer scoring below every threshold adds 0 next time instead of the
		// previous customer's coins.
		CoinsEarnedCustomer = 0;
		StaticVariables.TotalPrice = 0;
		StaticVariables.CustomerAmountCount = 0;
		LastCount = 0;
		StaticVariables.CustomerEntertained = false;
		ClearButtonOBj.GetComponent<Button> ().interactable = true;
		// One bag is used per served customer. The count is only decremented, and no lower limit
		// is checked here.
		PlayerPrefs.SetInt ("Bags"+StaticVariables.CatergorySelect , PlayerPrefs.GetInt ("Bags"+StaticVariables.CatergorySelect)-1);
		BagsTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags"+StaticVariables.CatergorySelect).ToString ();
		BagsTargetText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Bags"+StaticVariables.CatergorySelect).ToString ();
		CoinsParticle.GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(0.1f);

		//Reset and Destroy Slips

		if (StaticVariables.PaymentType == 1) {
			CashSlip.SetActive (false);
			CashSlip.transform.SetParent (GameObject.Find ("BottomLeft").transform);
			CashSlip.transform.localScale = new Vector2(0.65f,0.65f);
			CashSlip.transform.localPosition = new Vector2(400f,-160f);
			CashSlip.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
			CashSlip.tag = "Untagged";
		} else if (StaticVariables.PaymentType == 2) {
			CashSlip2.SetActive (false);
			CashSlip2.transform.SetParent (GameObject.Find ("BottomLeft").transform);
			CashSlip2.transform.localPosition = new Vector2(158f,-134f);
			CashSlip2.tag = "Untagged";
			CashSlip2.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		}
		// Runs alongside the 1.2 s wait below, which is long enough for the wallet's close
		// animation, about 0.52 s, to finish.
		StartCoroutine("walletReverseAnim");
		yield return new WaitForSeconds (1.2f);
		// Child 2 of the customer prefab is shown, moved to (90, 75) over 0.3 s, then dropped to y
		// = -150.
		NextNEwCustomer.transform.GetChild (2).gameObject.SetActive (true);

		iTween.MoveTo (NextNEwCustomer.transform.GetChild (2).gameObject, iTween.Hash("position", new Vector3(90f,75f,0f),"time",.3f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (NextNEwCustomer.transform.GetChild (2).gameObject, iTween.Hash("y",-150,"time",.2f,"easeType",iTween.EaseType.linear,"islocal",true));

		// Cash only: hides the popup that showed the note the customer paid with. The
		// value-to-index table matches the bands in CustomerTap.
		if (StaticVariables.PaymentType == 1) {
			if (StaticVariables.CustomerHaveRupees == 5) {
				AmountPopup [0].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 10) {
				AmountPopup [1].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 15) {
				AmountPopup [2].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 20) {
				AmountPopup [3].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 25) {
				AmountPopup [4].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 30) {
				AmountPopup [5].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 35) {
				AmountPopup [6].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 40) {
				AmountPopup [7].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 45) {
				AmountPopup [8].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 50) {
				AmountPopup [9].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 60) {
				AmountPopup [10].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 70) {
				AmountPopup [11].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 80) {
				AmountPopup [12].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 90) {
				AmountPopup [13].SetActive (false);
			} else if (StaticVariables.CustomerHaveRupees == 100) {
				AmountPopup [14].SetActive (false);
			}

			iTween.ScaleTo(CashBox.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.zero));

			//Added Currency to Customer Wallet
			if (StaticVariables.PaymentType == 1) {
				// Returns the notes the player dragged into CustomerCollection to the wallet group
				// for the note value, so they are ready for the next customer with the same band.
				// The loop runs from the last child down, so each removal from CustomerCollection
				// leaves the indices still to be visited unchanged. Each note gets position (-4,
				// 4), scale 1 and rotation 90, the pose DollarAnim animates from.
				if (CustomerHave == 5) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [0].transform);
						walletHaveDollars [0].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [0].transform.gameObject.SetActive (false);
						walletHaveDollars [0].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [0].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 10) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [1].transform);
						walletHaveDollars [1].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [1].transform.gameObject.SetActive (false);
						walletHaveDollars [1].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [1].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 15) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [2].transform);
						walletHaveDollars [2].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [2].transform.gameObject.SetActive (false);
						walletHaveDollars [2].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [2].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 20) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [3].transform);
						walletHaveDollars [3].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [3].transform.gameObject.SetActive (false);
						walletHaveDollars [3].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [3].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 25) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [4].transform);
						walletHaveDollars [4].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [4].transform.gameObject.SetActive (false);
						walletHaveDollars [4].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [4].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 30) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [5].transform);
						walletHaveDollars [5].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [5].transform.gameObject.SetActive (false);
						walletHaveDollars [5].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [5].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 35) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [6].transform);
						walletHaveDollars [6].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [6].transform.gameObject.SetActive (false);
						walletHaveDollars [6].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [6].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 40) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [7].transform);
						walletHaveDollars [7].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [7].transform.gameObject.SetActive (false);
						walletHaveDollars [7].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [7].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 45) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [8].transform);
						walletHaveDollars [8].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [8].transform.gameObject.SetActive (false);
						walletHaveDollars [8].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [8].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 50) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [9].transform);
						walletHaveDollars [9].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [9].transform.gameObject.SetActive (false);
						walletHaveDollars [9].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [9].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 60) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [10].transform);
						walletHaveDollars [10].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [10].transform.gameObject.SetActive (false);
						walletHaveDollars [10].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [10].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 70) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [11].transform);
						walletHaveDollars [11].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [11].transform.gameObject.SetActive (false);
						walletHaveDollars [11].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [11].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 80) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [12].transform);
						walletHaveDollars [12].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [12].transform.gameObject.SetActive (false);
						walletHaveDollars [12].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [12].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 90) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [13].transform);
						walletHaveDollars [13].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [13].transform.gameObject.SetActive (false);
						walletHaveDollars [13].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [13].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				} else if (CustomerHave == 100) {
					for (int i = CustomerCollection.transform.childCount - 1, j = 0; i >= 0; i--, j++) {
						CustomerCollection.transform.GetChild (i).transform.SetParent (walletHaveDollars [14].transform);
						walletHaveDollars [14].transform.GetChild (j).transform.localPosition = new Vector3 (-4f, 4f, 0f);
						walletHaveDollars [14].transform.gameObject.SetActive (false);
						walletHaveDollars [14].transform.GetChild (j).transform.localScale = new Vector2 (1f, 1f);
						walletHaveDollars [14].transform.GetChild (j).transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
					}
				}
				// These shared cash totals are zeroed only on the cash path.
				StaticVariables.ReturnAmout = 0;
				StaticVariables.AmountCalculationForCustomer = 0;
			}
		}

		yield return new WaitForSeconds (0.2f);

		// The current customer is expected to be the first child of CustomersList. It walks to x =
		// 850 over 1 s before it is destroyed.
		iTween.MoveTo (GameObject.Find ("CustomersList").transform.GetChild (0).gameObject, iTween.Hash("x",850,"time",1f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		if (NextNEwCustomer) {
			print ("Destroy Customer");
			Destroy (NextNEwCustomer.gameObject);
		}

		// Removes one leftover item, taking the first child of ShopperBag if there is one and
		// otherwise the first child of Items. At most one item is removed per customer.
		if (GameObject.Find ("ShopperBag").transform.childCount > 0) {
			CancelInvoke ("CustomerDuration");
			Destroy (GameObject.Find ("ShopperBag").transform.GetChild (0).gameObject);
		} else if (GameObject.Find ("Items").transform.childCount > 0) {
			CancelInvoke ("CustomerDuration");
			Destroy (GameObject.Find ("Items").transform.GetChild (0).gameObject);
		}

		//Check For Bar Code Option
		if (StaticVariables.CatergorySelect == 1) {
			if (PlayerPrefs.GetInt ("BarCode1") == 0) {
				TextObj.GetComponent<Text> ().text = "0";
				ReturnTextObj.GetComponent<Text> ().text = "0";
				BillTextShow.GetComponent<Text> ().text = "0";
				BillTextScreen.GetComponent<Text> ().text = "0";
				ReturnTextObj.SetActive (false);
				ReturnCalText.SetActive (false);
			} else if (PlayerPrefs.GetInt ("BarCode1") == 1) {
				ItemPriceText.GetComponent<Text> ().text = "0";
				TotalPriceText.GetComponent<Text> ().text = "0";
				ReturnBarCodeText.SetActive (false);
				ReturnBarText.SetActive (false);
			}
		}else if (StaticVariables.CatergorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					TextObj.GetComponent<Text> ().text = "0";
					ReturnTextObj.GetComponent<Text> ().text = "0";
					BillTextShow.GetComponent<Text> ().text = "0";
					ReturnTextObj.SetActive (false);
					ReturnCalText.SetActive (false);
				} else if (PlayerPrefs.GetInt ("BarCode2") == 1) {
					ItemPriceText.GetComponent<Text> ().text = "0";
					TotalPriceText.GetComponent<Text> ().text = "0";
					ReturnBarCodeText.SetActive (false);
					ReturnBarText.SetActive (false);
				}
			}
		if (StaticVariables.CatergorySelect == 3) {
		if (PlayerPrefs.GetInt ("BarCode3") == 0) {
		TextObj.GetComponent<Text> ().text = "0";
		ReturnTextObj.GetComponent<Text> ().text = "0";
		BillTextShow.GetComponent<Text> ().text = "0";
		ReturnTextObj.SetActive (false);
		ReturnCalText.SetActive (false);
			} else if (PlayerPrefs.GetInt ("BarCode3") == 1) {
		ItemPriceText.GetComponent<Text> ().text = "0";
		TotalPriceText.GetComponent<Text> ().text = "0";
		ReturnBarCodeText.SetActive (false);
		ReturnBarText.SetActive (false);
			}
		}

		// The level ends only when the served count equals the target exactly. RobotButtonTop is
		// one of the places that increments it.
		if (StaticVariables.CustomerDonePurchasing == StaticVariables.TotalCusomtersInLevel [StaticVariables.CurrentLevel - 1]) {
			
			// The highest possible coin total is coins per customer times customers. The star
			// rating is the earned share: at least 0.7 gives 3 stars, at least 0.4 gives 2, at
			// least 0.02 gives 1. For example, 15 coins and 4 customers make 60. Earning 45 (0.75)
			// gives 3 stars and earning 30 (0.5) gives 2. Below 0.02 no branch runs and NoOFSTars
			// keeps its value.
			TotalCoinsforCustomers = StaticVariables.CustomersCoinsInLevel [StaticVariables.CurrentLevel - 1] * StaticVariables.TotalCusomtersInLevel [StaticVariables.CurrentLevel - 1];
			print ("P:" + StaticVariables.CustomerCoins + "TC" + TotalCoinsforCustomers + "Divide" + (float)StaticVariables.CustomerCoins / TotalCoinsforCustomers);
			if (((float)StaticVariables.CustomerCoins / TotalCoinsforCustomers) >= 0.7f) {
				NoOFSTars = 3;
				SetStarsValues (3);
				CoinsGotText.GetComponent<Text> ().text = StaticVariables.CustomerCoins.ToString ();
				print ("CustomerCoins" + StaticVariables.CustomerCoins);
			} else if (((float)StaticVariables.CustomerCoins / TotalCoinsforCustomers) >= 0.4f) {
				NoOFSTars = 2;
				SetStarsValues (2);
				CoinsGotText.GetComponent<Text> ().text = StaticVariables.CustomerCoins.ToString ();
				print ("CustomerCoins" + StaticVariables.CustomerCoins);
			} else if (((float)StaticVariables.CustomerCoins / TotalCoinsforCustomers) >= 0.02f) {
				NoOFSTars = 1;
				SetStarsValues (1);
				CoinsGotText.GetComponent<Text> ().text = StaticVariables.CustomerCoins.ToString ();
				print ("CustomerCoins" + StaticVariables.CustomerCoins);
			}
			// The short wait lets the last customer's coin particles play before the unlock and
			// the completion effects.
			yield return new WaitForSeconds (0.2f);
			UnlockLevels ();
			//Particle For Complete Level
			CompleteParticle.transform.GetChild (0).GetComponent<ParticleEmitter> ().emit = true;
			CompleteParticle.transform.GetChild (1).GetComponent<ParticleEmitter> ().emit = true;
			CompleteParticle.transform.GetChild (2).GetComponent<ParticleEmitter> ().emit = true;
			CompleteParticle.transform.GetChild (3).GetComponent<ParticleEmitter> ().emit = true;
			StartCoroutine ("CompletePopupAnimation", LevelComplete);
		} else {
			// The next-customer setup differs from FirstCustomerIn in two ways. The new customer
			// keeps the position SetParent gives it, since no localPosition is set. Category 1
			// uses NewRandomItem so the next item differs from the last one.
			StaticVariables.CustomerItemsPurchased = 0;
			yield return new WaitForSeconds (1f);
			StaticVariables.RandomCustomer = NewCustomer ();

			NextNEwCustomer = Instantiate (NextCustomer[StaticVariables.RandomCustomer-1]);
			NextNEwCustomer.transform.SetParent (GameObject.Find ("CustomersList").transform, true);
			NextNEwCustomer.transform.localScale = new Vector3 (1f, 1f, 1f);
			NextNEwCustomer.GetComponent<Button> ().onClick.AddListener (() => {CustomerTap(NextNEwCustomer.gameObject);}   );

			SetPaymentTypeSelection ();
			yield return new WaitForSeconds(2f);
			StaticVariables.restrictNoOfOrdersForCustomer = UnityEngine.Random.Range (1, StaticVariables.TotalOrdersByCusomterInLevel [StaticVariables.CurrentLevel - 1]+1);
			print ("Restrict Order by Customers from " +StaticVariables.TotalOrdersByCusomterInLevel [StaticVariables.CurrentLevel - 1] +"   Random "+ StaticVariables.restrictNoOfOrdersForCustomer);
			StaticVariables.PauseBelt = false;

			if (StaticVariables.CatergorySelect == 1) {
				StaticVariables.RandomGroupItem = 1;
				StaticVariables.RandomItem = NewRandomItem ();
				GameObject NextItem = Instantiate (PurchaseItem [0]);
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Grocery/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
				NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
				NextItem.tag = "Untagged";
			} else if (StaticVariables.CatergorySelect == 2) {
				StaticVariables.RandomItem = NewRandomItem2 ();
				GameObject NextItem = Instantiate 
				(PurchaseItem [1]);
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Toilatery/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
				NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
				NextItem.tag = "Untagged";
			} else if (StaticVariables.CatergorySelect == 3) {
				StaticVariables.RandomItem = NewRandomItem2 ();
				GameObject NextItem = Instantiate (PurchaseItem [2]);
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/PurchasingItems/Toy/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
				NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
				NextItem.tag = "Untagged";
			}

			if (StaticVariables.CatergorySelect == 1) {
				if (PlayerPrefs.GetInt ("BarCode1") == 0) {
					ResetButtonTouch ();
					yield return new WaitForSeconds (0.5f);
					StaticVariables.PauseBelt = true;
					Calculator.SetActive (true);
					yield return new WaitForSeconds (0.3f);
					popup1.SetActive (true);
				} else if (PlayerPrefs.GetInt ("BarCode1") == 1) {
					StaticVariables.PauseBelt = true;
					yield return new WaitForSeconds (1f);
					BarCodeHint.SetActive (true);
				}
			} else if (StaticVariables.CatergorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					ResetButtonTouch ();
					yield return new WaitForSeconds (0.5f);
					StaticVariables.PauseBelt = true;
					Calculator.SetActive (true);
					yield return new WaitForSeconds (0.3f);
					popup1.SetActive (true);
				} else if (PlayerPrefs.GetInt ("BarCode2") == 1) {
					StaticVariables.PauseBelt = true;
					yield return new WaitForSeconds (1f);
					BarCodeHint.SetActive (true);
				}
			} else if (StaticVariables.CatergorySelect == 3) {
				if (PlayerPrefs.GetInt ("BarCode3") == 0) {
					ResetButtonTouch ();
					yield return new WaitForSeconds (0.5f);
					StaticVariables.PauseBelt = true;
					Calculator.SetActive (true);
					yield return new WaitForSeconds (0.3f);
					popup1.SetActive (true);
				} else if (PlayerPrefs.GetInt ("BarCode3") == 1) {
					StaticVariables.PauseBelt = true;
					yield return new WaitForSeconds (1f);
					BarCodeHint.SetActive (true);
				}
			}

			// Restarted for the new customer after its keypad or hint is up, as in
			// FirstCustomerIn.
			InvokeRepeating ("CustomerDuration", 0.1f, 1f);
		}
	}

	/// <summary>
	/// Saves the stars and score of the current level when they improve
	/// </summary>
	/// <param name="StarsValue">Stars value.</param>

	private void SetStarsValues(int StarsValue){
		if (StaticVariables.CatergorySelect == 1) {
			if (StaticVariables.CategoryArray1 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray1 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray("Catergory1",StaticVariables.CategoryArray1);
				StaticVariables.ScoreArrayCategory1 [StaticVariables.CurrentLevel - 1] = StaticVariables.CustomerCoins;
				PlayerPrefsX.SetIntArray("ScoreCatergory1",StaticVariables.ScoreArrayCategory1);
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (StaticVariables.CategoryArray2 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray2 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray("Catergory2",StaticVariables.CategoryArray2);
				StaticVariables.ScoreArrayCategory2 [StaticVariables.CurrentLevel - 1] = StaticVariables.CustomerCoins;
				PlayerPrefsX.SetIntArray("ScoreCatergory2",StaticVariables.ScoreArrayCategory2);
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (StaticVariables.CategoryArray3 [StaticVariables.CurrentLevel - 1] < StarsValue) {
				StaticVariables.CategoryArray3 [StaticVariables.CurrentLevel - 1] = StarsValue;
				PlayerPrefsX.SetIntArray("Catergory3",StaticVariables.CategoryArray3);
				StaticVariables.ScoreArrayCategory3 [StaticVariables.CurrentLevel - 1] = StaticVariables.CustomerCoins;
				PlayerPrefsX.SetIntArray("ScoreCatergory3",StaticVariables.ScoreArrayCategory3);
			}
		}
	}

	/// <summary>
	/// Unlocks the next level, or the next category after the last level
	/// </summary>
	private void UnlockLevels(){
		if (StaticVariables.CatergorySelect == 1) {
			if (StaticVariables.CurrentLevel <= 9) {
				print ("Level Unlock:::   " + (StaticVariables.CurrentLevel + 1));
				StaticVariables.Category1Unlock [StaticVariables.CurrentLevel] = 1;
				PlayerPrefsX.SetIntArray ("Catergory1Unlock", StaticVariables.Category1Unlock);
			} else if (StaticVariables.CurrentLevel == 10) {
				//Unlock Catergory2
				PlayerPrefs.SetInt ("SecondCategory", 1);
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (StaticVariables.CurrentLevel <= 9) {
				print ("Level Unlock:::   " + (StaticVariables.CurrentLevel));
				StaticVariables.Category2Unlock [StaticVariables.CurrentLevel] = 1;
				PlayerPrefsX.SetIntArray ("Catergory2Unlock", StaticVariables.Category2Unlock);
			} else if (StaticVariables.CurrentLevel == 10) {
				//Unlock Catergory3
				PlayerPrefs.SetInt ("ThirdCategory", 1);
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (StaticVariables.CurrentLevel <= 9) {
				print ("Level Unlock:::   " + (StaticVariables.CurrentLevel + 1));
				StaticVariables.Category3Unlock [StaticVariables.CurrentLevel] = 1;
				PlayerPrefsX.SetIntArray ("Catergory3Unlock", StaticVariables.Category3Unlock);
			}
		}
	}


	/// <summary>
	/// Animates the success popup
	/// </summary>
	IEnumerator CompletePopupAnimation(GameObject image){
		yield return new WaitForSeconds (0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 20f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.3f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.3f);
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds (0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 0f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds (0.3f);
		// The first NoOFSTars children of LevelComplete are the stars, so a rating of 0 reveals
		// none and the loop goes straight to the ad.
		for (int i = 0; i < NoOFSTars; i++) {
			yield return new WaitForSeconds (0.3f);
			if (PlayerPrefs.GetInt ("Sound") == 0) {
				StarsSound.GetComponent<AudioSource> ().Play ();
			}
			iTween.ScaleTo(LevelComplete.transform.GetChild (i).gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one,"easeType",iTween.EaseType.easeInBounce));
		}
		print ("Show ChartBoost");
		Chartboost.showInterstitial (CBLocation.Default);
	}

	/// <summary>
	/// Brings the save-me popup in with the same two-step tween as the completion popup. It then
	/// starts GreenBarAnim, which gives the player a short window to pay with candy before failure.
	/// </summary>
	IEnumerator SavemePopupAnimation(GameObject image){
		yield return new WaitForSeconds (0.2f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 20f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.3f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.3f);
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds (0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 0f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		InvokeRepeating ("GreenBarAnim", 0.1f, 0.2f);
	}
	/// <summary>
	/// Adds 0.05 to the green bar every 0.2 s, so filling it from 0 takes about 20 ticks, roughly 4
	/// s. Once full it stops itself, slides the save-me popup down to y = -800 and starts the
	/// failure popup. SaveWithCandy cancels it before then if the player responds.
	/// </summary>
	void GreenBarAnim()
	{
		if (GreenBar.GetComponent<Image> ().fillAmount < 1f) {
			GreenBar.GetComponent<Image> ().fillAmount += 0.05f;
		} else if (GreenBar.GetComponent<Image> ().fillAmount >= 1f) {
			CancelInvoke ("GreenBarAnim");
			iTween.MoveTo (SaveMePopup, iTween.Hash ("position", new Vector3 (0f, -800f, 0f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
			StartCoroutine ("FailPopupAnimation", LevelFail);
		}
	}
	/// <summary>
	/// Closes the save-me popup and stops the green-bar countdown right away, whatever follows.
	/// With a customer present and candy left, it spends one candy, refills the patience bar,
	/// restarts CustomerDuration and empties the green bar. With no candy it opens the store and
	/// sets StoreFromSavePopup. In that branch the green bar keeps its partial fill and no
	/// countdown is restarted here.
	/// </summary>
	public void SaveWithCandy(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		iTween.MoveTo (SaveMePopup, iTween.Hash ("position", new Vector3 (0f, -800f, 0f), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
		CancelInvoke ("GreenBarAnim");
		TransBG.SetActive (false);

		if (NextNEwCustomer) {
			if (PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect) > 0) {
				PlayerPrefs.SetInt ("Candy" + StaticVariables.CatergorySelect, PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect) - 1);
				CandyTopText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Candy" + StaticVariables.CatergorySelect).ToString ();
				NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().fillAmount = 1;
				NextNEwCustomer.transform.GetChild (1).GetComponent<Image> ().color = Color.green;
				InvokeRepeating ("CustomerDuration", 0.1f, 1f);
				CancelInvoke ("GreenBarAnim");
				GreenBar.GetComponent<Image> ().fillAmount = 0;
			} else {
				GOBJ.SendMessage("StoreAnim");
				StaticVariables.StoreFromSavePopup = true;
			}
		}
	}

	/// <summary>
	/// Animates the Failure popup
	/// </summary>
	IEnumerator FailPopupAnimation(GameObject image){
		yield return new WaitForSeconds (0.4f);
		TransBG.SetActive (true);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 20f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.3f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.3f);
		Destroy (image.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds (0.02f);
		image.AddComponent<TweenPosition> ();
		image.GetComponent<TweenPosition> ().from = image.transform.localPosition;
		image.GetComponent<TweenPosition> ().to = new Vector3 (0f, 0f, 0f);
		image.GetComponent<TweenPosition> ().duration = 0.1f;
		(image.GetComponent ("TweenPosition") as Behaviour).enabled = true;
		yield return new WaitForSeconds (0.1f);
		Destroy (image.GetComponent<TweenPosition>());
		// Setting timeScale to 0 stops all scaled time, so it comes after the last wait.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Generating new number for the item to be randomly placed on the belt
	/// </summary>
	private int NewRandomItem(){
		int RandomItem = UnityEngine.Random.Range (1, 16);
		if (StaticVariables.RandomItem != RandomItem) {
			return RandomItem;
		} else {
			return NewRandomItem ();
		}
	}
	/// <summary>
	/// Same draw and rule as NewRandomItem. On a repeat it hands the redraw to NewRandomItem, which
	/// applies the same inequality check, so the result is the same.
	/// </summary>
	private int NewRandomItem2(){
		int RandomItem = UnityEngine.Random.Range (1, 16);
		if (StaticVariables.RandomItem != RandomItem) {
			return RandomItem;
		} else {
			return NewRandomItem ();
		}
	}

	/// <summary>
	/// Generating new number for the customer
	/// </summary>
	private int NewCustomer(){
		int RandomCustomer = UnityEngine.Random.Range (1, 4);
		if (StaticVariables.RandomCustomer != RandomCustomer) {
			return RandomCustomer;
		} else {
			return NewCustomer ();
		}
	}

	/// <summary>
	/// clear button function
	/// </summary>
	public void ClearButton(){
		
		DotFactor = 1f;
		TotalCount = 0;
		DotUse = false;
		TotalDigitsInput = 0;
		WrongAmountText.SetActive (false);
		TextObj.GetComponent<Text> ().text = TotalCount.ToString ();
		ResetButtonTouch ();
	}


	/// <summary>
	/// Hint position find and set
	/// </summary>
	public void HintPositionFindAndSet(){
		if (StaticVariables.CatergorySelect == 1) {
			if (PlayerPrefs.GetInt ("BarCode1") == 0) {
				if (StaticVariables.CustomerEntertained == false) {
					if (StaticVariables.RandomGroupItem == 1) {
						string getPriceString = StaticVariables.ItemsPriceList1 [StaticVariables.RandomItem - 1];
						// Only the first character is used here. IsCheckInputAndSetHint moves the
						// hint along the rest of the string as keys are pressed.
						string inputAmt = (getPriceString [0]).ToString ();
						if (inputAmt == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (inputAmt == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (inputAmt == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (inputAmt == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (inputAmt == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (inputAmt == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (inputAmt == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (inputAmt == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (inputAmt == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
					
						}
					} else if (StaticVariables.RandomGroupItem == 2) {
						string getPriceString = StaticVariables.ItemsPriceList2 [StaticVariables.RandomItem - 1];
						string inputAmt = (getPriceString [0]).ToString ();
						if (inputAmt == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (inputAmt == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (inputAmt == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (inputAmt == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (inputAmt == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (inputAmt == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (inputAmt == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (inputAmt == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (inputAmt == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						}
					}
				} else {
					// CustomerHave is a whole note value, so its ToString has no decimal part. 25
					// gives "25", whose first key is 2 at (15, -60).
					string getPriceString = (CustomerHave).ToString ();
					string inputAmt = (getPriceString [0]).ToString ();
					if (inputAmt == "1") {
						HintObj.transform.localPosition = new Vector2 (-55f, -60f);
					} else if (inputAmt == "2") {
						HintObj.transform.localPosition = new Vector2 (15f, -60f);
					} else if (inputAmt == "3") {
						HintObj.transform.localPosition = new Vector2 (85f, -60f);
					} else if (inputAmt == "4") {
						HintObj.transform.localPosition = new Vector2 (-55f, -10f);
					} else if (inputAmt == "5") {
						HintObj.transform.localPosition = new Vector2 (15, -10f);
					} else if (inputAmt == "6") {
						HintObj.transform.localPosition = new Vector2 (85f, -10f);
					} else	if (inputAmt == "7") {
						HintObj.transform.localPosition = new Vector2 (-55f, 40f);
					} else	if (inputAmt == "8") {
						HintObj.transform.localPosition = new Vector2 (15, 40f);
					} else	if (inputAmt == "9") {
						HintObj.transform.localPosition = new Vector2 (85, 40f);
					}
				}
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (PlayerPrefs.GetInt ("BarCode2") == 0) {
				if (StaticVariables.CustomerEntertained == false) {
					string getPriceString = StaticVariables.ItemsPriceListCategory2 [StaticVariables.RandomItem - 1];
					string inputAmt = (getPriceString [0]).ToString ();
					if (inputAmt == "1") {
						HintObj.transform.localPosition = new Vector2 (-55f, -60f);
					} else if (inputAmt == "2") {
						HintObj.transform.localPosition = new Vector2 (15f, -60f);
					} else if (inputAmt == "3") {
						HintObj.transform.localPosition = new Vector2 (85f, -60f);
					} else if (inputAmt == "4") {
						HintObj.transform.localPosition = new Vector2 (-55f, -10f);
					} else if (inputAmt == "5") {
						HintObj.transform.localPosition = new Vector2 (15, -10f);
					} else if (inputAmt == "6") {
						HintObj.transform.localPosition = new Vector2 (85f, -10f);
					} else	if (inputAmt == "7") {
						HintObj.transform.localPosition = new Vector2 (-55f, 40f);
					} else	if (inputAmt == "8") {
						HintObj.transform.localPosition = new Vector2 (15, 40f);
					} else	if (inputAmt == "9") {
						HintObj.transform.localPosition = new Vector2 (85, 40f);
					}
				} else {
					string getPriceString = (CustomerHave).ToString ();
					string inputAmt = (getPriceString [0]).ToString ();
					if (inputAmt == "1") {
						HintObj.transform.localPosition = new Vector2 (-55f, -60f);
					} else if (inputAmt == "2") {
						HintObj.transform.localPosition = new Vector2 (15f, -60f);
					} else if (inputAmt == "3") {
						HintObj.transform.localPosition = new Vector2 (85f, -60f);
					} else if (inputAmt == "4") {
						HintObj.transform.localPosition = new Vector2 (-55f, -10f);
					} else if (inputAmt == "5") {
						HintObj.transform.localPosition = new Vector2 (15, -10f);
					} else if (inputAmt == "6") {
						HintObj.transform.localPosition = new Vector2 (85f, -10f);
					} else	if (inputAmt == "7") {
						HintObj.transform.localPosition = new Vector2 (-55f, 40f);
					} else	if (inputAmt == "8") {
						HintObj.transform.localPosition = new Vector2 (15, 40f);
					} else	if (inputAmt == "9") {
						HintObj.transform.localPosition = new Vector2 (85, 40f);
					}
				}
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (PlayerPrefs.GetInt ("BarCode3") == 0) {
				if (StaticVariables.CustomerEntertained == false) {
					string getPriceString = StaticVariables.ItemsPriceListCategory3 [StaticVariables.RandomItem - 1];
					string inputAmt = (getPriceString [0]).ToString ();
					if (inputAmt == "1") {
						HintObj.transform.localPosition = new Vector2 (-55f, -60f);
					} else if (inputAmt == "2") {
						HintObj.transform.localPosition = new Vector2 (15f, -60f);
					} else if (inputAmt == "3") {
						HintObj.transform.localPosition = new Vector2 (85f, -60f);
					} else if (inputAmt == "4") {
						HintObj.transform.localPosition = new Vector2 (-55f, -10f);
					} else if (inputAmt == "5") {
						HintObj.transform.localPosition = new Vector2 (15, -10f);
					} else if (inputAmt == "6") {
						HintObj.transform.localPosition = new Vector2 (85f, -10f);
					} else	if (inputAmt == "7") {
						HintObj.transform.localPosition = new Vector2 (-55f, 40f);
					} else	if (inputAmt == "8") {
						HintObj.transform.localPosition = new Vector2 (15, 40f);
					} else	if (inputAmt == "9") {
						HintObj.transform.localPosition = new Vector2 (85, 40f);
					}
				} else {
					string getPriceString = (CustomerHave).ToString ();
					string inputAmt = (getPriceString [0]).ToString ();
					if (inputAmt == "1") {
						HintObj.transform.localPosition = new Vector2 (-55f, -60f);
					} else if (inputAmt == "2") {
						HintObj.transform.localPosition = new Vector2 (15f, -60f);
					} else if (inputAmt == "3") {
						HintObj.transform.localPosition = new Vector2 (85f, -60f);
					} else if (inputAmt == "4") {
						HintObj.transform.localPosition = new Vector2 (-55f, -10f);
					} else if (inputAmt == "5") {
						HintObj.transform.localPosition = new Vector2 (15, -10f);
					} else if (inputAmt == "6") {
						HintObj.transform.localPosition = new Vector2 (85f, -10f);
					} else	if (inputAmt == "7") {
						HintObj.transform.localPosition = new Vector2 (-55f, 40f);
					} else	if (inputAmt == "8") {
						HintObj.transform.localPosition = new Vector2 (15, 40f);
					} else	if (inputAmt == "9") {
						HintObj.transform.localPosition = new Vector2 (85, 40f);
					}
				}
			}
		}
	}


	/// <summary>
	/// Is check input to set Hint and pressed button.
	/// </summary>
	/// <param name="inputStr">Input string.</param>
	public void IsCheckInputAndSetHint(string inputStr){
		if (StaticVariables.CatergorySelect == 1) {
			if (StaticVariables.CustomerEntertained == false) {
				if (StaticVariables.RandomGroupItem == 1) {
					string getPriceString = StaticVariables.ItemsPriceList1 [StaticVariables.RandomItem - 1];
					if (getPriceString.Length >= TotalDigitsInput) {
						string desString;
						// Worked example for the price "2.5". Key 2: position 1 holds "2", a
						// match, and newString becomes "." with the hint at (15, -120). Dot:
						// position 2 holds ".", a match, and newString becomes "5" with the hint
						// at (15, -10). Key 5: position 3 holds "5", all three characters are
						// typed and 2.5 equals the price, so the hint moves to (85, -120).
						// Pressing 3 first fails at once, because position 1 holds "2".
						desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
						print("Matching"+desString+"input:"+inputStr);
						if (desString == inputStr) {
							if (getPriceString.Length > TotalDigitsInput) {
								newString = getPriceString.Substring (TotalDigitsInput, 1);
							}
							// Two conditions must both hold: the string length confirms every
							// character was typed, and the numeric comparison ties the string
							// table to the numeric table PlusButton checks.
							if (getPriceString.Length == TotalDigitsInput && StaticVariables.ItemsPrice1 [StaticVariables.RandomItem - 1] == TotalCount) {
								HintObj.transform.localPosition = new Vector2 (85f, -120f);
							} else if (newString == "1") {
								HintObj.transform.localPosition = new Vector2 (-55f, -60f);
							} else if (newString == "2") {
								HintObj.transform.localPosition = new Vector2 (15f, -60f);
							} else if (newString == "3") {
								HintObj.transform.localPosition = new Vector2 (85f, -60f);
							} else if (newString == "4") {
								HintObj.transform.localPosition = new Vector2 (-55f, -10f);
							} else if (newString == "5") {
								HintObj.transform.localPosition = new Vector2 (15, -10f);
							} else if (newString == "6") {
								HintObj.transform.localPosition = new Vector2 (85f, -10f);
							} else	if (newString == "7") {
								HintObj.transform.localPosition = new Vector2 (-55f, 40f);
							} else	if (newString == "8") {
								HintObj.transform.localPosition = new Vector2 (15, 40f);
							} else	if (newString == "9") {
								HintObj.transform.localPosition = new Vector2 (85, 40f);
							} else	if (newString == ".") {
								// The dot and zero keys sit on the row at y = -120, with 0 at x =
								// -55 and the dot at x = 15.
								HintObj.transform.localPosition = new Vector2 (15, -120f);
							} else	if (newString == "0") {
								HintObj.transform.localPosition = new Vector2 (-55, -120f);
							}
						} else {
							// The hint moves to (15, -175) when a key is wrong.
							HintObj.transform.localPosition = new Vector2 (15, -175f);
							WrongAmountText.SetActive (true);
							wrongPressSound.GetComponent<AudioSource> ().Play ();

						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}
				} else if (StaticVariables.RandomGroupItem == 2) {
					string getPriceString = StaticVariables.ItemsPriceList2 [StaticVariables.RandomItem - 1];
					if (getPriceString.Length >= TotalDigitsInput) {
						string desString;
						desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
						if (desString == inputStr) {
							if (getPriceString.Length > TotalDigitsInput) {
								newString = getPriceString.Substring (TotalDigitsInput, 1);
							}
							if (getPriceString.Length == TotalDigitsInput && StaticVariables.ItemsPrice2 [StaticVariables.RandomItem - 1] == TotalCount) {
								HintObj.transform.localPosition = new Vector2 (85f, -120f);
							} else if (newString == "1") {
								HintObj.transform.localPosition = new Vector2 (-55f, -60f);
							} else if (newString == "2") {
								HintObj.transform.localPosition = new Vector2 (15f, -60f);
							} else if (newString == "3") {
								HintObj.transform.localPosition = new Vector2 (85f, -60f);
							} else if (newString == "4") {
								HintObj.transform.localPosition = new Vector2 (-55f, -10f);
							} else if (newString == "5") {
								HintObj.transform.localPosition = new Vector2 (15, -10f);
							} else if (newString == "6") {
								HintObj.transform.localPosition = new Vector2 (85f, -10f);
							} else	if (newString == "7") {
								HintObj.transform.localPosition = new Vector2 (-55f, 40f);
							} else	if (newString == "8") {
								HintObj.transform.localPosition = new Vector2 (15, 40f);
							} else	if (newString == "9") {
								HintObj.transform.localPosition = new Vector2 (85, 40f);
							} else	if (newString == ".") {
								HintObj.transform.localPosition = new Vector2 (15, -120f);
							} else	if (newString == "0") {
								HintObj.transform.localPosition = new Vector2 (-55, -120f);
							}
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}

				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}
			} else {
				// Payment step: the target is the note value CustomerHave. When it is typed in
				// full, the keypad locks and the input is cleared. The Total button is enabled and
				// PlusButton blocked, so the only way on is TotalButton. With CustomerHave 20,
				// pressing 2 then 0 completes it.
				string getPriceString = (CustomerHave).ToString ();
				if (getPriceString.Length >= TotalDigitsInput) {
					string desString;
					desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
					if (desString == inputStr) {
						if (getPriceString.Length > TotalDigitsInput) {
							newString = getPriceString.Substring (TotalDigitsInput, 1);
						}
						if (getPriceString.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (85f, -120f);
							Button0.GetComponent<Button> ().interactable = false;
							Button1.GetComponent<Button> ().interactable = false;
							Button2.GetComponent<Button> ().interactable = false;
							Button3.GetComponent<Button> ().interactable = false;
							Button4.GetComponent<Button> ().interactable = false;
							Button5.GetComponent<Button> ().interactable = false;
							Button6.GetComponent<Button> ().interactable = false;
							Button7.GetComponent<Button> ().interactable = false;
							Button8.GetComponent<Button> ().interactable = false;
							Button9.GetComponent<Button> ().interactable = false;
							ButtonDot.GetComponent<Button> ().interactable = false;
							DotFactor = 1f;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;
							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.SetActive (true);
							}
							// This overrides the (85, -120) set above, so the hint ends on (155,
							// -175). It is shown only on levels 1 and 2.
							HintObj.transform.localPosition = new Vector2 (155, -175f);
							// PlusButton is blocked so the note amount cannot be added to the bill
							// as if it were an item price.
							plusButtonTouchEnable = false;
						} else if (newString == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (newString == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (newString == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (newString == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (newString == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (newString == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (newString == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (newString == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (newString == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						} else	if (newString == ".") {
							HintObj.transform.localPosition = new Vector2 (15, -120f);
						} else	if (newString == "0") {
							HintObj.transform.localPosition = new Vector2 (-55, -120f);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}
			}
		} else if (StaticVariables.CatergorySelect == 2) {
			if (StaticVariables.CustomerEntertained == false) {
				// Category 2 takes its expected digits from ItemsPriceListCategory2, while
				// PlusButton compares against ItemsPriceCategory2. The string and the number at each
				// index must describe the same price.
				string getPriceString = StaticVariables.ItemsPriceListCategory2 [StaticVariables.RandomItem - 1];
				if (getPriceString.Length >= TotalDigitsInput) {
					string desString;
					desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
					if (desString == inputStr) {
						if (getPriceString.Length > TotalDigitsInput) {
							newString = getPriceString.Substring (TotalDigitsInput, 1);
						}
						if (getPriceString.Length == TotalDigitsInput && StaticVariables.ItemsPriceCategory2 [StaticVariables.RandomItem - 1] == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (85f, -120f);
						} else if (newString == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (newString == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (newString == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (newString == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (newString == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (newString == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (newString == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (newString == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (newString == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						} else	if (newString == ".") {
							HintObj.transform.localPosition = new Vector2 (15, -120f);
						} else	if (newString == "0") {
							HintObj.transform.localPosition = new Vector2 (-55, -120f);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();

					}
				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}

			} else {
				// Same note-value check as category 1.
				string getPriceString = (CustomerHave).ToString ();
				if (getPriceString.Length >= TotalDigitsInput) {
					string desString;
					desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
					if (desString == inputStr) {
						if (getPriceString.Length > TotalDigitsInput) {
							newString = getPriceString.Substring (TotalDigitsInput, 1);
						}
						if (getPriceString.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (85f, -120f);
							Button0.GetComponent<Button> ().interactable = false;
							Button1.GetComponent<Button> ().interactable = false;
							Button2.GetComponent<Button> ().interactable = false;
							Button3.GetComponent<Button> ().interactable = false;
							Button4.GetComponent<Button> ().interactable = false;
							Button5.GetComponent<Button> ().interactable = false;
							Button6.GetComponent<Button> ().interactable = false;
							Button7.GetComponent<Button> ().interactable = false;
							Button8.GetComponent<Button> ().interactable = false;
							Button9.GetComponent<Button> ().interactable = false;
							ButtonDot.GetComponent<Button> ().interactable = false;
							DotFactor = 1f;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;
							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.SetActive (true);
							}
							HintObj.transform.localPosition = new Vector2 (155, -175f);
							plusButtonTouchEnable = false;
						} else if (newString == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (newString == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (newString == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (newString == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (newString == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (newString == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (newString == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (newString == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (newString == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						} else	if (newString == ".") {
							HintObj.transform.localPosition = new Vector2 (15, -120f);
						} else	if (newString == "0") {
							HintObj.transform.localPosition = new Vector2 (-55, -120f);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}
			}
		} else if (StaticVariables.CatergorySelect == 3) {
			if (StaticVariables.CustomerEntertained == false) {
				// Category 3 takes its expected digits from ItemsPriceListCategory3, while
				// PlusButton compares against ItemsPriceCategory3. The two tables must stay in
				// step.
				string getPriceString = StaticVariables.ItemsPriceListCategory3 [StaticVariables.RandomItem - 1];
				if (getPriceString.Length >= TotalDigitsInput) {
					string desString;
					desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
					if (desString == inputStr) {
						if (getPriceString.Length > TotalDigitsInput) {
							newString = getPriceString.Substring (TotalDigitsInput, 1);
						}
						if (getPriceString.Length == TotalDigitsInput && StaticVariables.ItemsPriceCategory3 [StaticVariables.RandomItem - 1] == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (85f, -120f);
						} else if (newString == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (newString == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (newString == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (newString == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (newString == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (newString == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (newString == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (newString == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (newString == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						} else	if (newString == ".") {
							HintObj.transform.localPosition = new Vector2 (15, -120f);
						} else	if (newString == "0") {
							HintObj.transform.localPosition = new Vector2 (-55, -120f);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}
			} else {
				// Same note-value check as category 1.
				string getPriceString = (CustomerHave).ToString ();
				if (getPriceString.Length >= TotalDigitsInput) {
					string desString;
					desString = getPriceString.Substring (TotalDigitsInput - 1, 1);
					if (desString == inputStr) {
						if (getPriceString.Length > TotalDigitsInput) {
							newString = getPriceString.Substring (TotalDigitsInput, 1);
						}
						if (getPriceString.Length == TotalDigitsInput && CustomerHave == TotalCount) {
							HintObj.transform.localPosition = new Vector2 (85f, -120f);
							Button0.GetComponent<Button> ().interactable = false;
							Button1.GetComponent<Button> ().interactable = false;
							Button2.GetComponent<Button> ().interactable = false;
							Button3.GetComponent<Button> ().interactable = false;
							Button4.GetComponent<Button> ().interactable = false;
							Button5.GetComponent<Button> ().interactable = false;
							Button6.GetComponent<Button> ().interactable = false;
							Button7.GetComponent<Button> ().interactable = false;
							Button8.GetComponent<Button> ().interactable = false;
							Button9.GetComponent<Button> ().interactable = false;
							ButtonDot.GetComponent<Button> ().interactable = false;
							DotFactor = 1f;
							TotalCount = 0;
							DotUse = false;
							TotalDigitsInput = 0;
							TotalButtonObj.GetComponent<Button> ().interactable = true;
							if (StaticVariables.CurrentLevel < 3) {
								HintObj.SetActive (true);
							}
							HintObj.transform.localPosition = new Vector2 (155, -175f);
							plusButtonTouchEnable = false;
						} else if (newString == "1") {
							HintObj.transform.localPosition = new Vector2 (-55f, -60f);
						} else if (newString == "2") {
							HintObj.transform.localPosition = new Vector2 (15f, -60f);
						} else if (newString == "3") {
							HintObj.transform.localPosition = new Vector2 (85f, -60f);
						} else if (newString == "4") {
							HintObj.transform.localPosition = new Vector2 (-55f, -10f);
						} else if (newString == "5") {
							HintObj.transform.localPosition = new Vector2 (15, -10f);
						} else if (newString == "6") {
							HintObj.transform.localPosition = new Vector2 (85f, -10f);
						} else	if (newString == "7") {
							HintObj.transform.localPosition = new Vector2 (-55f, 40f);
						} else	if (newString == "8") {
							HintObj.transform.localPosition = new Vector2 (15, 40f);
						} else	if (newString == "9") {
							HintObj.transform.localPosition = new Vector2 (85, 40f);
						} else	if (newString == ".") {
							HintObj.transform.localPosition = new Vector2 (15, -120f);
						} else	if (newString == "0") {
							HintObj.transform.localPosition = new Vector2 (-55, -120f);
						}
					} else {
						HintObj.transform.localPosition = new Vector2 (15, -175f);
						WrongAmountText.SetActive (true);
						wrongPressSound.GetComponent<AudioSource> ().Play ();
					}
				} else {
					HintObj.transform.localPosition = new Vector2 (15, -175f);
					WrongAmountText.SetActive (true);
					wrongPressSound.GetComponent<AudioSource> ().Play ();
				}
			}

		}
	}

	/// <summary>
	/// This function is to wait till the Customer one purchased is done before next entrance
	/// </summary>
	IEnumerator hintAndCalButtonEnable(){
		yield return new WaitForSeconds (2f);
		popup3.SetActive (true);
		ResetButtonTouch ();

	}

	/// <summary>
	/// This function is called when thank you message comes click on the customer
	/// </summary>
	public void CustomerTap(GameObject image){
		print("Tap Customer");
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		CustomerPoint.SetActive (false);
		image.GetComponent<Button>().interactable=false;
		StaticVariables.CustomerEntertained = true;
		ClearButtonOBj.GetComponent<Button> ().interactable = true;
		// PaymentType was fixed by SetPaymentTypeSelection when the customer arrived: 1 is cash, 2
		// card, 3 phone.
		if (StaticVariables.PaymentType == 1) {
			popup2.SetActive (false);
			if (StaticVariables.CatergorySelect == 1) {
				if (PlayerPrefs.GetInt ("BarCode1") == 0) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					// The same banding as TotalButton picks the note the customer pays with.
					// CustomerHave is the note value, dollarsIndex indexes AmountPopup
					// and walletHaveDollars, and CustomerHaveRupees is read in NewCustomerCome to
					// hide the matching popup. All three must stay in step.
					if (LastCount <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (LastCount <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (LastCount <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (LastCount <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (LastCount <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (LastCount <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (LastCount <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (LastCount <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (LastCount <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (LastCount <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (LastCount <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (LastCount <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (LastCount <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (LastCount <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (LastCount <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}
					// The change owed is the note minus the bill. A bill of 27.5 picks the 30 note
					// (index 5), giving 2.5. A bill above 100 matches no band, so CustomerHave
					// keeps its previous value, index 0 is used and no amount popup is started.
					ReturnAmount = CustomerHave - LastCount;
					// Copied into StaticVariables so the shared value matches this class's own
					// ReturnAmount.
					StaticVariables.ReturnAmout = ReturnAmount;
					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					// DollarAnim opens the wallet and brings this note group onto the counter.
					// AmountpopShow is timed, at 2.4 s, to show the matching amount popup after
					// it.
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);
					StartCoroutine ("hintAndCalButtonEnable");
				} else if (PlayerPrefs.GetInt ("BarCode1") == 1) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					// Bar-code mode takes the bill from StaticVariables.TotalPrice instead of
					// LastCount, with the same bands.
					if (StaticVariables.TotalPrice <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (StaticVariables.TotalPrice <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (StaticVariables.TotalPrice <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (StaticVariables.TotalPrice <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (StaticVariables.TotalPrice <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (StaticVariables.TotalPrice <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (StaticVariables.TotalPrice <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (StaticVariables.TotalPrice <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (StaticVariables.TotalPrice <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (StaticVariables.TotalPrice <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (StaticVariables.TotalPrice <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (StaticVariables.TotalPrice <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (StaticVariables.TotalPrice <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (StaticVariables.TotalPrice <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (StaticVariables.TotalPrice <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}

					ReturnAmount = CustomerHave - StaticVariables.TotalPrice;
					print("ReturnAmount"+ReturnAmount+"CustomerHave:"+CustomerHave+"TotalPrice"+StaticVariables.TotalPrice);
					StaticVariables.ReturnAmout = ReturnAmount;

					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);

					CashCollectHint2.SetActive (true);

					// Bar-code mode skips typing the note and does right away what TotalButton
					// does in calculator mode: it grows the cash box and untags the notes so they
					// can be collected.
					iTween.ScaleTo(CashBox.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one));
				for (int i = 0; i < walletHaveDollars [dollarsIndex].transform.childCount; i++) {
						walletHaveDollars [dollarsIndex].transform.GetChild (i).transform.gameObject.tag = "Untagged";
					}

				}
			} else if (StaticVariables.CatergorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					if (LastCount <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (LastCount <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (LastCount <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (LastCount <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (LastCount <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (LastCount <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (LastCount <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (LastCount <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (LastCount <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (LastCount <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (LastCount <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (LastCount <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (LastCount <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (LastCount <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (LastCount <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}
					ReturnAmount = CustomerHave - LastCount;
					StaticVariables.ReturnAmout = ReturnAmount;
					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);
					StartCoroutine ("hintAndCalButtonEnable");
				} else if (PlayerPrefs.GetInt ("BarCode2") == 1) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					if (StaticVariables.TotalPrice <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (StaticVariables.TotalPrice <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (StaticVariables.TotalPrice <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (StaticVariables.TotalPrice <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (StaticVariables.TotalPrice <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (StaticVariables.TotalPrice <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (StaticVariables.TotalPrice <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (StaticVariables.TotalPrice <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (StaticVariables.TotalPrice <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (StaticVariables.TotalPrice <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (StaticVariables.TotalPrice <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (StaticVariables.TotalPrice <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (StaticVariables.TotalPrice <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (StaticVariables.TotalPrice <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (StaticVariables.TotalPrice <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}

					ReturnAmount = CustomerHave - StaticVariables.TotalPrice;
					print("ReturnAmount"+ReturnAmount+"CustomerHave:"+CustomerHave+"TotalPrice"+StaticVariables.TotalPrice);
					StaticVariables.ReturnAmout = ReturnAmount;

					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);
				
					CashCollectHint2.SetActive (true);

					iTween.ScaleTo(CashBox.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one));
					for (int i = 0; i < walletHaveDollars [dollarsIndex].transform.childCount; i++) {
						walletHaveDollars [dollarsIndex].transform.GetChild (i).transform.gameObject.tag = "Untagged";
					}

				}
			} else if (StaticVariables.CatergorySelect == 3) {
				if (PlayerPrefs.GetInt ("BarCode3") == 0) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					if (LastCount <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (LastCount <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (LastCount <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (LastCount <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (LastCount <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (LastCount <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (LastCount <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (LastCount <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (LastCount <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (LastCount <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (LastCount <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (LastCount <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (LastCount <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (LastCount <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (LastCount <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}
					ReturnAmount = CustomerHave - LastCount;
					StaticVariables.ReturnAmout = ReturnAmount;
					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);
					StartCoroutine ("hintAndCalButtonEnable");
				} else if (PlayerPrefs.GetInt ("BarCode3") == 1) {
					wallet.SetActive (true);
					int dollarsIndex = 0;
					if (StaticVariables.TotalPrice <= 5) {
						CustomerHave = 5;
						dollarsIndex = 0;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 5;
					} else if (StaticVariables.TotalPrice <= 10) {
						CustomerHave = 10;
						dollarsIndex = 1;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 10;
					} else if (StaticVariables.TotalPrice <= 15) {
						CustomerHave = 15;
						dollarsIndex = 2;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 15;
					} else if (StaticVariables.TotalPrice <= 20) {
						CustomerHave = 20;
						dollarsIndex = 3;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 20;
					} else if (StaticVariables.TotalPrice <= 25) {
						CustomerHave = 25;
						dollarsIndex = 4;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 25;
					} else if (StaticVariables.TotalPrice <= 30) {
						CustomerHave = 30;
						dollarsIndex = 5;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 30;
					} else if (StaticVariables.TotalPrice <= 35) {
						CustomerHave = 35;
						dollarsIndex = 6;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 35;
					} else if (StaticVariables.TotalPrice <= 40) {
						CustomerHave = 40;
						dollarsIndex = 7;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 40;
					} else if (StaticVariables.TotalPrice <= 45) {
						CustomerHave = 45;
						dollarsIndex = 8;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 45;
					} else if (StaticVariables.TotalPrice <= 50) {
						CustomerHave = 50;
						dollarsIndex = 9;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 50;
					} else if (StaticVariables.TotalPrice <= 60) {
						CustomerHave = 60;
						dollarsIndex = 10;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 60;
					} else if (StaticVariables.TotalPrice <= 70) {
						CustomerHave = 70;
						dollarsIndex = 11;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 70;
					} else if (StaticVariables.TotalPrice <= 80) {
						CustomerHave = 80;
						dollarsIndex = 12;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 80;
					} else if (StaticVariables.TotalPrice <= 90) {
						CustomerHave = 90;
						dollarsIndex = 13;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 90;
					} else if (StaticVariables.TotalPrice <= 100) {
						CustomerHave = 100;
						dollarsIndex = 14;
						StartCoroutine ("AmountpopShow", dollarsIndex);
						StaticVariables.CustomerHaveRupees = 100;
					}

					ReturnAmount = CustomerHave - StaticVariables.TotalPrice;
					print("ReturnAmount"+ReturnAmount+"CustomerHave:"+CustomerHave+"TotalPrice"+StaticVariables.TotalPrice);
					StaticVariables.ReturnAmout = ReturnAmount;

					iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.5f, "scale", Vector3.one));
					iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
					StartCoroutine ("DollarAnim", walletHaveDollars [dollarsIndex].transform.gameObject);

					CashCollectHint2.SetActive (true);
				iTween.ScaleTo(CashBox.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one));
				for (int i = 0; i < walletHaveDollars [dollarsIndex].transform.childCount; i++) {
						walletHaveDollars [dollarsIndex].transform.GetChild (i).transform.gameObject.tag = "Untagged";
					}
				}
			}
		}	else if (StaticVariables.PaymentType == 2) {
			if (StaticVariables.CatergorySelect == 1) {
				if (PlayerPrefs.GetInt ("BarCode1") == 0) {
					// In calculator mode the bill lives in LastCount. It is moved into TotalPrice,
					// which OkButton compares the typed card amount with. Bar-code mode already
					// keeps the bill in TotalPrice.
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}
			} else if (StaticVariables.CatergorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}
			} else if (StaticVariables.CatergorySelect == 3) {
				if (PlayerPrefs.GetInt ("BarCode3") == 0) {
					StaticVariables.TotalPrice = LastCount;
					LastCount = 0;
				}
			}
			popup5.SetActive (false);
			print ("Credit Card Calculation");
			print ("TotalPrice" + StaticVariables.TotalPrice);
			StartCoroutine ("WalletAndCreditCardAnim");
		} else if (StaticVariables.PaymentType == 3) {
			print ("NFC Calculation");
			// Phone path: shows the phone and its hint. The rest of this payment is not handled in
			// this method.
			nfcMobileHint.SetActive (true);
			popup6.SetActive (false);
			nfcMobile.SetActive (true);
			iTween.ScaleTo(nfcMobile.gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one));
			iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (170, 120, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
	}

	/// <summary>
	/// Card path animation. It shows the wallet and opens it (frames 11 down to 1), turns the card
	/// upright, moves it to (130, -100) at half scale, and then shows the card hint.
	/// </summary>
	IEnumerator WalletAndCreditCardAnim(){
		yield return new WaitForSeconds (0.3f);
		wallet.SetActive (true);
		iTween.ScaleTo (wallet.gameObject, iTween.Hash ("time", 0.3f, "scale", Vector3.one));
		iTween.MoveTo (wallet.gameObject, iTween.Hash ("delay", 0.1f, "position", new Vector3 (150, 140, 0), "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.1f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 11);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 10);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 9);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 8);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 7);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 6);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 5);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 4);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 3);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 2);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 1);
		yield return new WaitForSeconds(0.1f);
		creditCard.SetActive (true);
		iTween.RotateTo(creditCard.gameObject,iTween.Hash("z",0,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(creditCard.gameObject,iTween.Hash("position",new Vector3(130f,-100f,0f),"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(creditCard.gameObject,iTween.Hash("time",0.2f,"scale",0.5f));
		yield return new WaitForSeconds (0.1f);
		creditCardHint.SetActive (true);
	}

	/// <summary>
	/// Opens the card keypad. The button that opened it is disabled so it cannot be opened twice
	/// for the same customer.
	/// </summary>
	public void AtmMachineButton(GameObject obj){
		AtmCalculator.SetActive (true);
		obj.GetComponent<Button> ().interactable = false;
	}

	/// <summary>
	/// Card keypad dot. It works like dotClick but writes to AtmTextOBj and does no hint check.
	/// TotalCount, DotUse and DotFactor are shared with the main keypad, so input left on one
	/// keypad carries into the other unless it is cleared.
	/// </summary>
	public void dotClick2(){
		if (!DotUse) {
			AtmTextOBj.GetComponent<Text> ().text = TotalCount.ToString () + ".";
			DotUse = true;
			TotalDigitsInput ++;
		} 
	}
	/// <summary>
	/// Card keypad digits, using the same arithmetic as button1Clicked: 1, 2, dot, 5 gives 12.5. No
	/// hint or wrong-key check runs here. Only OkButton judges the amount.
	/// </summary>
	public void AtmbuttonClicked(int input){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		if (!DotUse) {
			TotalCount = 10 * TotalCount + input;
			print("Total"+TotalCount);
			AtmTextOBj.GetComponent<Text> ().text = TotalCount.ToString ();
		} else {
			DotFactor = DotFactor * 10;
			TotalCount = (input/DotFactor) + TotalCount;
			print("Total"+TotalCount);
			AtmTextOBj.GetComponent<Text> ().text = TotalCount.ToString ();
		}
		TotalDigitsInput ++;

	}
	/// <summary>
	/// Compares the typed card amount with TotalPrice. For a bill of 12.5, typing 1, 2, dot, 5
	/// matches. On a match it locks the main keypad, ends the payment step, closes the card keypad,
	/// shows 0 on the displays and starts CreditCardReturnAnim. On a mismatch the display shows
	/// "Wrong Amount" and the number is cleared, so the next key starts a fresh number. Both paths
	/// reset the dot state and the key count.
	/// </summary>
	public void OkButton(){
			print("Total"+TotalCount);
			if (TotalCount == StaticVariables.TotalPrice) {
				Button0.GetComponent<Button> ().interactable = false;
				Button1.GetComponent<Button> ().interactable = false;
				Button2.GetComponent<Button> ().interactable = false;
				Button3.GetComponent<Button> ().interactable = false;
				Button4.GetComponent<Button> ().interactable = false;
				Button5.GetComponent<Button> ().interactable = false;
				Button6.GetComponent<Button> ().interactable = false;
				Button7.GetComponent<Button> ().interactable = false;
				Button8.GetComponent<Button> ().interactable = false;
				Button9.GetComponent<Button> ().interactable = false;
				ButtonDot.GetComponent<Button> ().interactable = false;
				// Clearing CustomerEntertained sends the hint logic back to expecting item prices.
				StaticVariables.CustomerEntertained = false;
				print ("Match With Total");
				AtmCalculator.SetActive (false);
			// Zeroed before the displays are written so they read "0". It is zeroed again further
			// down.
			StaticVariables.TotalPrice = 0;
			if (StaticVariables.CatergorySelect == 1) {
				if (PlayerPrefs.GetInt ("BarCode1") == 0) {
					BillTextShow.GetComponent<Text> ().text =StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				} else if (PlayerPrefs.GetInt ("BarCode1") == 1) {
					ItemPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					TotalPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				}
			} else if (StaticVariables.CatergorySelect == 2) {
				if (PlayerPrefs.GetInt ("BarCode2") == 0) {
					BillTextShow.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				} else if (PlayerPrefs.GetInt ("BarCode2") == 1) {
					ItemPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					TotalPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				}
			} else if (StaticVariables.CatergorySelect == 3) {
				if (PlayerPrefs.GetInt ("BarCode3") == 0) {
					BillTextShow.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				} else if (PlayerPrefs.GetInt ("BarCode3") == 1) {
					ItemPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					TotalPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
					AtmTextOBj.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
				}
			}
			TotalCount = 0;
			StaticVariables.TotalPrice = 0;
			StartCoroutine ("CreditCardReturnAnim");
			} else {
				print("Not Match With Total");
				AtmTextOBj.GetComponent<Text> ().text = "Wrong Amount";
				TotalCount = 0;
			}
			DotFactor = 1f;
			DotUse = false;
			TotalDigitsInput = 0;

	}

	/// <summary>
	/// Slides creditCard2 to (0, 78), hides it after 1 s, then places a new CreditCard3Pref
	/// instance under BottomLeft at a fixed spot and shows the card-return hint. Each call creates
	/// one new instance.
	/// </summary>
	IEnumerator CreditCardReturnAnim(){
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (creditCard2, iTween.Hash ("position", new Vector3 (0f, 78f), "time", 0.4f, "easeType", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (1f);
		creditCard2.SetActive (false);

		GameObject creditcard3=Instantiate(CreditCard3Pref);
		creditcard3.transform.SetParent (GameObject.Find ("BottomLeft").transform, true);
		creditcard3.transform.localScale=new Vector3(0.3f,0.3f,1f);
		creditcard3.transform.localPosition = new Vector2 (173f,-161);
		CreditCardReturnHint.SetActive (true);
	}

	/// <summary>
	/// Clears the card keypad's number and dot state. The main keypad shares these fields, so its
	/// input is cleared too.
	/// </summary>
	public void ClearButton2(){
		DotFactor = 1f;
		TotalCount = 0;
		DotUse = false;
		AtmTextOBj.GetComponent<Text> ().text = TotalCount.ToString ();
		TotalDigitsInput = 0;
	}

	/// <summary>
	/// Waits 2.4 s and then shows the amount popup at the given band index. NewCustomerCome hides
	/// it again by matching CustomerHaveRupees to the same index.
	/// </summary>
	IEnumerator AmountpopShow(int value){
		yield return new WaitForSeconds(2.4f);
		AmountPopup[value].SetActive(true);
	}


	/// <summary>
	/// Shows the payment option on the collection Panel and adds it to wallet
	/// </summary>
	IEnumerator DollarAnim(GameObject NoOfCurrency){
		yield return new WaitForSeconds(0.3f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 11);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 10);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 9);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 8);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 7);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 6);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 5);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 4);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 3);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 2);
		yield return new WaitForSeconds(0.02f);
		wallet.GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Wallet/" + 1);
		yield return new WaitForSeconds(0.7f);
		NoOfCurrency.SetActive(true);
		for(int i=0;i<NoOfCurrency.transform.childCount;i++){
			yield return new WaitForSeconds(0.1f);
				iTween.RotateTo(NoOfCurrency.transform.GetChild(i).gameObject,iTween.Hash("z",0,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true));
			iTween.MoveTo(NoOfCurrency.transform.GetChild(i).gameObject,iTween.Hash("position",new Vector3(130f,-100f,0f),"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true));
				}
	}

	/// <summary>
	/// FAdeObj is activated first so its EasyTween can play. The fade does not change any gameplay
	/// state.
	/// </summary>
	public void BackButton(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}

		FAdeObj.SetActive (true);
		FAdeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
	}

	/// <summary>
	/// Leaves the level after completion. It hides the completion particles and resets the static
	/// game state. It then shows the loading screen, ends the analytics session and loads
	/// SelectionScene.
	/// </summary>
	public void LevelDoneButton(){
		if(PlayerPrefs.GetInt ("Sound")==0){
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		CompleteParticle.SetActive (false);
		StaticVariables.resetAllVariables ();


		LoadingScreen.SetActive(true);

		FlurryAnalyticsCheck.EndSessionFlurry ();

		StartCoroutine(LoadNewScene());
	}
	/// <summary>
	/// Same as LevelDoneButton, but it also sets LevelSelectBtnPress. The reset runs first, so the
	/// flag set afterwards survives.
	/// </summary>
	public void LevelSelectionButton(){
		if(PlayerPrefs.GetInt ("Sound")==0){
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		StaticVariables.resetAllVariables ();
		StaticVariables.LevelSelectBtnPress = true;

		LoadingScreen.SetActive(true);



		FlurryAnalyticsCheck.EndSessionFlurry ();

		StartCoroutine(LoadNewScene());
	}

	/// <summary>
	/// Starts both loading-character animations at 0.1 s intervals, waits 1.5 scaled seconds, then
	/// loads SelectionScene asynchronously. It yields one frame at a time until the load is done.
	/// </summary>
	IEnumerator LoadNewScene(){

		InvokeRepeating ("loadingAnim", 0.1f, .1f);
		InvokeRepeating ("loadingAnim2", 0.1f, .1f);
		yield return new WaitForSeconds(1.5f);
		
		// Start loading the selection scene asynchronously.
		FlurryAnalyticsCheck.EndSessionFlurry ();
		// The scene is loaded by name, so "SelectionScene" must be included in the build.
		AsyncOperation async = Application.LoadLevelAsync("SelectionScene");

		// While the asynchronous operation to load the new scene is not yet complete, continue waiting until it's done.
		while (!async.isDone) {
			yield return null;
		}

		
	}

	/// <summary>
	/// Steps the second loading character back and forth between frames 1 and 7. The counter starts
	/// at 0, so the first tick shows frame 1, and the sequence runs 1…7, 6…1, 2… with a change of
	/// direction at each end. Sprites "loading/char2/1" to "7" must exist.
	/// </summary>
	private void loadingAnim2(){
		if (PlayForward2) {
			loadingAnimNo2++;
		} else {
			loadingAnimNo2--;
		}
		loadingChar2.GetComponent<Image>().sprite = Resources.Load<Sprite>("loading/char2/" + loadingAnimNo2);

		if (loadingAnimNo2 == 7) {
			PlayForward2 = false;
		} else if (loadingAnimNo2 == 1) {

			PlayForward2 = true;
		}
	}
	/// <summary>
	/// The loading character moves through frames 1 to 16 and back, changing direction at each end.
	/// loadingChar2 keeps its own frame, from loadingAnim2.
	/// </summary>
	private void loadingAnim(){
		if (PlayForward) {
			loadingAnimNo++;

		} else {

			loadingAnimNo--;

		}
		loadingChar.GetComponent<Image>().sprite = Resources.Load<Sprite>("loading/char/char_" + loadingAnimNo);
		loadingChar2.GetComponent<Image>().sprite = Resources.Load<Sprite>("loading/char2/" + loadingAnimNo2);
		if (loadingAnimNo == 16) {
			PlayForward = false;

		} else if (loadingAnimNo == 1) {

			PlayForward = true;
		}
	}

	/// <summary>
	/// Waits one scaled second, then loads SelectionScene synchronously. While Time.timeScale is 0
	/// the wait does not advance.
	/// </summary>
	IEnumerator LoadScene() {
		yield return new WaitForSeconds(1f);

		Application.LoadLevel ("SelectionScene");
	}

}
