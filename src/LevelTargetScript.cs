/*
 * Runs the menus of a gameplay scene, before and during a level. On load it reads per-category
 * progress from PlayerPrefs, fills in the bag, robot and candy counts, and sets the sound and
 * music icons. It then opens either the level target popup or, at levels 3, 5 and 8, an offer to
 * unlock a machine for coins. Button handlers spend the shared "TotalCoins" balance and write each
 * change straight back to PlayerPrefs. Popups slide in and out through coroutines that add and
 * destroy TweenPosition components in timed steps. The pause, settings and store handlers keep
 * Time.timeScale in step with the PauseGamePlay and PauseBelt flags in StaticVariables.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Assertions;

public class LevelTargetScript : MonoBehaviour {


	public GameObject BagBtn;

	public GameObject StartBtn;

	public GameObject BagsText;

	public GameObject RobotText;

	public GameObject CandiesText;

	/// <summary>
	/// Dimming background behind modal popups; it is shown by PauseButton and SettingButton and
	/// hidden again when a reverse popup animation finishes.
	/// </summary>
	public GameObject TransBG;

	public GameObject StorePopup;

	public GameObject LevelTargetPopup;

	public GameObject PausePopup;

	public GameObject settingPopup;
	
	public GameObject SoundBtn;
	
	public GameObject MusicBtn;
	
	public GameObject storeBtn;
	
	public GameObject TopBagsText;
	
	public GameObject TopRobotsText;
	
	public GameObject TopCandiesText;
	
	public GameObject TotalCoinsText;
	
	/// <summary>
	/// Shared "not enough coins" panel, shown by every purchase handler whose coin check fails and
	/// hidden by CloseButtonNotEnough or on entering the store.
	/// </summary>
	public GameObject NotEnoughObj;

/// <summary>
/// AtmMenu, BarCodeMenu and NFCMEnu are the three contents of unlockPopup; Start turns on only the
/// one that matches the current level (3, 5 or 8).
/// </summary>
public GameObject AtmMenu;
public GameObject BarCodeMenu;
public GameObject NFCMEnu;
/// <summary>
/// Popup that offers a machine unlock; BuyNow and BuyLater both hide it and then bring in
/// LevelTargetPopup.
/// </summary>
public GameObject unlockPopup;

/// <summary>
/// Background per category, indexed by CatergorySelect - 1, so category 1 uses BG[0] and category 3
/// uses BG[2].
/// </summary>
public GameObject[] BG;

	// Popup Sound
	
	
	public GameObject PopupSound;
	
	/// <summary>
	/// ATMIcon, NFCIcon and BarCodeMachineIcon show the owned machines in the scene; the bar code
	/// machine replaces ScreenMonitor rather than appearing beside it.
	/// </summary>
	public GameObject ATMIcon;
	public GameObject NFCIcon;
	public GameObject BarCodeMachineIcon;
	public GameObject ScreenMonitor;
	
	public GameObject TapSound;
	public GameObject PauseSound;
	
	public GameObject TargetBtns;
	public GameObject FAdeObj;
	
	/// <summary>
	/// Parent of the customer objects; HomeButton messages only its first child.
	/// </summary>
	public GameObject CustomerList;
	
	public GameObject LoadingScreen;
	/// <summary>
	/// Current frame number of the second loading character; it starts at 0, so the first tick of
	/// loadingAnim2 loads frame 1.
	/// </summary>
	int loadingAnimNo2;
	public GameObject loadingChar2;
	
	/// <summary>
	/// Current frame number of the first loading character, stepped by loadingAnim between 1 and
	/// 16.
	/// </summary>
	int loadingAnimNo;
	public GameObject loadingChar;
	
	/// <summary>
	/// Direction flags for the two ping-pong loading animations: true counts frames up, false
	/// counts them down.
	/// </summary>
	bool PlayForward2=true;
	bool PlayForward=true;
	
	/// <summary>
	/// Icons for the sound toggle; a stored "Sound" value of 0 means sound on and shows Sound_on.
	/// </summary>
	public Sprite Sound_on;
	public Sprite Sound_off;
	
	/// <summary>
	/// Icons for the music toggle; a stored "Music" value of 0 means music on and shows MusicOn.
	/// </summary>
	public Sprite MusicOn;
	public Sprite MusicOff;
	
	/// <summary>
	/// The store's item buttons, from BagsBtn through NFCBtn, together with Coin1 to Coin3;
	/// BackButtonStore and SelectStoreBtnActive hide all of them to return to the category view.
	/// </summary>
	public GameObject BagsBtn;
	

	public GameObject RobotBtn;
	

	public GameObject CandyBtn;
	

	public GameObject ATmBtn;
	

	public GameObject BarCodeBtn;
	

	public GameObject NFCBtn;


	public GameObject Coin1;
	

	public GameObject Coin2;
	

	public GameObject Coin3;
	
	public GameObject specialBtn;

	/// <summary>
	/// Category selectors on the store's first page; they are re-shown whenever the item buttons
	/// above are hidden.
	/// </summary>
	public GameObject CoinsSelect;
	public GameObject PowerupSelect;
	public GameObject MachinesSelect;
	public GameObject backButtonStore;





	// Use this for initialization
	void Start () {

		// Category numbers start at 1, so the background index and the customer-count lookup below
		// both subtract 1; a category or level of 0 would index -1 and throw.
		BG[StaticVariables.CatergorySelect - 1].SetActive(true);
		FlurryAnalyticsCheck.StartFlurry("Category"+StaticVariables.CatergorySelect+"Level"+StaticVariables.CurrentLevel);
		

		
		
		// A level can start only once the bags stored for this category reach that level's
		// customer count. Example: level 2 with TotalCusomtersInLevel[1] = 5 and 3 bags keeps the
		// bag button grey until two more are bought.
		int BagsCount = PlayerPrefs.GetInt ("Bags"+StaticVariables.CatergorySelect);
		
		if(BagsCount<StaticVariables.TotalCusomtersInLevel[StaticVariables.CurrentLevel-1])
		{
			BagBtn.GetComponent<Image>().color=new Color32(100,100,100,255);
		}
		else
		{
			// Only the enabling branch touches StartBtn, so when bags are short the button keeps
			// whatever interactable state it has in the scene.
			StartBtn.GetComponent<Button>().interactable=true;
		}
		// The same three PlayerPrefs counters feed both the popup labels and the top-bar labels,
		// and every purchase handler refreshes both sets.
		BagsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect).ToString();
		RobotText.GetComponent<Text>().text=PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect).ToString();
		CandiesText.GetComponent<Text>().text=PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect).ToString();
		
		TopBagsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect).ToString();
		TopCandiesText.GetComponent<Text>().text=PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect).ToString();
		TopRobotsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect).ToString();
		
		// Music Managment 
		if(PlayerPrefs.GetInt("Music")==0)
		{
			MusicBtn.GetComponent<Image>().sprite=MusicOn;
		}else if(PlayerPrefs.GetInt("Music")==1)
		{
			MusicBtn.GetComponent<Image>().sprite=MusicOff;
		}
		
		// Sound Management 
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			SoundBtn.GetComponent<Image>().sprite=Sound_on;
		}else if(PlayerPrefs.GetInt("Sound")==1)
		{
			SoundBtn.GetComponent<Image>().sprite=Sound_off;
		}
		
		
		// The popup sound plays here on load, and each PopupAnimation2 call below plays it again
		// when its popup starts.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		
		// An owned machine gets its button and first child set to full colour and its second child
		// shown, marking it as already bought in the store.
		if(PlayerPrefs.GetInt("AtmCard"+StaticVariables.CatergorySelect)==1)
		{
			ATmBtn.GetComponent<Image>().color=new Color(255,255,255,255);
			ATmBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
			ATmBtn.transform.GetChild(1).gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
		{
			BarCodeBtn.GetComponent<Image>().color=new Color(255,255,255,255);
			BarCodeBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
			BarCodeBtn.transform.GetChild(1).gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("NFC"+StaticVariables.CatergorySelect)==1)
		{
			NFCBtn.GetComponent<Image>().color=new Color(255,255,255,255);
			NFCBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
			NFCBtn.transform.GetChild(1).gameObject.SetActive(true);
		}

		
		
        	// The special offer button needs both level 3 or higher and the shared
        	// SpecialOfferVisible flag; CloseButtonStore repeats this check after the store
        	// closes.
        	if(StaticVariables.CurrentLevel>=3)
        	{
            		if(StaticVariables.SpecialOfferVisible)
            		{
                			specialBtn.SetActive(true);
            		}
        	}
		
		
		
		// Levels 3, 5 and 8 introduce the ATM, bar code and NFC machines. If the current category
		// does not own the machine, the unlock offer is shown instead of the target popup. Any
		// other level goes straight to the target popup.
		if(StaticVariables.CurrentLevel==3)
		{
			
			if(PlayerPrefs.GetInt("AtmCard"+StaticVariables.CatergorySelect)==0)
			{
				ATmBtn.GetComponent<Image>().color=new Color(255,255,255,255);
				ATmBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
				ATmBtn.transform.GetChild(0).gameObject.GetComponent<Button>().interactable=true;
				
			}
			
			// Categories outside 1 to 3, or stored values other than 0 and 1, start no popup at
			// all on these levels.
			if(StaticVariables.CatergorySelect==1)
			{
				if(PlayerPrefs.GetInt("AtmCard1")==0)
				{
					AtmMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("AtmCard1")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==2)
			{
				if(PlayerPrefs.GetInt("AtmCard2")==0)
				{
					AtmMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("AtmCard2")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==3)
			{
				if(PlayerPrefs.GetInt("AtmCard3")==0)
				{
					AtmMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("AtmCard3")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
			}


		}else if(StaticVariables.CurrentLevel==5)
		{

			// Unlike the level 3 block, this block and the NFC one below run only when the machine
			// is already owned (value 1).
			if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
			{
				BarCodeBtn.GetComponent<Image>().color=new Color(255,255,255,255);
				BarCodeBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
				BarCodeBtn.transform.GetChild(0).gameObject.GetComponent<Button>().interactable=true;
				
			}
			
			
			if(StaticVariables.CatergorySelect==1)
			{
				
				if(PlayerPrefs.GetInt("BarCode1")==0)
				{
					BarCodeMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("BarCode1")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==2)
			{
				if(PlayerPrefs.GetInt("BarCode2")==0)
				{
					BarCodeMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("BarCode2")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==3)
			{
				if(PlayerPrefs.GetInt("BarCode3")==0)
				{
					BarCodeMenu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("BarCode3")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
			}

		}else if(StaticVariables.CurrentLevel==8)
		{

			if(PlayerPrefs.GetInt("NFC"+StaticVariables.CatergorySelect)==1)
			{
				NFCBtn.GetComponent<Image>().color=new Color(255,255,255,255);
				NFCBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color=new Color(255,255,255,255);
				NFCBtn.transform.GetChild(0).gameObject.GetComponent<Button>().interactable=true;
				
			}
			
			if(StaticVariables.CatergorySelect==1)
			{
				
				if(PlayerPrefs.GetInt("NFC1")==0)
				{
					NFCMEnu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("NFC1")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==2)
			{
				if(PlayerPrefs.GetInt("NFC2")==0)
				{
					NFCMEnu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("NFC2")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
				
			}else if(StaticVariables.CatergorySelect==3)
			{
				if(PlayerPrefs.GetInt("NFC3")==0)
				{
					NFCMEnu.SetActive(true);
					StartCoroutine("PopupAnimation2",unlockPopup);
				}else if(PlayerPrefs.GetInt("NFC3")==1)
				{
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}
			}


		}else
		{
			StartCoroutine("PopupAnimation2",LevelTargetPopup);
		}
		

		/// UNLOCKED MACHINES PREFAB CHANGE
		
		if(StaticVariables.CatergorySelect==1 && PlayerPrefs.GetInt("AtmCard1")==1)
		{
			ATMIcon.SetActive(true);
		}else if(StaticVariables.CatergorySelect==2 && PlayerPrefs.GetInt("AtmCard2")==1)
		{
			ATMIcon.SetActive(true);
		}else if(StaticVariables.CatergorySelect==3 && PlayerPrefs.GetInt("AtmCard3")==1)
		{
			ATMIcon.SetActive(true);
		}
		
		
		if(StaticVariables.CatergorySelect==1 && PlayerPrefs.GetInt("NFC1")==1)
		{
						
			NFCIcon.SetActive(true);

		}else if(StaticVariables.CatergorySelect==2 && PlayerPrefs.GetInt("NFC2")==1)
		{
			NFCIcon.SetActive(true);
		}else if(StaticVariables.CatergorySelect==3 && PlayerPrefs.GetInt("NFC3")==1)
		{
			NFCIcon.SetActive(true);
		}

		// The bar code check uses the composed key directly and covers any category number,
		// whereas the ATM and NFC checks above list categories 1 to 3.
		if(PlayerPrefs.GetInt("BarCode"+StaticVariables.CatergorySelect)==1)
		{
			ScreenMonitor.SetActive(false);
			BarCodeMachineIcon.SetActive(true);
		}
		




		// This analytics event is sent after the level-specific one sent at the top of Start.
		FlurryAnalyticsCheck.StartFlurry("GamePlayNew");
	}

	/// <summary>
	/// Handler for the unlock popup's buy button. The level decides which machine is on offer and
	/// its price: ATM 500, bar code 700, NFC 1000 coins. A purchase only happens if the machine is
	/// still unowned in the current category. Example: at level 5 with 650 coins, 650 &lt; 700, so
	/// only NotEnoughObj appears; with 900 coins the balance becomes 200 and "BarCode1" (for
	/// category 1) is set to 1.
	/// </summary>
	public void BuyNow()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		
		if(StaticVariables.CurrentLevel==3)
		{
			if(StaticVariables.CatergorySelect==1 && PlayerPrefs.GetInt("AtmCard1")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=500)
				{
					ATMIcon.SetActive(true);
					// The coins are deducted and the label refreshed before the ownership key is
					// written. Start reads that key on later loads to skip the offer.
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-500);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("AtmCard1",1);
					unlockPopup.SetActive(false);
					// Closing the offer hands over to the normal level target popup, as BuyLater
					// does.
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==2 && PlayerPrefs.GetInt("AtmCard2")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-500);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("AtmCard2",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==3 && PlayerPrefs.GetInt("AtmCard3")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=500)
				{
					ATMIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-500);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("AtmCard3",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}
		}else if(StaticVariables.CurrentLevel==5)
		{
			if(StaticVariables.CatergorySelect==1 && PlayerPrefs.GetInt("BarCode1")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=700)
				{
					ScreenMonitor.SetActive(false);
					BarCodeMachineIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-700);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("BarCode1",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==2 && PlayerPrefs.GetInt("BarCode2")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=700)
				{
					ScreenMonitor.SetActive(false);
					BarCodeMachineIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-700);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("BarCode2",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==3 && PlayerPrefs.GetInt("BarCode3")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=700)
				{
					ScreenMonitor.SetActive(false);
					BarCodeMachineIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-700);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("BarCode3",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}

		}else if(StaticVariables.CurrentLevel==8)
		{
			
			if(StaticVariables.CatergorySelect==1 && PlayerPrefs.GetInt("NFC1")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-1000);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC1",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);

					// The NFC icon is activated both before and after the purchase steps for
					// category 1; categories 2 and 3 activate it only once.
					NFCIcon.SetActive(true);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==2 && PlayerPrefs.GetInt("NFC2")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-1000);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC2",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}else if(StaticVariables.CatergorySelect==3 && PlayerPrefs.GetInt("NFC3")==0)
			{
				if(PlayerPrefs.GetInt("TotalCoins")>=1000)
				{
					NFCIcon.SetActive(true);
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-1000);
					
					TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
					
					PlayerPrefs.SetInt("NFC3",1);
					unlockPopup.SetActive(false);
					StartCoroutine("PopupAnimation2",LevelTargetPopup);
				}else
				{
					NotEnoughObj.SetActive(true);
				}
			}
		}


	}

	/// <summary>
	/// Declines the unlock offer without changing any saved value, so Start shows the offer again
	/// the next time this level is loaded in the same category.
	/// </summary>
	public void BuyLater()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		unlockPopup.SetActive(false);
		StartCoroutine("PopupAnimation2",LevelTargetPopup);
	}
	/// <summary>
	/// Slides a popup in and then freezes the game. After 0.4s it moves the popup from its current
	/// position to y = 20 over 0.3s, then settles it at the origin over 0.1s, and finally sets
	/// Time.timeScale to 0. Its waits use scaled time, so the coroutine has to run while the time
	/// scale is still non-zero. Resume, close and store handlers set the time scale back to 1.
	/// </summary>
	IEnumerator PopupAnimation(GameObject image){
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.4f);
		// Each step adds a new TweenPosition that starts from wherever the popup currently is, so
		// an interrupted step still leads into the next one.
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		// Unity runs a Destroy at the end of the frame, so the short wait before the next
		// AddComponent lets the old tween go first and GetComponent then returns the new one.
		Destroy(image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		
		
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());

		
		Time.timeScale = 0;
	}	
	
	/// <summary>
	/// Same slide-in as PopupAnimation without freezing time at the end. Gameplay keeps running,
	/// and the level target, unlock and store popups use it.
	/// </summary>
	IEnumerator PopupAnimation2(GameObject image){
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.4f);
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.3f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		Destroy(image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		
		
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());
		
	}
	/// <summary>
	/// Slides a popup out: a 0.1s lift to y = 20, then a 0.4s drop to y = -800, moving it
	/// off-screen rather than deactivating it. The dimming background is hidden at the end. It
	/// starts without the 0.4s lead-in used when opening.
	/// </summary>
	IEnumerator PopupReverseAnimation(GameObject image){
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PopupSound.GetComponent<AudioSource>().Play();
		}
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		
		
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,-800,0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.4f);
		Destroy(image.GetComponent<TweenPosition>());
		
		TransBG.SetActive(false);
	}
	
	void Update () {
	
	}


	/// <summary>
	/// Buys one bag for 10 coins in the current category. Once the bag count reaches this level's
	/// customer count, the bag button turns white and Start becomes interactable. Example: 35
	/// coins, 2 bags, level needs 3: one tap leaves 25 coins and 3 bags, so the level can start.
	/// </summary>
	public void BagButtons()
	{
		
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		
		// The bag-count test passes for any non-negative count, so in practice the coin balance
		// decides between buying and the not-enough panel.
		if(PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect)>=0 && PlayerPrefs.GetInt("TotalCoins")>=10)
		{
			PlayerPrefs.SetInt("Bags"+StaticVariables.CatergorySelect,PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect)+1);
			BagsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect).ToString();
			
			
			
			TopBagsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Bags"+StaticVariables.CatergorySelect).ToString();
			
			int TotalCoins=PlayerPrefs.GetInt("TotalCoins");
			PlayerPrefs.SetInt("TotalCoins",TotalCoins-10);
			TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
			
			int BagsCount = PlayerPrefs.GetInt ("Bags"+StaticVariables.CatergorySelect);
			

			if(BagsCount>=StaticVariables.TotalCusomtersInLevel[StaticVariables.CurrentLevel-1])
			{
				BagBtn.GetComponent<Image>().color=new Color32(255,255,255,255);
				StartBtn.GetComponent<Button>().interactable=true;
			}
		}else
		{
			print ("Not Enough Coins");
			
			NotEnoughObj.SetActive(true);
		}
	}
	
	
	
	
	/// <summary>
	/// Buys one robot for 400 coins, updating the popup label, the top-bar label and the coin label
	/// from the freshly saved values.
	/// </summary>
	public void RobotButtons()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		
		if(PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect)>=0 && PlayerPrefs.GetInt("TotalCoins")>=400)
		{
			PlayerPrefs.SetInt("Robot"+StaticVariables.CatergorySelect,PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect)+1);
			RobotText.GetComponent<Text>().text=PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect).ToString();
			
			int TotalCoins=PlayerPrefs.GetInt("TotalCoins");
			PlayerPrefs.SetInt("TotalCoins",TotalCoins-400);
			TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
			TopRobotsText.GetComponent<Text>().text=PlayerPrefs.GetInt("Robot"+StaticVariables.CatergorySelect).ToString();
		}else
		{
			print ("Not Enough Coins");
			
			NotEnoughObj.SetActive(true);
		}

	}
	
	/// <summary>
	/// Buys one candy for 200 coins. CloseButtonStore later spends candies one at a time when the
	/// store was opened from the save popup.
	/// </summary>
	public void CandiesButtons()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TargetBtns.GetComponent<AudioSource>().Play();
		}
		
		if(PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect)>=0 && PlayerPrefs.GetInt("TotalCoins")>=200)
		{
			PlayerPrefs.SetInt("Candy"+StaticVariables.CatergorySelect,PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect)+1);
			CandiesText.GetComponent<Text>().text=PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect).ToString();
			
			int TotalCoins=PlayerPrefs.GetInt("TotalCoins");
			PlayerPrefs.SetInt("TotalCoins",TotalCoins-200);
			TotalCoinsText.GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
			TopCandiesText.GetComponent<Text>().text=PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect).ToString();
		}else
		{
			print ("Not Enough Coins");
			
			NotEnoughObj.SetActive(true);
		}
	}
	
	public void CloseButtonNotEnough()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		NotEnoughObj.SetActive(false);
	}
	
	
	
	
	
	/// <summary>
	/// Opens the store from the target or unlock screen. Any tween still running on
	/// LevelTargetPopup is removed, and the time scale is restored to 1 first, because the store's
	/// slide-in waits in scaled time and would stall if a previous PopupAnimation had frozen the
	/// game.
	/// </summary>
	public void StoreButtonTarget(RectTransform Btn)
	{

		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		NotEnoughObj.SetActive(false);
		unlockPopup.SetActive(false);

		Destroy(LevelTargetPopup.GetComponent<TweenPosition>());
		
		Time.timeScale=1;
		FlurryAnalyticsCheck.StartFlurry("StoreNew");
		
		
		StartCoroutine("PopupAnimation2",StorePopup);
		
	}	
	
	/// <summary>
	/// Delayed store opening: activates StorePopup after 0.6s and then slides it in. The 0.6s wait
	/// uses scaled time, so it does not finish while the game is frozen.
	/// </summary>
	IEnumerator StorePopupAnim()
	{
		yield return new WaitForSeconds(0.6f);
		
		StorePopup.SetActive(true);
		FlurryAnalyticsCheck.StartFlurry("StoreNew");
		
		StartCoroutine("PopupAnimation2",StorePopup);
	}
	
	
	
	/// <summary>
	/// Shows the dim background and pause popup and raises both pause flags. PopupAnimation then
	/// sets the time scale to 0 about 0.8s later, once the slide-in ends.
	/// </summary>
	public void PauseButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		TransBG.SetActive(true);
		PausePopup.SetActive(true);
		
		StartCoroutine("PopupAnimation",PausePopup);
		
		StaticVariables.PauseGamePlay=true;
		
		StaticVariables.PauseBelt=true;
	}
	
	/// <summary>
	/// Same sequence as PauseButton, applied to the settings popup.
	/// </summary>
	public void SettingButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		TransBG.SetActive(true);
		settingPopup.SetActive(true);
		
		StartCoroutine("PopupAnimation",settingPopup);
		
		StaticVariables.PauseGamePlay=true;

		StaticVariables.PauseBelt=true;
	}
	
	/// <summary>
	/// Clears both pause flags and unfreezes time, hiding the pause popup at once instead of
	/// playing the reverse slide used by CloseButton.
	/// </summary>
	public void ResumeButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		StaticVariables.PauseGamePlay=false;

		StaticVariables.PauseBelt=false;
		
		TransBG.SetActive(false);
		
		Time.timeScale=1;
		PausePopup.SetActive(false);
	}

	/// <summary>
	/// Time.timeScale is global and survives a scene load, so it is reset to 1 before reloading;
	/// otherwise the restarted level would begin frozen.
	/// </summary>
	public void RestartButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		StaticVariables.resetAllVariables();
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Leaves the level for the selection scene behind the loading screen. StaticVariables is reset
	/// and time unfrozen before the coroutine starts, because LoadNewScene waits in scaled time.
	/// </summary>
	public void HomeButton()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		// Only the first customer gets the StopAnim message, and only if at least one exists,
		// since GetChild(0) on an empty parent throws.
		if(CustomerList.transform.childCount>0)
		{
			//Stop rotation animation of belt on customer buffer
			CustomerList.transform.GetChild(0).SendMessage("StopAnim");
		}
		
		Time.timeScale=1;//Resume Time Scale 
		StaticVariables.resetAllVariables();
		
		LoadingScreen.SetActive(true);
		
		
		FlurryAnalyticsCheck.EndSessionFlurry();
		StartCoroutine(LoadNewScene());
		
	}
	/// <summary>
	/// Starts both loading animations every 0.1s, keeps the loading screen up for 1.5s, then loads
	/// "SelectionScene" asynchronously and yields one frame at a time until it is done. The
	/// repeating invokes stop when this object is destroyed by the scene change.
	/// </summary>
	IEnumerator LoadNewScene(){
		
		
		InvokeRepeating("loadingAnim",0.1f,0.1f);
		InvokeRepeating("loadingAnim2",0.1f,0.1f);
		yield return new WaitForSeconds(1.5f);
		// The analytics session end is sent here and also in HomeButton before this coroutine
		// starts.
		FlurryAnalyticsCheck.EndSessionFlurry();		
		
		AsyncOperation async = Application.LoadLevelAsync("SelectionScene");
		while (!async.isDone)
		{
			yield return null;
		}
	}
	/// <summary>
	/// Advances the second loading character one frame, ping-ponging between 1 and 7. From the
	/// starting value of 0 the frames run 1, 2, ... 7, then 6, ... 1, then up again. Each frame is
	/// loaded from Resources/loading/char2 by number.
	/// </summary>
	void loadingAnim2(){
		if(PlayForward2){
			
			loadingAnimNo2++;
			
		}else{
			
			loadingAnimNo2--;
			
		}
		
		loadingChar2.GetComponent<Image>().sprite=Resources.Load<Sprite>("loading/char2/"+loadingAnimNo2);
		
		// The direction flips only after the end frame has been displayed, so frames 1 and 7 each
		// show for one tick per pass.
		if(loadingAnimNo2==7){
			PlayForward2=false;
		}
		else if(loadingAnimNo2==1){
			PlayForward2=true;
		}
		
		
	}
	/// <summary>
	/// Same ping-pong as loadingAnim2 but over frames 1 to 16, with sprites named char_1 to char_16
	/// under Resources/loading/char.
	/// </summary>
	void loadingAnim(){
		if(PlayForward){
			
			loadingAnimNo++;
			
		}else{
			
			loadingAnimNo--;
			
		}
		
		loadingChar.GetComponent<Image>().sprite=Resources.Load<Sprite>("loading/char/char_"+loadingAnimNo);
		
		if(loadingAnimNo==16){
			PlayForward=false;
		}
		else if(loadingAnimNo==1){
			PlayForward=true;
		}
		
		
	}
	/// <summary>
	/// Plain version of the home transition: after one second of scaled time it ends the analytics
	/// session and loads the selection scene synchronously, with no loading animation.
	/// </summary>
	IEnumerator LoadScene(){
		yield return new WaitForSeconds(1);
		FlurryAnalyticsCheck.EndSessionFlurry();
		Application.LoadLevel("SelectionScene");
	}
	
	/// <summary>
	/// Plays the tap sound and opens the rating link shortly afterwards, leaving a moment for the
	/// sound to start.
	/// </summary>
	public void RateUsClicked()
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		StartCoroutine("RateClickedDelay");
	}
	
	IEnumerator RateClickedDelay()
	{
		// A realtime wait keeps this working while a popup has set Time.timeScale to 0, where
		// WaitForSeconds would never finish.
		yield return new WaitForSecondsRealtime(.3f);
		
		Application.OpenURL (AdNetworkID_Android.RateApp_URL);
	}
	
	/// <summary>
	/// Flips the saved sound setting between 0 (on) and 1 (off) and swaps the icon on the pressed
	/// button. The tap sound is checked before the flip, so turning sound off still clicks and
	/// turning it on is silent. Any stored value other than 0 is treated as off and becomes 0.
	/// </summary>
	public void SoundButton(RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			image.gameObject.GetComponent<Image>().sprite=Sound_off;
			
			PlayerPrefs.SetInt("Sound",1);
			
		}
		else
		{
			image.gameObject.GetComponent<Image>().sprite=Sound_on;
			
			PlayerPrefs.SetInt("Sound",0);
		}
		
	}
	
	/// <summary>
	/// Toggles the background music and saves it under "Music" (0 = on). It looks up an active
	/// object named "BackgroundMusic" on every press, and GameObject.Find returns null when there
	/// is none. The tap sound still follows the separate "Sound" setting.
	/// </summary>
	public void musicButton(RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		if(PlayerPrefs.GetInt("Music")==0)
		{
			
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
			
			image.gameObject.GetComponent<Image>().sprite=MusicOff;
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
			
			image.gameObject.GetComponent<Image>().sprite=MusicOn;
			PlayerPrefs.SetInt("Music",0);
		}
		
	}
	
	/// <summary>
	/// Closes the pause or settings popup, chosen by the pressed button's name. Gameplay and time
	/// are unfrozen first, so the reverse slide, which waits in scaled time, can run. A button with
	/// any other name only unpauses.
	/// </summary>
	public void CloseButton(RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		StaticVariables.PauseGamePlay=false;

		StaticVariables.PauseBelt=false;
		
		Time.timeScale=1;
		
		if(image.name=="CloseButtonPause"){			
			StartCoroutine("PopupReverseAnimation",PausePopup);
		}
		else if(image.name=="CloseButtonSetting"){
			StartCoroutine("PopupReverseAnimation",settingPopup);
		}
	}
	
	
	// Made new for new type of storefunctions
	
	public void BackButtonStore(RectTransform image)
	{
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		

		
		
	BagsBtn.SetActive(false);
	RobotBtn.SetActive(false);
		CandyBtn.SetActive(false);
	ATmBtn.SetActive(false);
		BarCodeBtn.SetActive(false);
	NFCBtn.SetActive(false);

	Coin1.SetActive(false);
		Coin2.SetActive(false);
	Coin3.SetActive(false);

	backButtonStore.SetActive(false);

		CoinsSelect.SetActive(true);
		PowerupSelect.SetActive(true);
		MachinesSelect.SetActive(true);

	}	

	/// <summary>
	/// Closes the store and restores the level around it. The target popup is snapped back to the
	/// centre before the store slides away. The store's category page is reset once the store is
	/// off-screen, and the special offer button is re-shown on qualifying levels.
	/// </summary>
	public void CloseButtonStore(RectTransform image)
	{
		
		FlurryAnalyticsCheck.EndSessionFlurry();
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			TapSound.GetComponent<AudioSource>().Play();
		}
		
		StaticVariables.PauseGamePlay=false;
		
		Time.timeScale=1;
		
		// Recentring is needed because PopupReverseAnimation and PopupReverseAnimStore leave
		// popups at y = -800 instead of deactivating them.
		LevelTargetPopup.transform.localPosition=new Vector2(0,0);
		
		StartCoroutine("PopupReverseAnimStore",StorePopup);
		
		// SelectStoreBtnActive waits one second, longer than the 0.52s slide-out, so the store
		// page is reset while it is already out of view.
		StartCoroutine("SelectStoreBtnActive",StorePopup);
		
		
        if (StaticVariables.CurrentLevel >= 3)
        {
            if (StaticVariables.SpecialOfferVisible)
            {
                specialBtn.SetActive(true);
            }
        }
		
		// When the store was opened from the save popup, the flag is consumed here. One candy
		// refills the first customer's bar to full and turns it green. With no candy left, the
		// object named "belt1" is told to show the level-failed popup instead.
		if(StaticVariables.StoreFromSavePopup)
		{
			StaticVariables.StoreFromSavePopup=false;
			
			if(PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect)>0)
			{
				// The lookup is by the name "CustomersList" and takes the first customer's second
				// child, so a customer must exist and keep that child order.
				GameObject.Find("CustomersList").transform.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount=1;
				GameObject.Find("CustomersList").transform.GetChild(0).GetChild(1).GetComponent<Image>().color=Color.green;
				
				
				PlayerPrefs.SetInt("Candy"+StaticVariables.CatergorySelect,PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect)-1);
				TopCandiesText.GetComponent<Text>().text=PlayerPrefs.GetInt("Candy"+StaticVariables.CatergorySelect).ToString();
				
				
			}else
			{
				GameObject.Find("belt1").SendMessage("FailPopupAnimation",GameObject.Find("LevelFailed"));
			}
			
			
		}

		print ("Store From Target"+StaticVariables.StoreFromTarget);
		
		if(StaticVariables.StoreFromTarget)
		{
			LevelTargetPopup.SetActive(true);
		}

	}
	
	/// <summary>
	/// Resets the store to its category page after a one-second delay in scaled time; this is the
	/// same reset BackButtonStore performs, without touching the back button.
	/// </summary>
	IEnumerator SelectStoreBtnActive(){
		
		yield return new WaitForSeconds(1);

		
		
		BagsBtn.SetActive(false);
		RobotBtn.SetActive(false);
		CandyBtn.SetActive(false);
		ATmBtn.SetActive(false);
		BarCodeBtn.SetActive(false);
		NFCBtn.SetActive(false);
		
		Coin1.SetActive(false);
		Coin2.SetActive(false);
		Coin3.SetActive(false);
		
		CoinsSelect.SetActive(true);
		PowerupSelect.SetActive(true);
		MachinesSelect.SetActive(true);
		
		
	}
	/// <summary>
	/// Brings the level target popup back after 0.5s using PopupAnimation, which freezes time once
	/// the slide-in ends.
	/// </summary>
	IEnumerator LevelTargetActive(){
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine("PopupAnimation",LevelTargetPopup);
			
	}
	
	/// <summary>
	/// Store version of PopupReverseAnimation: the same lift to y = 20 and drop to y = -800, but
	/// with no popup sound. Afterwards it either hides the dim background or, when the store was
	/// opened from the target screen, reactivates the target popup.
	/// </summary>
	IEnumerator PopupReverseAnimStore(GameObject image){
		
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
		image.GetComponent<TweenPosition>().duration = 0.1f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.1f);
		Destroy(image.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.02f);
		
		
		image.AddComponent<TweenPosition>();
		
		image.GetComponent<TweenPosition>().from =image.transform.localPosition;
		image.GetComponent<TweenPosition>().to = new Vector3(0,-800,0);
		image.GetComponent<TweenPosition>().duration = 0.4f;
		image.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(0.4f);
		Destroy(image.GetComponent<TweenPosition>());
		
		if(StaticVariables.StoreFromTarget==false)
		{
			TransBG.SetActive(false);
		}else
		{
			LevelTargetPopup.SetActive(true);
		}
	}
}
