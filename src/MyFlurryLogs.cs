/*
 * Sends analytics events through FlurryAgent; every helper with a body ends in _LogEvent, which
 * logs the given text.
 */
using UnityEngine;

public class MyFlurryLogs : MonoBehaviour 
{
	
	public  enum FlurryEvents
	{
		MainMenuUnlockAllThemeClicked,
		MainMenuLockedThemeClicked,
		MainMenuMoreGameBubbleClicked,
		MainMenuNewReleaseThemeClicked,
		UnlockAllThemePurchased,
		SpecialOfferShown,
		SpecialOfferBuyClicked,
		SpecialOfferPurchased,
		MagicSpinPopupShown,
		MagicSpinFiveBuyClicked,
		MagicSpinFifteenBuyClicked,
		MagicSpinPurchased,
		StarterKitPopupShown,
		StarterKitBuyButtonClicked,
		StarterKitPurchased,
		MagicSpinUsed,
		BonusRound,
		MegaWin,
		BigWin,
		JackPot,
		cleanSweap,
		StartFreeSpin,
	}
	internal static void LogEvent(FlurryEvents currentEvent)
	{
		// The event text is the enum member's name, for example "MegaWin".
		_LogEvent(currentEvent.ToString());
	}

	
	internal static void LogEventCoinBuyClicked(int packIndex )
	{
		// The text is the pack's coin amount from GameConstants.coinPurchasedAmount plus a suffix,
		// so packIndex must be a valid index into that array.
		_LogEvent(GameConstants.coinPurchasedAmount[packIndex].ToString() + " coins Buy Clicked");
	}
	
	
	internal static void LogEventCoinPurchased(int packIndex)
	{
		_LogEvent(GameConstants.coinPurchasedAmount[packIndex].ToString() + " coins Purchased");
	}
	
	internal static void LogEventMagicSpinBuyClicked(int packIndex )
	{
	
	}
	
	
	internal static void LogEventMagicSpinPurchased(int packIndex)
	{
	
	}
	internal static void _LogEvent(string text)
	{
		FlurryAgent.instance.LogEvent(text);
	}
}
