// Stand-in for the Unity engine (not Unity itself): time, screen, input, logging, prefs, levels, web and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Output(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { PlayerLoop.Output("Warning: " + message); }
	}

	public static class Time
	{
		// simulated: each frame advances it by 1/60 s
		public static float time { get; internal set; }
		public static int frameCount { get { return PlayerLoop.frameCount; } }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Escape = 27,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		B = 98,
		O = 111
	}

	// Set by the host; mouse coordinates have their origin at the bottom left, as in Unity
	public static class Input
	{
		internal static bool button, buttonDown, buttonUp;
		internal static KeyCode keyDown;

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && buttonUp; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
	}

	// Kept in a JSON file: the path is UNITY_PLAYERPREFS or playerprefs.json in the working folder
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		public static string FilePath
		{
			get { return path ?? (path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json"); }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values.ContainsKey(key) && int.TryParse(Values[key], out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return Values.ContainsKey(key) ? Values[key] : string.Empty; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); File.Delete(FilePath); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		// Levels load at the end of the frame; the host builds the scene
		public static void LoadLevel(string name) { PlayerLoop.RequestLevel(name, false); }

		public static AsyncOperation LoadLevelAsync(string levelName) { return PlayerLoop.RequestLevel(levelName, false); }

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return PlayerLoop.RequestLevel(levelName, true); }

		public static void OpenURL(string url) { PlayerLoop.Output("[open url] " + url); }

		public static void Quit() { PlayerLoop.Quit(); }
	}

	// Does a real HTTP GET; the answer is in before the coroutine that yields it resumes
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text { get; private set; }

		public WWW(string url)
		{
			try
			{
				text = client.GetStringAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception)
			{
				text = string.Empty;
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s ?? string.Empty);
		}
	}

	// A silent placeholder with a length, named by its path
	public class AudioClip : Object
	{
		public float length = 1.0f;
	}

	// Tracks the clip, playing state, time and volume against simulated time
	public class AudioSource : Behaviour
	{
		float startedAt;
		float pausedTime = -1;

		public AudioClip clip;
		public bool loop;
		public float volume { get; set; } = 1.0f;

		public float time
		{
			get
			{
				if (pausedTime >= 0)
					return pausedTime;
				if (!playing)
					return 0;
				float t = Time.time - startedAt;
				return loop && clip != null ? t % clip.length : t;
			}
		}

		bool playing;

		public bool isPlaying
		{
			get { return playing && pausedTime < 0 && (loop || clip == null || Time.time - startedAt < clip.length); }
		}

		public void Play()
		{
			if (pausedTime >= 0)
				startedAt = Time.time - pausedTime;
			else
				startedAt = Time.time;
			pausedTime = -1;
			playing = true;
			PlayerLoop.Output("[sound] " + gameObject.name + (clip != null ? " plays " + clip.name : " plays"));
		}

		public void Pause() { pausedTime = time; }

		public void Stop() { playing = false; pausedTime = -1; }

		public void PlayOneShot(AudioClip oneShot)
		{
			PlayerLoop.Output("[sound] " + gameObject.name + " plays " + (oneShot != null ? oneShot.name : "nothing"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			PlayerLoop.Output("[sound] " + (clip != null ? clip.name : "nothing"));
		}
	}
}
