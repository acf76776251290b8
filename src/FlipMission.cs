/*
 * Counts flips toward a flip mission and reports completion to MissionsScript. Start1 loads any
 * saved count and builds the text. OnFlipPerformed counts a flip if it qualifies, clamps the count
 * at the goal, saves it when progress spans runs and refreshes the text. Once the goal is met, it
 * marks the mission's slot 1 in the shared status array.
 */
using UnityEngine;

public class FlipMission : MissionItem
{

    public int noOfFlipsToBeDone;
    public FlipType flipType;
    public int flipsDone = 0;
    /// <summary>
    /// Static, so every FlipMission reads the same value; OnFlipPerformed checks it to decide
    /// whether a flip counts.
    /// </summary>
    public static FlipType currentFlipType = FlipType.One;
    public bool inOneRun = true;

    // Use this for initialization
    void Awake()
    {
        enabled = false;
    }

    void Start()
    {
        // The call runs 0.1 seconds after Start; if currentMissionIndex is still -1 by then, this
        // item stays inactive.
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
            flipsDone = PlayerPrefs.GetInt(name, flipsDone);
        }

        UpdateMissionString();
    }

    void OnFlipPerformed()
    {
        if (MissionsScript.instance.currentMissionsStatus[currentMissionIndex] == 1)
        {
            return;
        }

        // Single-flip missions count every flip; double-flip missions count any flip whose
        // currentFlipType is not One.
        if (flipType == FlipType.One)
        {
            flipsDone++;
        }

        else if (flipType == FlipType.Two)
        {
            if (currentFlipType != FlipType.One)
            {
                flipsDone++;
            }
        }

        else if (currentFlipType == FlipType.Three)
        {
            flipsDone++;
        }

        flipsDone = Mathf.Min(noOfFlipsToBeDone, flipsDone);

        if (!inOneRun)
        {
            PlayerPrefs.SetInt(name, flipsDone);
        }

        UpdateMissionString();
        CheckForMissionComplete();
    }

    void CheckForMissionComplete()
    {
        if ((noOfFlipsToBeDone - flipsDone) <= 0)
        {
            print(name);
            MissionsScript.instance.currentMissionsStatus[currentMissionIndex] = 1;
            // The text is rebuilt after marking completion, so the remaining-count suffix no
            // longer appears.
            UpdateMissionString();
            MissionsScript.instance.MissionCompleted(currentMissionIndex);
        }
    }

    void UpdateMissionString()
    {
        string s = " SINGLE";

        if (flipType == FlipType.One)
        {
            s = " SINGLE";
        }

        if (flipType == FlipType.Two)
        {
            s = " DOUBLE";
        }

        if (flipType == FlipType.Three)
        {
            s = " TRIPLE";
        }


        missionString = "PERFORM " + noOfFlipsToBeDone.ToString() + s + " FLIPS";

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
            missionString = missionString + " " + (noOfFlipsToBeDone - flipsDone).ToString() + " LEFT";
        }
    }

}
