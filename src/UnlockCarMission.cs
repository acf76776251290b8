/*
 * Completes the unlock-a-car mission with code 1 if carUnlockedNow is 1 or Game.IsAllCarUnlocked
 * is true.
 */
using UnityEngine;

public class UnlockCarMission : MissionItem {

	void Awake()
	{
		enabled = false;
	}

	// Use this for initialization
	void Start () 
	{
		Invoke ("Start1",0.1f);
	}

	void Start1()
	{

		if (currentMissionIndex == -1)
			return;
		UpdateMissionString ();
		CheckForCompletion ();
	}

	/// <summary>
	/// Static, so a value set before this object starts still counts; the check runs only once,
	/// from Start1.
	/// </summary>
	public static int carUnlockedNow = 0;

	void CheckForCompletion()
	{
		print (carUnlockedNow);
		if (MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 1)
			return;

		if (carUnlockedNow == 1 || Game.IsAllCarUnlocked())
		{
			MissionsScript.instance.currentMissionsStatus [currentMissionIndex] = 1;
			MissionsScript.instance.MissionCompleted (currentMissionIndex,1);
		}
	}

	void UpdateMissionString()
	{
		missionString = "UNLOCK A NEW CAR.";
	}
}
