using UnityEngine;
using System.Collections;

// Loads a level and hands it key/value parameters: Load(level, "key", value, "key", value, ...).
// The level reads each parameter once; a later load without parameters finds none.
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
		object value = take(key);
		return value != null && (bool)value;
	}

	public static int getInt(string key)
	{
		object value = take(key);
		return value != null ? (int)value : 0;
	}

	private static object take(string key)
	{
		object value = parameters[key];
		parameters.Remove(key);
		return value;
	}
}
