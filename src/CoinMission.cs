/*
 * Tracks progress toward a coin-collection mission and reports it to MissionsScript. Start1 loads
 * any saved count and builds the text. Each OnCoinsCollected call adds to the count, clamps it at
 * the goal, saves it when progress spans runs, refreshes the text and checks for completion.
 * Completion writes 1 into the shared status array at currentMissionIndex, which makes later calls
 * return early.
 */
using UnityEngine;

public class CoinMission : MissionItem
{
    public int noOfCoinsToBeCollected;
    public int coinsCollected = 0;
    public bool inOneRun = true;

    // Use this for initialization
    void Awake()
    {
        // Unity calls Start only on an enabled component, so setup waits until something enables
        // this one.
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

        if (!inOneRun)
        {
            coinsCollected = PlayerPrefs.GetInt(name, coinsCollected);
        }

        UpdateMissionString();
    }

    void OnCoinsCollected()
    {
        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 1)
        {
            return;
        }

        // Example: with a goal of 50, a count of 45 and a gain of 10, the count becomes 55 and is
        // then clamped to 50.
        coinsCollected += GameConstants.zombieCoinEarned;
        coinsCollected = Mathf.Min(noOfCoinsToBeCollected, coinsCollected);

        if (!inOneRun)
        {
            PlayerPrefs.SetInt(name, coinsCollected);
        }

        UpdateMissionString();
        CheckForMissionComplete();
    }

    void CheckForMissionComplete()
    {
        if ((noOfCoinsToBeCollected - coinsCollected) <= 0)
        {
            print(name);
            MissionsScript.instance.currentMissionsStatus[currentMissionIndex] = 1;
            // The text is rebuilt after the status changes to 1, so the LEFT suffix shown a moment
            // earlier is dropped.
            UpdateMissionString();
            MissionsScript.instance.MissionCompleted(currentMissionIndex);
        }
    }

    void UpdateMissionString()
    {
        missionString = "COLLECT " + noOfCoinsToBeCollected.ToString() + " COINS";

        if (!inOneRun)
        {
            missionString += ".";
        }
        else
        {
            missionString += " IN ONE RUN.";
        }

        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 0)
        {
            missionString = missionString + " " + (noOfCoinsToBeCollected - coinsCollected).ToString() + " LEFT";
        }
    }

}
