/*
 * Shows a car list entry: index 0 reads "CAR 1", and the lock is visible while that car's unlocked
 * status is 0.
 */
using UnityEngine;

public class CarItem : MonoBehaviour
{
	public TextMesh carNameText;
	public GameObject lockImage;
	internal int carIndex;

	internal void ApplySettings(int index)
	{
		carIndex = index;
		carNameText.text = "CAR " + (index + 1).ToString();
		lockImage.SetActive(Game.carUnlockedStatus[index] == 0);
	}
}
