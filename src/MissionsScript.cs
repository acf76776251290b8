/*
 * Keeps two missions active at a time out of child objects named "Mission 1", "Mission 2" and so
 * on, and forwards gameplay events to them. Per-slot completion flags persist in PlayerPrefsX
 * under one key. The pair shown is derived from Game.noOfMissionsCompleted. MissionCompleted
 * records a slot's completion and advances to the next pair once both slots are done. When no full
 * pair remains, the static missionsOver flag is set.
 */
using UnityEngine;

public class MissionsScript : MonoBehaviour {

	public static bool missionsOver;

	public MonoBehaviour[] missionScriptGameObjects;

	public MonoBehaviour[] currentMissionsScripts ;
	public int[] currentMissionsStatus;

	int numberOfMissionsInARow = 2;

	internal bool justCompletedMissionsInARow;

	public static MissionsScript instance = null;

	void Awake()
	{
		instance = this;
		// The saved per-slot flags (1 = done, 0 = open) survive restarts, and two zeros are the
		// default when nothing is saved.
		currentMissionsStatus = PlayerPrefsX.GetIntArray ("current missions status", 0,numberOfMissionsInARow);
	}

	void Start () 
	{
		missionScriptGameObjects = new MonoBehaviour[transform.childCount];
		for (int i = 0; i < transform.childCount; i++) 
		{
			// Each child i must be named "Mission i+1" and carry a MonoBehaviour, so array index j
			// maps to the (j+1)-th mission.
			missionScriptGameObjects [i] = transform.FindChild ("Mission " + (i + 1).ToString()).GetComponent<MonoBehaviour>();
		}
		UpdateMissionsList (true);

		Invoke ("ClearCarUnlocked", 1);
	}

	void ClearCarUnlocked()
	{
		UnlockCarMission.carUnlockedNow = 0;
	}

	void UpdateMissionsList(bool isBeginning)
	{
		// Rounds the completed count down to the start of a pair. For example, 5 completed gives
		// index 4, so the missions at indices 4 and 5 become active.
		int index = (Game.noOfMissionsCompleted / numberOfMissionsInARow) * numberOfMissionsInARow;

		// The previous pair's components are reset, disabled and destroyed before the next pair is
		// chosen.
		for (int i = 0; i < currentMissionsScripts.Length; i++) 
		{
			((MissionItem)currentMissionsScripts [i]).currentMissionIndex = -1;
			((MissionItem)currentMissionsScripts [i]).enabled = false;
			Destroy ((MissionItem)currentMissionsScripts [i]);
		}

		// For example, with 6 missions and index 6, 6 + 2 > 6, so missionsOver is set and no new
		// pair is assigned.
		if (index + numberOfMissionsInARow > missionScriptGameObjects.Length) 
		{
			missionsOver = true;
			return;
		}

		currentMissionsScripts = new MonoBehaviour[numberOfMissionsInARow];
	
		// Slot i takes mission index + i, and each mission learns its slot through
		// currentMissionIndex.
		for (int i = 0, j = index; i < numberOfMissionsInARow; i++,j++) 
		{
			currentMissionsScripts [i] = missionScriptGameObjects [j];
			((MissionItem)currentMissionsScripts [i]).currentMissionIndex = i;
			((MissionItem)currentMissionsScripts [i]).enabled = true;
		}
	}

	internal void OnFlipPerformed(FlipType type)
	{
		print (type);
		FlipMission.currentFlipType = type;
		// SendMessage with DontRequireReceiver lets each mission respond only to the events it
		// handles. The flip type is passed through a static field because no argument is sent.
		for (int i = 0; i < currentMissionsScripts.Length; i++)
			currentMissionsScripts [i].SendMessage ("OnFlipPerformed", SendMessageOptions.DontRequireReceiver);
	}
	internal void OnFuelCollected()
	{
		for (int i = 0; i < currentMissionsScripts.Length; i++)
			currentMissionsScripts [i].SendMessage ("OnFuelCollected", SendMessageOptions.DontRequireReceiver);
	}
	internal void OnCoinsCollected()
	{
		for (int i = 0; i < currentMissionsScripts.Length; i++)
			currentMissionsScripts [i].SendMessage ("OnCoinsCollected", SendMessageOptions.DontRequireReceiver);
	}
	internal void OnBulletShot()
	{
		for (int i = 0; i < currentMissionsScripts.Length; i++)
			currentMissionsScripts [i].SendMessage ("OnBulletShot", SendMessageOptions.DontRequireReceiver);
	}
	internal void OnZombieKilled(ZombieKilledWith _killedWith)
	{
		ZombieMission.currentkilledWith = _killedWith;
		for (int i = 0; i < currentMissionsScripts.Length; i++)
			currentMissionsScripts [i].SendMessage ("OnZombieKilled", SendMessageOptions.DontRequireReceiver);
	}

	internal string GetMissionString(int pauseScreenMissionIndex)
	{
		if (currentMissionsScripts.Length == 0)
			return "No Missions Left";
		return ((MissionItem)currentMissionsScripts [pauseScreenMissionIndex]).missionString;
	}

	internal int GetMissionStatus(int pauseScreenMissionIndex)
	{
		return currentMissionsStatus [pauseScreenMissionIndex];
	}

	/// <summary>
	/// A nonzero carUnlocked skips the achievement banner. The slot flag is saved immediately.
	/// </summary>
	internal void MissionCompleted(int index, int carUnlocked = 0)
	{
		if (carUnlocked == 0)
		{
			GUIManager.instance.ShowAchievement (Game.GetFormattedString (((MissionItem)currentMissionsScripts [index]).missionString,25));
		}
		currentMissionsStatus [index] = 1;
		PlayerPrefsX.SetIntArray ("current missions status",currentMissionsStatus);
		// When both slots are done, the count advances by the pair size, the flags reset to zero
		// and are saved again, and the next pair loads.
		if (currentMissionsStatus [0] == 1 && currentMissionsStatus [1] == 1)
		{
			justCompletedMissionsInARow = true; 
			Game.noOfMissionsCompleted += numberOfMissionsInARow;
			GUIManager.instance.UpdateMultiplierText();
			for (int i = 0; i < numberOfMissionsInARow; i++)
				currentMissionsStatus [i] = 0;
			PlayerPrefsX.SetIntArray ("current missions status",currentMissionsStatus);
			UpdateMissionsList (false);
		}
		// Saved last so the updated mission count persists.
		Game.SaveGameSettings ();
	}

	/// <summary>
	/// Gives the number of finished slots in the current pair, from 0 to 2.
	/// </summary>
	internal int GetCurrentMissionCompletedCount()
	{
		int count = 0;
		for (int i = 0; i < currentMissionsStatus.Length; i++)
		{
			if (currentMissionsStatus [i] == 1)
				count++;
		}
		return count;
	}
}
