// Stands in for PlayerPrefsX: int arrays stored through PlayerPrefs, as comma-separated text.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string text = PlayerPrefs.GetString(key, null);
		if (text == null) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		return text.Length == 0 ? new int[0] : text.Split(',').Select(int.Parse).ToArray();
	}
}
