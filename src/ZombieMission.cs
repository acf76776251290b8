/*
 * Tracks one kill-count mission: kill a target number of zombies, optionally only with the car or
 * only with bullets, optionally while the car is in the air, and either in one run or summed
 * across runs through PlayerPrefs. Start defers setup by 0.1 s through Invoke, and Start1 then
 * loads any saved count and builds the mission text. Each OnZombieKilled call judges the kill by
 * the static currentkilledWith, caps and stores the count, rewrites missionString and checks for
 * completion. On completion the mission sets its status slot in MissionsScript to 1 and reports it
 * there.
 */
using UnityEngine;

public class ZombieMission : MissionItem {

	public int noOfZombiesToBeCollected;
	public ZombieKilledWith with;
	public bool whenInAir;
	public int zombieKilled;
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
			zombieKilled =  PlayerPrefs.GetInt (name,zombieKilled);

		UpdateMissionString ();
	}

	void OnZombieKilled()
	{
		if (MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 1)
			return;
		
		// whenInAir takes precedence over with: only bullet kills made while the car is off the
		// ground count, whatever with says.
		if(whenInAir)
		{
			if(!CarScript.instance.isGrounded && currentkilledWith == ZombieKilledWith.Bullet)
				zombieKilled++;
		}
		else if(with == ZombieKilledWith.General)
		{
			zombieKilled++;
		}
		else if(with == ZombieKilledWith.Bullet)
		{
			if(currentkilledWith == ZombieKilledWith.Bullet)
				zombieKilled++;
		}
		else if(with == ZombieKilledWith.Car)
		{
			if(currentkilledWith == ZombieKilledWith.Car)
				zombieKilled++;
		}


		// Capping at the target means the stored and shown count never exceeds
		// noOfZombiesToBeCollected.
		zombieKilled = Mathf.Min (noOfZombiesToBeCollected, zombieKilled);
		if(!inOneRun)
			PlayerPrefs.SetInt (name,zombieKilled);
		UpdateMissionString ();
		CheckForMissionComplete();
	}

	void CheckForMissionComplete()
	{
		if(noOfZombiesToBeCollected-zombieKilled <= 0)
		{
			print (name);
			MissionsScript.instance.currentMissionsStatus [currentMissionIndex] = 1;
			UpdateMissionString();
			MissionsScript.instance.MissionCompleted (currentMissionIndex,0);
		}
	}

	public static ZombieKilledWith currentkilledWith;

	void UpdateMissionString()
	{
		if (with == ZombieKilledWith.General)
			missionString = "KILL " + noOfZombiesToBeCollected.ToString () + " ZOMBIES";
		if (with == ZombieKilledWith.Car)
			missionString = "KILL " + noOfZombiesToBeCollected.ToString () + " ZOMBIES WITH CAR";
		if (with == ZombieKilledWith.Bullet)
			missionString = "KILL " + noOfZombiesToBeCollected.ToString () + " ZOMBIES WITH BULLET";
		if(whenInAir)
			missionString += " WHEN IN AIR";
		if(!inOneRun)
		{
			missionString += ".";
		}
		else
		{
			missionString += " IN ONE RUN.";
		}
		// The LEFT part is added only while the status is 0. Once CheckForMissionComplete sets the
		// status to 1, its call here drops that part. Example: target 5, 2 killed, car only, one
		// run gives "KILL 5 ZOMBIES WITH CAR IN ONE RUN. 3 LEFT".
		if(MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 0)
			missionString += " "+ (noOfZombiesToBeCollected - zombieKilled).ToString() +" LEFT";
	}
}
