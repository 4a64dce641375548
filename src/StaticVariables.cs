/*
 * Holds game-wide state in static fields, so the values persist across scene loads for the whole
 * run. It covers item price tables per category, ten-entry tables per level, per-category unlock
 * and score arrays, and the counters for the customer currently being served. resetAllVariables
 * clears those per-customer counters and unpauses play. It leaves the level choice, tables,
 * unlocks and scores as they are.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {

	public static int CurrentLevel=1;
	public static int CatergorySelect=1;
	
	public static int PaymentType;

	public static bool LevelSelectBtnPress;
	
	//ToStupid start
	//items prices category1
	public static string[] ItemsPriceList1 = {"10","9.5","8.5","14","5.5","12.5","14", "12","10","7.5","8.5","5.5","6.5","4.5","9.5"};	// 15 values
	/// <summary>
	/// Each string list is the displayed form of the float array of the same category, in the same
	/// order, so both must change together; for example, index 3 is 14 in both.
	/// </summary>
	public static float[] ItemsPrice1 = {10f,9.5f,8.5f,14f,5.5f,12.5f,14f, 12f,10f,7.5f,8.5f,5.5f,6.5f,4.5f,9.5f};					// 15 values
	//items prices category1, item group 2
	public static string[] ItemsPriceList2 = {"1","1.5","2","2.5","3","3.5","4","4.5"};	// 8 values
	public static float[] ItemsPrice2 = {1f,1.5f,2f,2.5f,3f,3.5f,4f,4.5f};					// 8 values
	//items prices category2 and category3
	public static string[] ItemsPriceListCategory2 = {"4.5","3.5","4.5","14","5.5","5.5","7.5", "13","4.5","4.5","2.5","9.5","7.5","5.5","14"};	// 15 values
	public static float[] ItemsPriceCategory2 = {4.5f, 3.5f, 4.5f, 14f, 5.5f, 5.5f, 7.5f, 13f, 4.5f, 4.5f, 2.5f, 9.5f, 7.5f, 5.5f, 14f};					// 15 values
	public static string[] ItemsPriceListCategory3 = {"12","12","14", "10","8.5","7.5","9.5","5.5","6.5","8.5","4.5","5.5","8.5","14","12"};	// 15 values
	public static float[] ItemsPriceCategory3 = {12f,12f,14f,10f,8.5f,7.5f,9.5f,5.5f,6.5f,8.5f,4.5f,5.5f,8.5f,14f,12f};					// 15 values
		//Values Going to LEVEL
		//used to display the value to user
	public static int[] TotalOrdersByCusomterInLevel = {2,3,4,4,5,5,6,5,7,8};
	public static int[] TotalCusomtersInLevel = {2,3,3,4,4,5,5,6,6,7};
	public static float[] timeArray = {60,70,70,75,75,80,80,85,85,90};	//dayTimer
	public static int[] CustomersCoinsInLevel = {35,60,56,64,90,82,96,82,110,100};
	
	//values to make logic
	public static int[] CategoryArray1 = new int[10];
	public static int[] CategoryArray2 = new int[10];
	public static int[] CategoryArray3 = new int[10];

	/// <summary>
	/// Only the first level of each category starts unlocked.
	/// </summary>
	public static int[] Category1Unlock = {1,0,0,0,0,0,0,0,0,0};
	public static int[] Category2Unlock = {1,0,0,0,0,0,0,0,0,0};
	public static int[] Category3Unlock = {1,0,0,0,0,0,0,0,0,0};
	
	public static int[] ScoreArrayCategory1 = new int[10];
	public static int[] ScoreArrayCategory2 = new int[10];
	public static int[] ScoreArrayCategory3 = new int[10];
	
	public static int RandomItem=0;
	public static int RandomGroupItem=0;
	//ToStupid end
	public static int RandomCustomer=0;
	
	public static bool CustomerEntertained=false;
	
	public static int CustomerCoins=0;
	
	public static float ReturnAmout = 0;						//change amount counter
	public static float AmountCalculationForCustomer = 0;

	/// <summary>
	/// Starts as true, meaning paused; resetAllVariables sets it to false.
	/// </summary>
	public static bool PauseGamePlay = true;
	
	public static int restrictNoOfOrdersForCustomer = 0;
	
	public static bool StoreFromSavePopup = false;
	public static bool PauseBelt = true;

	public static int CustomerItemsPurchased=0;
	public static int CustomerDonePurchasing=0;
	
	public static bool StoreFromTarget = true;
	
	public static int CustomerHaveRupees=0;
	
	public static float TotalPrice=0;

	public static bool SpecialOfferVisible = true;

	public static int CustomerAmountCount = 0;
	
	public static float clockTime = 600;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Leaves RandomGroupItem, PauseBelt, SpecialOfferVisible, clockTime, PaymentType, the level
	/// and category selections, and all arrays unchanged.
	/// </summary>
	public static void resetAllVariables()
	{
		ReturnAmout=0;
		AmountCalculationForCustomer = 0;
		restrictNoOfOrdersForCustomer = 0;
		CustomerItemsPurchased = 0;
		CustomerDonePurchasing = 0;
		RandomItem=0;
		RandomCustomer=0;
		CustomerEntertained=false;
		TotalPrice=0;
		CustomerCoins=0;
		CustomerHaveRupees=0;
		PauseGamePlay=false;
		StoreFromTarget = true;
		CustomerAmountCount=0;
		StoreFromSavePopup=false;
	}
}
