/*
 * Counts fuel pickups toward a fuel mission, one per OnFuelCollected call. Start1 loads any saved
 * count and builds the text. Each pickup raises the count, clamps it at the goal, saves it under
 * the object's name when progress spans runs and refreshes the text. Once the goal is met, it
 * marks the slot 1 in MissionsScript's status array and reports the completion.
 */
using UnityEngine;

public class FuelMission : MissionItem
{

    public int noOfFuelsToBeCollected;
    public int fuelCollected;
    public bool inOneRun = true;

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

        if (!inOneRun)
        {
            // The current field value is the default when nothing is saved under this object's
            // name yet.
            fuelCollected = PlayerPrefs.GetInt(name, fuelCollected);
        }

        UpdateMissionString();
    }

    void OnFuelCollected()
    {
        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 1)
        {
            return;
        }

        fuelCollected += 1;
        fuelCollected = Mathf.Min(noOfFuelsToBeCollected, fuelCollected);

        if (!inOneRun)
        {
            PlayerPrefs.SetInt(name, fuelCollected);
        }

        UpdateMissionString();
        CheckForMissionComplete();
    }

    void CheckForMissionComplete()
    {
        if ((noOfFuelsToBeCollected - fuelCollected) <= 0)
        {
            print(name);
            MissionsScript.instance.currentMissionsStatus[currentMissionIndex] = 1;
            UpdateMissionString();
            MissionsScript.instance.MissionCompleted(currentMissionIndex);
        }
    }

    void UpdateMissionString()
    {
        missionString = "COLLECT " + noOfFuelsToBeCollected.ToString() + " FUELS";

        if (!inOneRun)
        {
            missionString += ".";
        }
        else
        {
            missionString += " IN ONE RUN.";
        }

        // Only an in-progress slot (status 0) shows the remaining count; for example, a goal of 5
        // with 3 collected gives "2 LEFT".
        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 0)
        {
            missionString = missionString + " " + (noOfFuelsToBeCollected - fuelCollected).ToString() + " LEFT";
        }
    }

}
