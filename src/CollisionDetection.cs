/*
 * Runs the checkout loop for belt items: the component sits on both the shopper bag and the
 * barcode scanner, and OnTriggerEnter2D branches on which object it is attached to. A scanner hit
 * adds the item's price to StaticVariables.TotalPrice and slides the bag in; a bag hit animates
 * the item into the bag and starts NextItemInstantiate. That coroutine counts the item, then
 * either ends the customer with a payment popup or spawns the next random item of the selected
 * category. The per-category BarCode PlayerPrefs flag decides whether that item goes through the
 * scanner or through manual entry with the digit buttons.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollisionDetection : MonoBehaviour {
	public GameObject ShopperBag;
	public GameObject BarCodeScanner;
	/// <summary>
	/// Prefabs indexed by category minus one: index 0 for category 1, 1 for category 2, 2 for
	/// category 3.
	/// </summary>
	public GameObject[] PurchaseItem;
	public GameObject ShopperBagPar;
	/// <summary>
	/// Holds the item spawned by the latest NextItemInstantiate run; only that coroutine writes it.
	/// </summary>
	GameObject NextItem;
	public GameObject LevelComplete;
	public GameObject NextCustomer;
	public GameObject TotalButtonObj;
	public GameObject ClearButton;
	public GameObject popup1;
	public GameObject popup2;
	public GameObject popup5;
	public GameObject popup6;
	public GameObject CustomerPoint;
	public GameObject Button0;
	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public GameObject Button5;
	public GameObject Button6;
	public GameObject Button7;
	public GameObject Button8;
	public GameObject Button9;
	public GameObject ButtonDot;
	public GameObject HintObj;
	public GameObject ShopperHint;
	public GameObject BarCodeHint;
	public GameObject ItemPriceText;
	public GameObject TotalPriceText;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	
	}
	/// <summary>
	/// Only the objects named ShopperBag and BarCodeScanner react. The iTween.Count check skips items that are still
	/// tweening, so one drop is not handled twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collisionObject)
	{
		
	
		// Instantiate appends (Clone) to the prefab name, so these exact strings match spawned
		// belt items; the other two bag branches repeat these steps for the other item names.
		if (gameObject.name == "ShopperBag" && collisionObject.name=="PurchaseItem1(Clone)" && iTween.Count(collisionObject.gameObject)<=0)
		{
			// Tagging the item NotMove and turning its collider off keep it from firing another
			// trigger while it animates into the bag.
			collisionObject.tag="NotMove";
			collisionObject.GetComponent<BoxCollider2D>().enabled=false;
		 // Reparenting first makes the islocal tween targets below relative to the bag.
		 collisionObject.transform.SetParent( gameObject.transform);
			// Two stages: move to (-113,173) over 0.5 s, then after a 0.5 s delay shrink to zero
			// over 1 s while moving to (-6,40).
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3 (-113,173), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
		iTween.ScaleTo(collisionObject.gameObject, iTween.Hash(  "delay",0.5f, "time",1f, "scale", Vector3.zero));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position",new Vector3 (-6,40), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
			// The dropped item is passed in so the coroutine can destroy it once the replacement
			// exists.
			StartCoroutine ("NextItemInstantiate",collisionObject.gameObject);
		}
		else if (gameObject.name == "ShopperBag" && collisionObject.name=="PurchaseItem2(Clone)" && iTween.Count(collisionObject.gameObject)<=0)
		{
			collisionObject.tag="NotMove";
			collisionObject.transform.SetParent( gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled=false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3 (-113,173), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash(  "delay",0.5f, "time",1f, "scale", Vector3.zero));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position",new Vector3 (-6,40), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
			StartCoroutine ("NextItemInstantiate",collisionObject.gameObject);

		}
		else if (gameObject.name == "ShopperBag" && collisionObject.name=="PurchaseItem3(Clone)" && iTween.Count(collisionObject.gameObject)<=0)
		{
			collisionObject.tag="NotMove";
			collisionObject.transform.SetParent( gameObject.transform);
			collisionObject.GetComponent<BoxCollider2D>().enabled=false;
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("position",new Vector3 (-113,173), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
			iTween.ScaleTo(collisionObject.gameObject, iTween.Hash(  "delay",0.5f, "time",1f, "scale", Vector3.zero));
			iTween.MoveTo(collisionObject.gameObject, iTween.Hash("delay",0.5f,"position",new Vector3 (-6,40), "time",0.5f,
				"easeType",iTween.EaseType.linear,"islocal", true));
			StartCoroutine ("NextItemInstantiate",collisionObject.gameObject);

		}
		// The scanner prices the belt item into the bill from the table PlusButton uses, and stays
		// off until NextItemInstantiate turns it on for the next item.
		else if (gameObject.name == "BarCodeScanner" && (collisionObject.name=="PurchaseItem1(Clone)" || collisionObject.name=="PurchaseItem2(Clone)" || collisionObject.name=="PurchaseItem3(Clone)") && iTween.Count(collisionObject.gameObject)<=0)
		{
			// Category 1 picks ItemsPrice1, 2 picks ItemsPriceCategory2, and any other value picks
			// ItemsPriceCategory3. RandomItem is 1-based, so item 4 adds prices[3] to the running
			// total.
			float[] prices = StaticVariables.CatergorySelect == 1 ? StaticVariables.ItemsPrice1 : StaticVariables.CatergorySelect == 2 ? StaticVariables.ItemsPriceCategory2 : StaticVariables.ItemsPriceCategory3;
			StaticVariables.TotalPrice += prices [StaticVariables.RandomItem - 1];
			ItemPriceText.GetComponent<Text> ().text = prices [StaticVariables.RandomItem - 1].ToString ();
			TotalPriceText.GetComponent<Text> ().text = StaticVariables.TotalPrice.ToString ();
			// Turning the scanner collider off keeps the item from being charged twice as it moves
			// on.
			BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = false;
			BarCodeHint.SetActive (false);
			ShopperHint.SetActive (true);
			// The bag slides in to local x -206 to catch the scanned item.
			iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", -206, "time", .5f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		}
	/// <summary>
	/// Runs after every bag drop: it waits, counts the item, then either closes out the customer or
	/// spawns the next item. In every spawning branch, obj is destroyed only after its replacement
	/// has been created.
	/// </summary>
	IEnumerator NextItemInstantiate(GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);
		ShopperHint.SetActive (false);
		// In scanner mode for the current category, the barcode hint stays hidden until the next
		// item is ready.
		if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt ("BarCode1") == 1) {
			BarCodeHint.SetActive (false);
		
		} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt ("BarCode2") == 1) {
			BarCodeHint.SetActive (false);

		}else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt ("BarCode3") == 1) {
			BarCodeHint.SetActive (false);

		}
		
		// The customer is done only when the count equals restrictNoOfOrdersForCustomer exactly.
		// With a limit of 3, the first two drops spawn new items and the third takes the payment
		// branch.
		StaticVariables.CustomerItemsPurchased++;

			if(StaticVariables.restrictNoOfOrdersForCustomer==StaticVariables.CustomerItemsPurchased) {
				StaticVariables.CustomerDonePurchasing++;
				// PaymentType 1, 2 and 3 each open their own popup; any other value opens none,
				// but the customer point still appears.
				if (StaticVariables.PaymentType == 1)
				{
					popup2.SetActive (true);
				}
				else if (StaticVariables.PaymentType == 2)
				{
					popup5.SetActive (true);
				}
				else if (StaticVariables.PaymentType == 3)
				{
					popup6.SetActive (true);
				}
					print ("Tap On Character For Payment");
					CustomerPoint.SetActive (true);

				// Makes the first child of the CustomersList object clickable again.
				GameObject.Find ("CustomersList").transform.GetChild (0).gameObject.GetComponent<Button> ().interactable = true;
				// Timing: 1 s, then the bag particles, then 1.2 s more before the bag slides out
				// to local x 450.
				yield return new WaitForSeconds (1f);
				ShopperBagPar.GetComponent<ParticleSystem> ().Play ();
				yield return new WaitForSeconds (1.2f);
				iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", 450, "time", 0.5f,
					"easeType", iTween.EaseType.linear, "islocal", true));
				// The scanner collider was turned off at scan time and is turned back on here only
				// in scanner mode.
				if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt ("BarCode1") == 1) {
					BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;

				} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt ("BarCode2") == 1) {
					
					BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
				}else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt ("BarCode3") == 1) {
					
					BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
				}
		
			}

			else if (StaticVariables.CatergorySelect == 1) {
				// Category 1 draws from group 1 here, which selects ItemsPriceList1 in
				// HintPositionFindAndSet.
				StaticVariables.RandomGroupItem = 1;
				StaticVariables.RandomItem = NewRandomItem ();
					yield return new WaitForSeconds (1f);
					ShopperBagPar.GetComponent<ParticleSystem> ().Play ();
					yield return new WaitForSeconds (1.2f);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", 450, "time", 0.5f,
						"easeType", iTween.EaseType.linear, "islocal", true));
					
				StaticVariables.PauseBelt = false;

				// The new item is built only after the 2.2 s of waits. SetParent with false keeps
				// its prefab-local values, and the scale is then forced to 1.
				NextItem = Instantiate (PurchaseItem [0]);

				// The sprite path uses the item number; item 7 loads
				// Gameplay/PurchasingItems/Grocery/7.
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Gameplay/PurchasingItems/Grocery/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
													NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);
					
				// The bagged item is destroyed only after its replacement exists.
				Destroy (obj.gameObject);
				NextItem.tag = "Untagged";
				// The belt ends this branch paused.
				StaticVariables.PauseBelt = true;
				// A BarCode1 value of 1 sends the item to the scanner, 0 switches to manual entry
				// with the digit buttons and Clear, and any other value enables neither.
				if (PlayerPrefs.GetInt("BarCode1") == 1)
				{
					BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
					BarCodeHint.SetActive (true);

				}
				else if (PlayerPrefs.GetInt("BarCode1") == 0)
				{
					ResetButtonTouch ();
					ClearButton.GetComponent<Button> ().interactable = true;
				}
			}
		    else if (StaticVariables.CatergorySelect == 2) {

				// Categories 2 and 3 spawn the item first and then wait 1 s, so PauseBelt stays
				// false for that second before the belt is paused again.
				StaticVariables.RandomItem = NewRandomItem2 ();
				StaticVariables.PauseBelt = false;
				NextItem = Instantiate (PurchaseItem [1]);
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Gameplay/PurchasingItems/Toilatery/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
				NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);

					yield return new WaitForSeconds (1f);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", 450, "time", 0.5f,
						"easeType", iTween.EaseType.linear, "islocal", true));
					if (PlayerPrefs.GetInt ("BarCode2") == 1) {
						BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
						BarCodeHint.SetActive (true);

					}else if (PlayerPrefs.GetInt("BarCode2") == 0)
					{
						ResetButtonTouch ();
						ClearButton.GetComponent<Button> ().interactable = true;
					}
				Destroy (obj.gameObject);
				NextItem.tag = "Untagged";
				StaticVariables.PauseBelt = true;


			} else if (StaticVariables.CatergorySelect == 3) {
				
				StaticVariables.RandomItem = NewRandomItem2 ();
				StaticVariables.PauseBelt = false;
				// Same flow as category 2, using the Toy folder and prefab index 2.
				NextItem = Instantiate (PurchaseItem [2]);
				NextItem.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Gameplay/PurchasingItems/Toy/" + StaticVariables.RandomItem);
				NextItem.transform.SetParent (GameObject.Find ("Items").transform, false);
				NextItem.transform.localScale = new Vector3 (1f, 1f, 1f);

					yield return new WaitForSeconds (1f);
					iTween.MoveTo (ShopperBag.gameObject, iTween.Hash ("x", 450, "time", 0.5f,
						"easeType", iTween.EaseType.linear, "islocal", true));
					if (PlayerPrefs.GetInt ("BarCode3") == 1) {
						BarCodeScanner.GetComponent<BoxCollider2D> ().enabled = true;
						BarCodeHint.SetActive (true);

					}else if (PlayerPrefs.GetInt("BarCode3") == 0)
					{
						ResetButtonTouch ();
						ClearButton.GetComponent<Button> ().interactable = true;
					}
				Destroy (obj.gameObject);
				NextItem.tag = "Untagged";
				StaticVariables.PauseBelt = true;

			}
		}
	/// <summary>
	/// Unlocks all ten digit buttons and the dot for manual price entry. The hint is shown only
	/// while CurrentLevel is below 3, but it is positioned every time.
	/// </summary>
	public void ResetButtonTouch()
	{
		Button0.GetComponent<Button> ().interactable = true;
		Button1.GetComponent<Button> ().interactable = true;
		Button2.GetComponent<Button> ().interactable = true;
		Button3.GetComponent<Button> ().interactable = true;
		Button4.GetComponent<Button> ().interactable = true;
		Button5.GetComponent<Button> ().interactable = true;
		Button6.GetComponent<Button> ().interactable = true;
		Button7.GetComponent<Button> ().interactable = true;
		Button8.GetComponent<Button> ().interactable = true;
		Button9.GetComponent<Button> ().interactable = true;
		ButtonDot.GetComponent<Button> ().interactable = true;
		if (StaticVariables.CurrentLevel < 3) {
			HintObj.SetActive (true);

		}
		HintPositionFindAndSet ();
		// popup1 opens only when the current category is in manual mode, meaning its BarCode flag
		// is 0.
		if (StaticVariables.CatergorySelect == 1 && PlayerPrefs.GetInt ("BarCode1") == 0) {
			popup1.SetActive (true);
		
		} else if (StaticVariables.CatergorySelect == 2 && PlayerPrefs.GetInt ("BarCode2") == 0) {
			popup1.SetActive (true);
		
		}else if (StaticVariables.CatergorySelect == 3 && PlayerPrefs.GetInt ("BarCode3") == 0) {
			popup1.SetActive (true);
		
		}
	}
	/// <summary>
	/// Points the hint at one of nine grid slots chosen by the first character of the item's price
	/// string. For digit d, column (d-1)%3 gives x -55, 15 or 85, and row (d-1)/3 gives y -60, -10
	/// or 40; for example, '5' lands at (15,-10). Any other first character leaves the hint where
	/// it was.
	/// </summary>
	public void HintPositionFindAndSet()
	{
		if (StaticVariables.CatergorySelect == 1) {
			if (StaticVariables.RandomGroupItem == 1) {
				// RandomItem runs from 1 to 15, so each price list must hold at least 15 entries;
				// groups 1 and 2 read separate lists.
				string hintVal = StaticVariables.ItemsPriceList1 [StaticVariables.RandomItem - 1];
				if (hintVal [0] == '1') {
					HintObj.transform.localPosition = new Vector2 (-55, -60);

				} else if (hintVal [0] == '2') {
					HintObj.transform.localPosition = new Vector2 (15, -60);

				} else if (hintVal [0] == '3') {
					HintObj.transform.localPosition = new Vector2 (85, -60);

				} else if (hintVal [0] == '4') {
					HintObj.transform.localPosition = new Vector2 (-55, -10);

				} else if (hintVal [0] == '5') {
					HintObj.transform.localPosition = new Vector2 (15, -10);

				} else if (hintVal [0] == '6') {
					HintObj.transform.localPosition = new Vector2 (85, -10);

				} else if (hintVal [0] == '7') {
					HintObj.transform.localPosition = new Vector2 (-55, 40);

				} else if (hintVal [0] == '8') {
					HintObj.transform.localPosition = new Vector2 (15, 40);

				} else if (hintVal [0] == '9') {
					HintObj.transform.localPosition = new Vector2 (85, 40);

				} 
			
			} else if(StaticVariables.RandomGroupItem==2) {
				string hintVal2 = StaticVariables.ItemsPriceList2 [StaticVariables.RandomItem - 1];
				if (hintVal2 [0] == '1') {
					HintObj.transform.localPosition = new Vector2 (-55, -60);

				} else if (hintVal2 [0] == '2') {
					HintObj.transform.localPosition = new Vector2 (15, -60);

				} else if (hintVal2 [0] == '3') {
					HintObj.transform.localPosition = new Vector2 (85, -60);

				} else if (hintVal2 [0] == '4') {
					HintObj.transform.localPosition = new Vector2 (-55, -10);

				} else if (hintVal2 [0] == '5') {
					HintObj.transform.localPosition = new Vector2 (15, -10);

				} else if (hintVal2 [0] == '6') {
					HintObj.transform.localPosition = new Vector2 (85, -10);

				} else if (hintVal2 [0] == '7') {
					HintObj.transform.localPosition = new Vector2 (-55, 40);

				} else if (hintVal2 [0] == '8') {
					HintObj.transform.localPosition = new Vector2 (15, 40);

				} else if (hintVal2 [0] == '9') {
					HintObj.transform.localPosition = new Vector2 (85, 40);

				} 
			}
		
		} else if (StaticVariables.CatergorySelect == 2) {
			// Categories 2 and 3 each have a single list and ignore RandomGroupItem.
			string hintVal3 = StaticVariables.ItemsPriceListCategory2 [StaticVariables.RandomItem - 1];
			if (hintVal3 [0] == '1') {
				HintObj.transform.localPosition = new Vector2 (-55, -60);

			} else if (hintVal3 [0] == '2') {
				HintObj.transform.localPosition = new Vector2 (15, -60);

			} else if (hintVal3 [0] == '3') {
				HintObj.transform.localPosition = new Vector2 (85, -60);

			} else if (hintVal3 [0] == '4') {
				HintObj.transform.localPosition = new Vector2 (-55, -10);

			} else if (hintVal3 [0] == '5') {
				HintObj.transform.localPosition = new Vector2 (15, -10);

			} else if (hintVal3 [0] == '6') {
				HintObj.transform.localPosition = new Vector2 (85, -10);

			} else if (hintVal3 [0] == '7') {
				HintObj.transform.localPosition = new Vector2 (-55, 40);

			} else if (hintVal3 [0] == '8') {
				HintObj.transform.localPosition = new Vector2 (15, 40);

			} else if (hintVal3 [0] == '9') {
				HintObj.transform.localPosition = new Vector2 (85, 40);

			} 
		} else if(StaticVariables.CatergorySelect==3) {
			string hintVal4 = StaticVariables.ItemsPriceListCategory3 [StaticVariables.RandomItem - 1];
			if (hintVal4 [0] == '1') {
				HintObj.transform.localPosition = new Vector2 (-55, -60);

			} else if (hintVal4 [0] == '2') {
				HintObj.transform.localPosition = new Vector2 (15, -60);

			} else if (hintVal4 [0] == '3') {
				HintObj.transform.localPosition = new Vector2 (85, -60);

			} else if (hintVal4 [0] == '4') {
				HintObj.transform.localPosition = new Vector2 (-55, -10);

			} else if (hintVal4 [0] == '5') {
				HintObj.transform.localPosition = new Vector2 (15, -10);

			} else if (hintVal4 [0] == '6') {
				HintObj.transform.localPosition = new Vector2 (85, -10);

			} else if (hintVal4 [0] == '7') {
				HintObj.transform.localPosition = new Vector2 (-55, 40);

			} else if (hintVal4 [0] == '8') {
				HintObj.transform.localPosition = new Vector2 (15, 40);

			} else if (hintVal4 [0] == '9') {
				HintObj.transform.localPosition = new Vector2 (85, 40);

			} 
		}
	}
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, giving 1 to 15. A value equal to the
	/// current RandomItem is redrawn; with current item 7, a roll of 7 recurses, so the same item
	/// never comes twice in a row.
	/// </summary>
	int NewRandomItem()
	{
		int v = UnityEngine.Random.Range (1, 16);
		if (StaticVariables.RandomItem != v) {
			return v;
		} else {
			return NewRandomItem ();
		}
	}
	/// <summary>
	/// Same 1 to 15 draw; a repeat is redrawn through NewRandomItem, which applies the same rule.
	/// </summary>
	int NewRandomItem2()
	{
		int v = UnityEngine.Random.Range (1, 16);
		if (StaticVariables.RandomItem != v) {
			return v;
		} else {
			return NewRandomItem ();
		}
	}
}
