// Stand-in for the PlayerPrefsX array helper: string, int and float arrays kept over PlayerPrefs, one key an item.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static string[] GetStringArray(string key, string defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => s);
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => int.Parse(s, CultureInfo.InvariantCulture));
	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) => Get(key, defaultValue, defaultSize, s => float.Parse(s, CultureInfo.InvariantCulture));

	public static bool SetStringArray(string key, string[] stringArray) => Set(key, stringArray.Length, i => stringArray[i]);
	public static bool SetIntArray(string key, int[] intArray) => Set(key, intArray.Length, i => intArray[i].ToString(CultureInfo.InvariantCulture));
	public static bool SetFloatArray(string key, float[] floatArray) => Set(key, floatArray.Length, i => floatArray[i].ToString("R", CultureInfo.InvariantCulture));

	// An array never saved comes back as defaultSize copies of defaultValue.
	static T[] Get<T>(string key, T defaultValue, int defaultSize, Func<string, T> leer)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		return Enumerable.Range(0, int.Parse(PlayerPrefs.GetString(key))).Select(i => leer(PlayerPrefs.GetString(key + "|" + i))).ToArray();
	}

	static bool Set(string key, int size, Func<int, string> texto)
	{
		for (int i = 0; i < size; i++) PlayerPrefs.SetString(key + "|" + i, texto(i));
		PlayerPrefs.SetString(key, size.ToString());
		return true;
	}
}
