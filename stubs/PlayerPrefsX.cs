// Stand-in for the PlayerPrefsX helper: keeps an int array in PlayerPrefs as one comma-separated string.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved.Length == 0 ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
	}
}
