/*
 * Shared mission fields: the display text and the status-array slot, where -1 means unassigned.
 */
using UnityEngine;

public class MissionItem : MonoBehaviour
{
    internal string missionString = "Un Defined";
    public int currentMissionIndex = -1;

}
