/*
 * Shows the coin count at Start and on UpdateGui, which also refreshes the store's total, so
 * StoreScript.instance must exist by then.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour
{
	public static MainScreen instance;
	public TextMesh coinText;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UpdateGui();
	}

	internal void UpdateGui()
	{
		coinText.text = Game.noOfCoinsLeft.ToString();
		StoreScript.instance.UpdateTotalCoin();
	}
}
