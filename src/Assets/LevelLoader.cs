using UnityEngine;
using System.Collections;

// Loads a level and hands it key/value parameters: Load(level, "key", value, "key", value, ...)
public class LevelLoader
{
	private static Hashtable parameters = new Hashtable();

	public static void Load(string levelName, params object[] args)
	{
		parameters = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			parameters[args[i]] = args[i + 1];
		}
		Application.LoadLevel(levelName);
	}

	public static bool getBool(string key)
	{
		return parameters.ContainsKey(key) && (bool)parameters[key];
	}

	public static int getInt(string key)
	{
		return parameters.ContainsKey(key) ? (int)parameters[key] : 0;
	}
}
