/*
 * Holds game progress as static fields and moves it to and from PlayerPrefs. LoadGameSettings
 * reads each key with the current value as fallback, SaveGameSettings writes the keys back, and
 * Reset clears every saved key before saving fresh defaults. It also wraps mission text into
 * lines.
 */
using UnityEngine;

public class Game : MonoBehaviour 
{
	public enum GameState
	{
		Start,
		Playing,
		Over
	}
	public static GameState gameState ;
	public static bool isReadyForAppStore = true;
	public static int noOfCoinsLeft = 0;
	public static int currentCarIndex = 0;
	public static int totalNoOfCars = 7;
	public static int[] carUnlockedStatus;
	public static int allCarUnlokedStatus ;
	public static int bestScore ;
	public static int noOfMissionsCompleted;
	
	internal static void Reset()
	{
		// Clears every PlayerPrefs key, including ones other scripts save, such as the audio and
		// purchase flags.
		PlayerPrefs.DeleteAll();
		noOfMissionsCompleted = 0;
		carUnlockedStatus = new int[totalNoOfCars];
		carUnlockedStatus[0] = 1;
		bestScore = 0;
		allCarUnlokedStatus = 0;
		currentCarIndex = 0;
		noOfCoinsLeft = 0;
		SaveGameSettings();
	}
	internal static void SaveGameSettings()
	{
		PlayerPrefs.SetInt ("Coins Left" , noOfCoinsLeft);
		PlayerPrefs.SetInt ("Current Car" , currentCarIndex);
		PlayerPrefs.SetInt ("Best Score" , bestScore);
		PlayerPrefs.SetInt ("All Car Unloacked Status" , allCarUnlokedStatus);
		PlayerPrefsX.SetIntArray("Car Unlock Status" ,carUnlockedStatus );
		PlayerPrefs.SetInt ("Number Of Mission Completed",noOfMissionsCompleted);
	}
	internal static void LoadGameSettings()
	{
		noOfCoinsLeft = PlayerPrefs.GetInt ("Coins Left" , noOfCoinsLeft);
		currentCarIndex = PlayerPrefs.GetInt ("Current Car" , currentCarIndex);
		bestScore = PlayerPrefs.GetInt ("Best Score" , bestScore);
		allCarUnlokedStatus = PlayerPrefs.GetInt ("All Car Unloacked Status" , allCarUnlokedStatus);
		carUnlockedStatus = PlayerPrefsX.GetIntArray("Car Unlock Status", 0, totalNoOfCars);
		noOfMissionsCompleted = PlayerPrefs.GetInt ("Number Of Mission Completed",noOfMissionsCompleted);
		// Slot 0 is forced to 1 so the first car is always unlocked, whatever was stored.
		carUnlockedStatus[0] = 1;
	}
	
	
	/// <summary>
	/// Wraps words onto lines by counting letters only, not the joining spaces. With
	/// maxLetterInOneLine 6, "go to the store" gives "go to", then "the", then "store": the count
	/// reaches 4, then 7 breaks the line and restarts at 3, then 8 breaks it and restarts at 5. A
	/// first word longer than the limit starts the result with a newline.
	/// </summary>
	internal static string GetFormattedString (string missionText, int maxLetterInOneLine) 
	{
		string formattedString = string.Empty;
		
		int currentLetterCount = 0;
		string[] firstSplit = missionText.Split (' ');
		for (int j = 0; j < firstSplit.Length; j++) 
		{
			currentLetterCount += firstSplit[j].Length;
			if (currentLetterCount > maxLetterInOneLine) 
			{
				formattedString += "\n";
				currentLetterCount = firstSplit[j].Length;
			}
			else if (j != 0) 
				formattedString += " ";
			formattedString += firstSplit[j];	
		}
		return formattedString;
	}
	/// <summary>
	/// Returns true for an empty array as well.
	/// </summary>
	internal static bool IsAllCarUnlocked()
	{
		for(int i =0 ;i < carUnlockedStatus.Length ; i++)
		{
			if(carUnlockedStatus[i] == 0)
				return false;
		}
		return true;
	}
}
