/*
 * Publishes itself as instance. Refresh reapplies only the active car item whose index matches
 * currentCarUnlockIndex; RefreshAll reapplies every active car item.
 */
using UnityEngine;

public class CarSelectionScreenScript : MonoBehaviour
{
	public static CarSelectionScreenScript instance;
	// The car that the unlock-a-car purchase unlocks.
	internal int currentCarUnlockIndex = 1;

	void Awake()
	{
		instance = this;
	}

	internal void Refresh()
	{
		foreach (CarItem item in FindObjectsOfType(typeof(CarItem)))
		{
			if (item.carIndex == currentCarUnlockIndex)
				item.ApplySettings(item.carIndex);
		}
	}

	internal void RefreshAll()
	{
		foreach (CarItem item in FindObjectsOfType(typeof(CarItem)))
			item.ApplySettings(item.carIndex);
	}
}
