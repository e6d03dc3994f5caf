// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): strings kept in a plain JSON file that persists between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// The file's path is a setting: NITROWARRIOR2_PLAYERPREFS, else a file in the user's home.
		static string ruta => Environment.GetEnvironmentVariable("NITROWARRIOR2_PLAYERPREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nitrowarrior2-playerprefs.json");

		internal static Dictionary<string, string> datos;

		static Dictionary<string, string> Datos => datos ??= File.Exists(ruta)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(ruta))
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Datos.ContainsKey(key);

		public static string GetString(string key) => Datos.TryGetValue(key, out string v) ? v : "";

		public static void SetString(string key, string value)
		{
			Datos[key] = value;
			File.WriteAllText(ruta, JsonSerializer.Serialize(Datos));
		}
	}
}
