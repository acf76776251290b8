/*
 * Counts bullets toward a shoot mission. After the delayed Start1 loads stored progress when
 * inOneRun is false, each OnBulletShot adds one, saves the count under the object's name if
 * needed, refreshes the text and checks for completion. Shots after the status becomes 1 are
 * ignored.
 */
using UnityEngine;

public class ShootBullet : MissionItem {

	public int noOfShootsToBeDone;
	public int shootsDone;
	public bool inOneRun = true;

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
		if (!inOneRun)
			shootsDone =  PlayerPrefs.GetInt (name,shootsDone);
		UpdateMissionString ();
	}

	void OnBulletShot()
	{
		if (MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 1)
			return;
		
		shootsDone++;
		// The cap keeps the remaining count from going negative: with a target of 3, shots leave
		// 2, 1 and then 0.
		shootsDone = Mathf.Min (noOfShootsToBeDone, shootsDone);
		if(!inOneRun)
			PlayerPrefs.SetInt (name,shootsDone);
		UpdateMissionString ();
		CheckForMissionComplete();
	}

	void CheckForMissionComplete()
	{
		if(noOfShootsToBeDone-shootsDone <= 0)
		{
			print (name);
			MissionsScript.instance.currentMissionsStatus [currentMissionIndex] = 1;
			UpdateMissionString();
			MissionsScript.instance.MissionCompleted (currentMissionIndex,0);
		}
	}

	void UpdateMissionString()
	{
		missionString = "SHOOT " + noOfShootsToBeDone.ToString () + " BULLETS";
		if(!inOneRun)
		{
			missionString += ".";
		}
		else
		{
			missionString += " IN ONE RUN.";
		}
		if(MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 0)
			missionString += " "+(noOfShootsToBeDone-shootsDone).ToString() + " LEFT";
	}
}
