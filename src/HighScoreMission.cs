/*
 * Marks its mission complete once the current run's total score reaches the best score. Start1
 * sets up a check that runs once a second.
 */
using UnityEngine;

public class HighScoreMission : MissionItem
{
    public static int carUnlockedNow = 0;

    // Use this for initialization
    void Awake()
    {
        enabled = false;
    }

    void Start()
    {
        Invoke("Start1", 0.1f);
    }

    void Start1()
    {
        if (currentMissionIndex == -1)
        {
            return;
        }

        UpdateMissionString();
        InvokeRepeating("CheckForScore", 1f, 1f);
    }
    void CheckForScore()
    {
        // The repeating check keeps firing after completion, and this return makes those later
        // calls do nothing.
        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 1)
        {
            return;
        }

        if (GameManger.totalScore >= Game.bestScore)
        {
            MissionsScript.instance.currentMissionsStatus[currentMissionIndex] = 1;
            MissionsScript.instance.MissionCompleted(currentMissionIndex);
        }
    }

    void UpdateMissionString()
    {
        // The text is built once in Start1, from the best score at that moment.
        missionString = "BEAT YOUR BEST SCORE - " + Game.bestScore.ToString() + ".";
    }
}
