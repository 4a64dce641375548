/*
 * Drives the opening menu scene. On start it applies the saved music setting and sets up
 * Chartboost and Unity Ads. It then begins an endless loop in which one of two characters walks
 * up, the doors open, the character walks through and fades, and the doors close again. Button
 * handlers play a tap sound when the saved sound setting is 0. They then load the selection scene
 * behind an animated loading screen, open external pages after a short delay, or show a rewarded
 * video. Rewarded videos come from Chartboost when one is cached and otherwise from Unity Ads, and
 * a finished video adds 15 to the saved coin total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class SplashScript : MonoBehaviour {

	public GameObject rateUs;
	public GameObject more;
	public GameObject play;
	public GameObject girl;
	public bool moreBool;

	public GameObject FAdeObj;

	public GameObject DoorLeft;
	public GameObject DoorRight;
	public GameObject[] Splashcharacter;
	/// <summary>
	/// Index of the character currently animating, counted from 1; it is 0 until the first pick,
	/// and it also builds that character's sprite path.
	/// </summary>
	private int RandomCustomer;

	/// <summary>
	/// Static, so it outlives scene reloads and limits Chartboost caching and the failed-load
	/// subscription to once per run.
	/// </summary>
	public static bool melrovikAdsSdk_initialized = false;

	//game id used for unity ads
	private string gameId = "YOUR_UNITY_ADS_GAME_ID";
	public GameObject TapSound;
	public GameObject MGAndRate;
	public GameObject LoadingScreen;
	
	/// <summary>
	/// Direction of the second loader's frame walk: true steps up, false steps down.
	/// </summary>
	private bool PlayForward2 = true;		//animate loading image
	private int loadingAnimNo2;
	public GameObject loadingChar2;
	
	private bool PlayForward = true;		//animate loading image
	private int loadingAnimNo;
	public GameObject loadingChar;

	public GameObject RewardPopup;
	public GameObject WatchNow;
	
	public GameObject rewards_ShowPopup;
	public GameObject ShowWatch;

	private bool CallBackBool;
	
	public GameObject CoinsReward;
	public GameObject BagsReward;
	
	// Use this for initialization
	void Start () 
	{
		FlurryAnalyticsCheck.StartFlurry("SplashNew");

		FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();

		// A missing key reads as 0, so music plays by default; values other than 0 or 1 leave the
		// music as it is.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
		}
		initializeChartBoost ();
		initializeUnityAds ();
		// The first walk starts after half a second, and repeatCharAnim re-schedules itself at the
		// end of every cycle.
		Invoke ("repeatCharAnim",0.5f);
	}

	void initializeUnityAds()
	{
		// The checks run in order, so Initialize is reached only with a non-empty id on a
		// supported platform that is not yet initialized, with test mode off.
		if (string.IsNullOrEmpty(gameId))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
		}
		else
		{
			Debug.Log(
				string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.",
				              gameId, "disabled"));
			Advertisement.Initialize(gameId, false);
		}
	}

	void repeatCharAnim()
	{
		// Splashcharacter needs at least two entries, because the pick is 1 or 2 and is used minus
		// one as the index.
		RandomCustomer = NewCustomer ();
		StartCoroutine ("CharacterAnim", Splashcharacter [RandomCustomer - 1]);
		Splashcharacter[RandomCustomer-1].GetComponent<Animator>().enabled=true;
	}
	
	/// <summary>
	/// One cycle waits 0.2 + 5 + 1 + 0.8 + 0.4 + 1 = 8.4 s, then repeatCharAnim is invoked 0.5 s
	/// later.
	/// </summary>
	IEnumerator CharacterAnim(GameObject SplashChar)
	{
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(SplashChar.gameObject,iTween.Hash("x", 110, "time", 5f, "easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(5);
		SplashChar.GetComponent<Animator>().enabled=false;
		// Freezes the walk by turning off the Animator and showing frame 23 of this character,
		// e.g. Main menu/char_2/23 for the second one.
		SplashChar.GetComponent<Image>().sprite=Resources.Load<Sprite>("Main menu/char_"+RandomCustomer+"/23");
		// The doors slide apart and the right door stretches to 1.22 in y; the closing steps below
		// return them to -54, 48 and scale 1.
		iTween.MoveTo(DoorLeft.gameObject,iTween.Hash("x",-148, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(DoorRight.gameObject,iTween.Hash("x",160, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(DoorRight.gameObject,iTween.Hash("y",1.22f, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1);
		SplashChar.GetComponent<Animator>().enabled=true;
		iTween.MoveTo(SplashChar.gameObject,iTween.Hash("x", 540, "time", 1.2f, "easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.8f);
		// The fade begins 0.8 s into the 1.2 s walk, so it overlaps the end of the movement.
		SplashChar.GetComponent<Image>().CrossFadeAlpha(0f,0.9f,true);
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(DoorLeft.gameObject,iTween.Hash("x",-54, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(DoorRight.gameObject,iTween.Hash("x",48, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(DoorRight.gameObject,iTween.Hash("y",1f, "time", 1f, "easeType",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1);
		// Position, opacity and Animator are reset so the next pick starts from the same
		// off-screen state.
		SplashChar.transform.localPosition=new Vector3(-900,0,0);
		SplashChar.GetComponent<Image>().CrossFadeAlpha(1,0,true);
		SplashChar.GetComponent<Animator>().enabled=false;
		Invoke("repeatCharAnim",0.5f);
	}
	
	
	int NewCustomer()
	{
		// Integer Range excludes the upper bound, so this yields 1 or 2. Rerolling on a repeat
		// makes the characters alternate: after 1 it returns 2, while the first call, with
		// RandomCustomer at 0, accepts either.
		int tRandomInt=UnityEngine.Random.Range(1,3);
		if(RandomCustomer!=tRandomInt)
		{
			return tRandomInt;
		}
		else
		{
			return NewCustomer();
		}
	}

	void initializeChartBoost()
	{
		if (!melrovikAdsSdk_initialized) 
		{
			melrovikAdsSdk_initialized = true;
			Chartboost.setAutoCacheAds(true);
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.cacheRewardedVideo(CBLocation.Default);
			// This handler is attached only here, inside the once-per-run guard.
			Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		}
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		Debug.LogError("Fail To Load ChartBoost Rewarded video: " + error);
		// A new cache request is made only when no rewarded video is already loaded.
		if (!Chartboost.hasRewardedVideo(CBLocation.Default)) 
		{
			// Cache an ad.
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void playAnimationStart ()
	{
		StartCoroutine ("playAnimation", play.gameObject);
	}

	/// <summary>
	/// Bounces the first child of the given object from 1.3x back to normal size in 0.25 s. The
	/// object must have a child. The TweenScale is added on each call and destroyed after 1.1 s, so
	/// a later call adds a fresh one.
	/// </summary>
	IEnumerator playAnimation (GameObject image)
	{
		yield return new WaitForSeconds (0.1f);
		image.transform.GetChild (0).gameObject.AddComponent<TweenScale> ();
		image.transform.GetChild (0).GetComponent<TweenScale> ().from = new Vector3 (1.3f, 1.3f, 1.3f);
		image.transform.GetChild (0).GetComponent<TweenScale> ().to = new Vector3 (1, 1, 1);
		image.transform.GetChild (0).GetComponent<TweenScale> ().duration = 0.25f;
		image.transform.GetChild (0).GetComponent<TweenScale> ().method = UITweener.Method.BounceIn;
		image.transform.GetChild (0).GetComponent<TweenScale>().enabled=true;
		yield return new WaitForSeconds (1.1f);
		Destroy (image.transform.GetChild (0).gameObject.GetComponent<TweenScale> ());
	}


	public void playClicked()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TapSound.GetComponent<AudioSource> ().Play ();
		}
		LoadingScreen.SetActive (true);
		StartCoroutine (LoadNewScene ());
	}
	
	IEnumerator LoadNewScene () {
		// Both loading characters step every 0.1 s, and the 1.5 s wait lets them play before the
		// selection scene starts loading.
		InvokeRepeating ("loadingAnim", 0.1f, 0.1f);
		InvokeRepeating ("loadingAnim2", 0.1f, 0.1f);
		yield return new WaitForSeconds (1.5f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		AsyncOperation async = Application.LoadLevelAsync("SelectionScene");
		
		while (!async.isDone) {
			yield return null;
		}
	}
	
	/// <summary>
	/// Moves the second loader from frame 1 up to 7 and back, reversing at each end. From the
	/// initial 0, the first tick shows frame 1, so a full round trip is 12 ticks, or 1.2 s.
	/// </summary>
	void loadingAnim2(){
		if (PlayForward2) {
			loadingAnimNo2++;
		}else{
			loadingAnimNo2--;
		}
		loadingChar2.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("loading/char2/" + loadingAnimNo2);
		if (loadingAnimNo2 == 7) {
			PlayForward2 = false;		
		}else if(loadingAnimNo2 == 1){
			PlayForward2 = true;		
		}
	}
	/// <summary>
	/// Works like loadingAnim2 but over frames 1 to 16, a 30-tick or 3 s round trip.
	/// </summary>
	void loadingAnim(){
		if (PlayForward) {
			loadingAnimNo++;
		}else{
			loadingAnimNo--;
		}
		loadingChar.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("loading/char/char_" + loadingAnimNo);
		if (loadingAnimNo == 16) {
			PlayForward = false;		
		}else if(loadingAnimNo == 1){
			PlayForward = true;		
		}
	}
	
	/// <summary>
	/// Loads the selection scene synchronously after a 1 s wait, with no loading animation.
	/// </summary>
	IEnumerator LoadScene ()
	{
		yield return new WaitForSeconds (1f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("SelectionScene");
	}

	public void MoreClicked ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			MGAndRate.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("MoreClickedDelay");
	}

	/// <summary>
	/// The 0.3 s wait lets the tap sound start before the page opens.
	/// </summary>
	IEnumerator MoreClickedDelay ()
	{
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}
	
	public void RateUsClicked ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			MGAndRate.GetComponent<AudioSource> ().Play ();
		}
		StartCoroutine ("RateClickedDelay");
	}
	
	IEnumerator RateClickedDelay ()
	{
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL (AdNetworkID_Android.RateApp_URL);
	}

	public void FreeRewardedCoinsClick()
	{
		RewardPopup.SetActive (true);
	}

	public void CloseButtonPress()
	{
		RewardPopup.SetActive (false);
	}

	public void WatchNowPress()
	{
		// Chartboost is tried first, then the Unity Ads placement rewardedVideo; if neither is
		// ready, the press only logs.
		if (Chartboost.hasRewardedVideo(CBLocation.Default)) 
		{
			Chartboost.showRewardedVideo(CBLocation.Default);
			// The handler is subscribed once per instance and removed in OnDestroy; CallBackBool
			// limits the payout to one per show.
			Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			CallBackBool = true;
		}else {
			Debug.Log("ChartBoost Rewarded Video is not ready");
			ShowOptions tOptions = new ShowOptions();
			tOptions.resultCallback = HandleShowResult;
			if (Advertisement.IsReady ("rewardedVideo")) 
			{
				Advertisement.Show ("rewardedVideo", tOptions);
			} 
		}
	}
	
	/// <summary>
	/// The reward argument is ignored and the payout is fixed, e.g. TotalCoins 40 becomes 55.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) 
	{
		// Grants 15 coins only once per started show.
		if (CallBackBool) 
		{
			CallBackBool = false;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 15);
			Debug.Log ("Completed video with reward:  15 Coins");
		}
	}

	void OnDestroy ()
	{
		// The Chartboost event is static, so without this a destroyed splash instance would stay
		// subscribed and still receive completions.
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}
	
	/// <summary>
	/// Only Finished pays the 15 coins; Skipped and Failed just log.
	/// </summary>
	void HandleShowResult (ShowResult result) {
		switch (result) 
		{
		case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded credits.");
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 15);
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
	/// Hides the reward popup together with both of its reward panels.
	/// </summary>
	public void CloseRewardShowPopup()
	{
		rewards_ShowPopup.SetActive (false);
		BagsReward.SetActive (false);
		CoinsReward.SetActive (false);
	}
}
