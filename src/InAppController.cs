/*
 * Runs in-app purchases and restores. PurchaseProduct starts a purchase, either as a timed fake in
 * test mode or through the Android controller, and a flag blocks a second request until the first
 * one ends. Every success, whether from StoreKit events, the Android controller or the fake, lands
 * in OnPurchaseSuccessful. That method credits coins or unlocks cars, saves progress and refreshes
 * the menu. Failures show an alert and clear the in-progress flag.
 */
using UnityEngine;

public class InAppController : MonoBehaviour 
{
	internal static InAppController instance;
	public static string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	/// <summary>
	/// Awake turns this off when Game.isReadyForAppStore is true, so the fake purchase path runs
	/// only otherwise.
	/// </summary>
	internal bool isTesting = true;
	float dummyTestingTime = 3;
	string currentDummyIdentifier = string.Empty;
	/// <summary>
	/// Set by PurchaseProduct and cleared only by the success and failure handlers.
	/// </summary>
	bool purchaseUnderProcess = false;
	/// <summary>
	/// Saved as "Has Done IAP"; it becomes 1 after any successful purchase and is never set back to
	/// 0 here.
	/// </summary>
	public static int hasDoneIap = 0;
	bool isRestoreShown;
	
	//iTune & Play store  Product IDs
	
	public static string coinPack1IAPIdentifier = "com.obtazo.hc2.coinpack1";
	public static string coinPack2IAPIdentifier = "com.obtazo.hc2.coinpack2";
	public static string coinPack3IAPIdentifier = "com.obtazo.hc2.coinpack3";
	public static string coinPack4IAPIdentifier = "com.obtazo.hc2.coinpack4";
	public static string coinPack5IAPIdentifier = "com.obtazo.hc2.coinpack5";
	
	// Car Unlock IAPID
	
	public static string unlockACarIAPIdentifier = "com.obtazo.hc2.unlockacar";
	public static string unlockAllCarIAPIdentifier = "com.obtazo.hc2.unlockallcars";
	
	void Awake()
	{
		instance = this;
		if(Game.isReadyForAppStore)
		isTesting = false;
	}
	void Start () 
	{
		hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap);
		// These handlers are removed again in OnDisable.
		StoreKitManager.purchaseSuccessful += OnPurchaseSuccessful;
		StoreKitManager.purchaseCancelled += OnPurchaseFailed;
		StoreKitManager.purchaseFailed += OnPurchaseFailed;
		StoreKitManager.restoreTransactionsFailed += restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinished += restoreTransactionsFinished;
	}

	void OnDisable()
	{
		StoreKitManager.purchaseSuccessful -= OnPurchaseSuccessful;
		StoreKitManager.purchaseCancelled -= OnPurchaseFailed;
		StoreKitManager.purchaseFailed -= OnPurchaseFailed;
		StoreKitManager.restoreTransactionsFailed -= restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinished -= restoreTransactionsFinished;
	}

	internal void OnPurchaseSuccessful(string productIdentifier , string receipt , int quantity) 
	{
		// Coin packs are checked first; a car unlock ID matches none of them, so no coins are
		// credited for it.
		CoinPurcahsed(productIdentifier);
		
		if(productIdentifier == unlockACarIAPIdentifier )
		{
			UnlockCarMission.carUnlockedNow = 1;
			// Unlocks the car whose index the car selection screen currently holds, so that
			// screen's instance must exist when this product completes.
			Game.carUnlockedStatus[CarSelectionScreenScript.instance.currentCarUnlockIndex] = 1;
			CarSelectionScreenScript.instance.Refresh();
		}
		if(productIdentifier == unlockAllCarIAPIdentifier )
		{
			UnlockCarMission.carUnlockedNow = 1;
			for(int i =0 ; i < Game.carUnlockedStatus.Length ; i++)
			{
				Game.carUnlockedStatus[i] = 1;
			}
			CarSelectionScreenScript.instance.RefreshAll();
			Game.allCarUnlokedStatus = 1;
		}
		
		hasDoneIap =1;
		PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);
		// Saves coins and unlock states so the purchase persists after the game is closed and
		// reopened.
		Game.SaveGameSettings();
		UpdateGui();
		EtceteraBinding.hideActivityView();
		purchaseUnderProcess = false;
		if(isTesting)
			print("Dummy Purchase : " + currentDummyIdentifier + " Successful");
	}
	void UpdateGui()
	{
		if(Application.loadedLevelName.Equals("Main Menu"))
		{
			MainScreen.instance.UpdateGui();
		}
			
	}
	
	
	internal void OnPurchaseFailed(string error) 
	{
		EtceteraBinding.showAlertWithTitleMessageAndButton("Failed !!", error , "Close");
		Debug.Log("purchase failed with error: " + error );
		purchaseUnderProcess = false;
		EtceteraBinding.hideActivityView();
	}
	void DummyPurchase()
	{
		OnPurchaseSuccessful(currentDummyIdentifier,string.Empty,1);
	}
	public void PurchaseProduct (string productIdentifier)
	{
		if(purchaseUnderProcess)
			return;
		print ("productid :" + productIdentifier);
		purchaseUnderProcess = true; 
		if(isTesting)
		{
			EtceteraBinding.showBezelActivityViewWithLabel("Test Purchase");
			currentDummyIdentifier = productIdentifier;
			// After dummyTestingTime (3 s), DummyPurchase replays the stored product ID through
			// OnPurchaseSuccessful with an empty receipt and quantity 1.
			Invoke ("DummyPurchase",dummyTestingTime);
		}
		else
		{
			InAppControllerAndroid.instance.PurchaseProduct(productIdentifier);
		}
	}
	
	
	void RemoveActivityView()
	{
		EtceteraBinding.hideActivityView();
	}
	
	
	internal void InitiateRestoreProduct()
	{
		// Lets the failure alert below show once per restore attempt, even if the failure event
		// arrives more than once.
		isRestoreShown = false;
		EtceteraBinding.showActivityView();
		StoreKitBinding.restoreCompletedTransactions();
	}
	
	
	
	void restoreTransactionsFailed( string error )
	{
		Debug.Log (  "restoreTransactionsFailed: " + error );
		EtceteraBinding.hideActivityView();
		if(!isRestoreShown)
		{
		EtceteraBinding.showAlertWithTitleMessageAndButton("Restore Failed", "Please try again later !!! ", "OK");
		isRestoreShown = true;
		}
	}
	
	
	void restoreTransactionsFinished()
	{
		Debug.Log( "restoreTransactionsFinished" );
		EtceteraBinding.hideActivityView();
		EtceteraBinding.showAlertWithTitleMessageAndButton("Restore Successful", string.Empty , "OK");
	}
	
	
	
	/// <summary>
	/// Maps packs 1 to 5 onto entries 0 to 4 of GameConstants.coinPurchasedAmount, adds that many
	/// coins and logs the pack; any other ID adds nothing.
	/// </summary>
	void CoinPurcahsed(string productIdentifier)
	{
		if(productIdentifier == coinPack1IAPIdentifier )
		{
			Game.noOfCoinsLeft += GameConstants.coinPurchasedAmount[0];
			MyFlurryLogs.LogEventCoinPurchased(0);
		}
		else if(productIdentifier == coinPack2IAPIdentifier)
		{
			Game.noOfCoinsLeft += GameConstants.coinPurchasedAmount[1];
			MyFlurryLogs.LogEventCoinPurchased(1);
		}
		else if(productIdentifier == coinPack3IAPIdentifier)
		{
			Game.noOfCoinsLeft += GameConstants.coinPurchasedAmount[2];
			MyFlurryLogs.LogEventCoinPurchased(2);
		}
		else if(productIdentifier == coinPack4IAPIdentifier)
		{
			Game.noOfCoinsLeft += GameConstants.coinPurchasedAmount[3];
			MyFlurryLogs.LogEventCoinPurchased(3);
		}
		else if(productIdentifier == coinPack5IAPIdentifier)
		{
			Game.noOfCoinsLeft += GameConstants.coinPurchasedAmount[4];
			MyFlurryLogs.LogEventCoinPurchased(4);
		}
	}
	
}
