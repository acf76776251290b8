/*
 * Bridges Google Play billing to InAppController. It starts the billing library with the shared
 * public key, tracks whether billing is supported, and forwards purchase results to
 * InAppController, which does the crediting.
 */
using UnityEngine;

public class InAppControllerAndroid : MonoBehaviour 
{
	internal static InAppControllerAndroid instance;
	/// <summary>
	/// Stays false until the billing-supported event arrives, and PurchaseProduct sends nothing
	/// while it is false.
	/// </summary>
	internal bool isBillingSupported;
	string currentDummyIdentifier = string.Empty;

	void Awake()
	{
		instance = this;
	}
	void Start () 
	{
		GoogleIAB.init(InAppController.publicKey);
	}
	
	
	/// <summary>
	/// Subscribed on enable and removed on disable, so events stop reaching a disabled component.
	/// </summary>
	void OnEnable()
	{
		
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += OnPurchaseSuccessful;
		GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSuccessful;
		GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	private void billingSupportedEvent()
	{
		isBillingSupported = true;
	}

	
	
	private void billingNotSupportedEvent( string error )
	{
	
		isBillingSupported = false;
	}
	/// <summary>
	/// The library purchase is reduced to its product ID and passed on with an empty receipt and
	/// quantity 1.
	/// </summary>
	private void OnPurchaseSuccessful(GooglePurchase purchase)
	{
		
	    //set the purchased(coints,product,car)
		InAppController.instance.OnPurchaseSuccessful(purchase.productId ,string.Empty , 1);
		
		
	}
	
	private void OnPurchaseFailed(string error)
	{
		
		InAppController.instance.OnPurchaseFailed(error);
	}

	/// <summary>
	/// Consume results are only logged.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	
	
	public void PurchaseProduct (string productIdentifier) 
	{
		if(isBillingSupported)
		{
			
			GoogleIAB.purchaseProduct(productIdentifier);
		}
	}
	
}
