/*
 * Tracks a reach-a-score mission. Start1 runs a tenth of a second after Start and does nothing if
 * currentMissionIndex is still -1. Otherwise it loads stored progress when inOneRun is false,
 * builds the text, and polls the score once a second until the target is met. It then sets the
 * status to 1, reports completion with code 0 and stops polling.
 */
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
		Invoke ("Start1",0.1f);
	}

	void Start1()
	{
		if (currentMissionIndex == -1)
			return;
		if (!inOneRun)
			scoreCollected =  PlayerPrefs.GetInt (name,scoreCollected);
		UpdateMissionString ();
		// Polling starts only if the score is under 500 at this moment.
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
			// Stored progress plus this run's score is compared and saved. For example, a stored
			// 300 and a run score of 250 give 550, which meets a 500 target. scoreCollected is
			// read only in Start1, so repeated saves in one run do not add up.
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
