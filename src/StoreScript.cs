/*
 * Runs the coin store screen. Start labels four coin packs with amounts from GameConstants and
 * shows the player's coin balance. Button handlers pass purchases to InAppController by product
 * identifier, and the back button moves the menu camera to the main screen. UpdateTotalCoin lets
 * other code refresh the balance through the static instance.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour
{
    public static StoreScript instance;
    public TextMesh coin4;
    public TextMesh coin3;
    public TextMesh coin2;
    public TextMesh coin1;
    public Color textColor;
    public TextMesh totalCoin;

    // Use this for initialization
    void Awake()
    {
        // Other scripts reach this screen through the static instance, for example to call
        // UpdateTotalCoin.
        instance = GetComponent <StoreScript>();        
    }

    void Start()
    {
        // The labels take pack amounts from coinPurchasedAmount indices 0 to 3, in that order.
        coin1.text = GameConstants.coinPurchasedAmount[0].ToString() + "   COINS";
        coin2.text = GameConstants.coinPurchasedAmount[1].ToString() + "   COINS";
        coin3.text = GameConstants.coinPurchasedAmount[2].ToString() + "   COINS";
        coin4.text = GameConstants.coinPurchasedAmount[3].ToString() + "   COINS";

        coin1.color = textColor;
        coin2.color = textColor;
        coin3.color = textColor;
        coin4.color = textColor;

        totalCoin.text = Game.noOfCoinsLeft.ToString();
    }

    void OnBackButtonClicked()
    {
        MainMenuCameraMovement.instance.MoveCameraTo("Main Screen");
    }

    void OnCoinPack1ButtonClicked()
    {
        InAppController.instance.PurchaseProduct(InAppController.coinPack1IAPIdentifier);
    }

    void OnCoinPack2ButtonClicked()
    {
        InAppController.instance.PurchaseProduct(InAppController.coinPack2IAPIdentifier);
    }

    void OnCoinPack3ButtonClicked()
    {
        InAppController.instance.PurchaseProduct(InAppController.coinPack3IAPIdentifier);
    }

    void OnCoinPack4ButtonClicked()
    {
        InAppController.instance.PurchaseProduct(InAppController.coinPack4IAPIdentifier);
    }

    void OnCoinPack5ButtonClicked()
    {
        InAppController.instance.PurchaseProduct(InAppController.coinPack5IAPIdentifier);
    }

    /// <summary>
    /// Only the balance label changes here; the pack labels keep the text set in Start.
    /// </summary>
    internal void UpdateTotalCoin()
    {
        totalCoin.text = Game.noOfCoinsLeft.ToString();
    }
}
