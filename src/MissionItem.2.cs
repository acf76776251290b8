using UnityEngine;

public class ScoreMission : MissionItem {

	int scoreCollected;
	public int targetScore = 1000;
	public bool inOneRun = true;

	void Awake()
	{
		enabled = false;
	}

	// Use this for initialization
	void Start () 
	{
		// The 0.1 s delay lets MissionsScript assign currentMissionIndex first; components that
		// are never selected keep -1 and exit.
		Invoke ("Start1",0.1f);
	}

	void Start1()
	{
		if (currentMissionIndex == -1)
			return;
		if (!inOneRun)
			scoreCollected =  PlayerPrefs.GetInt (name,scoreCollected);
		UpdateMissionString ();
		// Polling starts only when the current score is below 500; at or above that, this mission
		// is never checked in this run.
		if(GameManger.totalScore < 500)
			InvokeRepeating ("CheckForScore",1,1);
	}

	void CheckForScore()
	{
		if (currentMissionIndex == -1)
			print (name);
		if (MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 1)
			return;
		int score = GameManger.totalScore;
		UpdateMissionString ();
		if (!inOneRun)
		{
			// Adds this run's score to the saved total on every tick, and that sum is written back
			// each second.
			score = scoreCollected + GameManger.totalScore;
			PlayerPrefs.SetInt (name, score);
		}
		if (score >= targetScore)
		{
			MissionsScript.instance.currentMissionsStatus [currentMissionIndex] = 1;
			UpdateMissionString ();
			MissionsScript.instance.MissionCompleted (currentMissionIndex,0);
			CancelInvoke ("CheckForScore");
		}
	}

	void UpdateMissionString()
	{
		missionString = "SCORE " + targetScore.ToString () + " POINTS";
		if(!inOneRun)
		{
			missionString += ".";
		}
		else
		{
			missionString += " IN ONE RUN.";
		}
		if(MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 0)
			missionString += " "+ (targetScore - (scoreCollected + GameManger.totalScore)).ToString() + " LEFT";
	}
}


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
		// Clamped so that saved progress never goes above the target and "LEFT" never shows below
		// 0.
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
	/// This is a 1/0 flag set elsewhere; 1 marks that a car was just unlocked.
	/// </summary>
	public static int carUnlockedNow = 0;

	void CheckForCompletion()
	{
		print (carUnlockedNow);
		if (MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 1)
			return;

		// Having every car already unlocked also completes the mission, so it cannot block the
		// pair.
		if (carUnlockedNow == 1 || Game.IsAllCarUnlocked())
		{
			MissionsScript.instance.currentMissionsStatus [currentMissionIndex] = 1;
			// Passing 1 suppresses the achievement popup in MissionCompleted.
			MissionsScript.instance.MissionCompleted (currentMissionIndex,1);
		}
	}

	void UpdateMissionString()
	{
		missionString = "UNLOCK A NEW CAR.";
	}
}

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
		
		if(whenInAir)
		{
			// In-air missions count only bullet kills while the car is airborne and ignore the
			// "with" field.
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


		// Clamped to the target, as in ShootBullet.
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
		// A "with" value outside General, Car or Bullet leaves missionString as it was before.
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
		if(MissionsScript.instance.currentMissionsStatus [currentMissionIndex] == 0)
			missionString += " "+ (noOfZombiesToBeCollected - zombieKilled).ToString() +" LEFT";
	}
}
