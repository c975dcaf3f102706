// Stand-in for the Unity engine (not Unity itself): the player loop. It calls the MonoBehaviour messages Unity
// would, found by name, runs coroutines, advances simulated time by 1/60 s a frame, feeds the host's input and
// hands level loads to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameTime = 1.0f / 60.0f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static readonly List<KeyValuePair<string, AsyncOperation>> levelRequests = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly List<bool> levelAdditive = new List<bool>();
		static int building;

		public static int frameCount { get; private set; }

		// every Debug.Log / print line, level load and sound goes here
		public static Action<string> Output = Console.WriteLine;

		// the host's builder of the named scene's objects; null when the level is not in this build
		public static Func<string, Action> SceneBuilder = name => null;

		// exceptions thrown by scripts: logged as Unity does, kept for the host and tests
		public static readonly List<Exception> Errors = new List<Exception>();

		public static bool QuitRequested { get; private set; }

		public static List<DrawRecord> LastFrameDraws { get; private set; } = new List<DrawRecord>();

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			objects.Clear();
			behaviours.Clear();
			toAwake.Clear();
			coroutines.Clear();
			levelRequests.Clear();
			levelAdditive.Clear();
			Errors.Clear();
			GUI.draws.Clear();
			GUI.focusedControl = -1;
			GUI.windows.Clear();
			GUI.nextWindows.Clear();
			LastFrameDraws = new List<DrawRecord>();
			Input.mousePosition = new Vector3();
			Input.button = Input.buttonDown = Input.buttonUp = false;
			Input.keyDown = KeyCode.None;
			Time.time = 0;
			frameCount = 0;
			QuitRequested = false;
			Application.loadedLevelName = string.Empty;
		}

		// Loads a level as at start-up: the scene's objects get their fields before any Awake. A level the host
		// does not know is not in this build: the scene is left all the same, as for another app.
		public static bool LoadScene(string name, bool additive = false)
		{
			Action build = SceneBuilder(name);
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray())
					Object.Destroy(go);
				Application.loadedLevelName = name;
			}
			if (build == null)
			{
				Output("Level '" + name + "' is not in this build");
				return false;
			}
			building++;
			try
			{
				build();
			}
			finally
			{
				building--;
			}
			Output("[level] " + name + " loaded" + (additive ? " (additive)" : string.Empty));
			AwakePending();
			return true;
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			toAwake.Add(behaviour);
			if (building == 0)
				AwakePending();
		}

		static void AwakePending()
		{
			while (toAwake.Count > 0)
			{
				MonoBehaviour b = toAwake[0];
				toAwake.RemoveAt(0);
				if (b.destroyed)
					continue;
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		public static void Frame()
		{
			frameCount++;
			GUI.draws.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || !b.awoken || b.started)
					continue;
				b.started = true;
				IEnumerator routine = Send(b, "Start") as IEnumerator;
				if (routine != null)
					StartCoroutine(b, routine);
			}
			foreach (MonoBehaviour b in Live())
				Send(b, "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed)
					co.done = true;
				else if (Ready(co))
					Step(co);
			}
			coroutines.RemoveAll(co => co.done);
			GUI.clicked = Input.buttonUp;
			GUI.clickUsed = false;
			GUI.controlCount = 0;
			// each script's GUI lies at the GUI.depth it set: a higher depth is drawn first, under the lower ones;
			// what was drawn before the GUI pass lies under all of it
			List<int> depths = Enumerable.Repeat(int.MaxValue, GUI.draws.Count).ToList();
			foreach (MonoBehaviour b in Live())
			{
				GUI.BeginPass();
				GUILayout.Reset();
				Send(b, "OnGUI");
				while (depths.Count < GUI.draws.Count)
					depths.Add(GUI.depth);
			}
			GUI.typed = string.Empty;
			GUI.EndFrame();
			LastFrameDraws = GUI.draws.Select((draw, i) => new { draw, depth = depths[i] }).OrderByDescending(d => d.depth).Select(d => d.draw).ToList();
			LoadRequestedLevels();
			Input.buttonDown = Input.buttonUp = false;
			Input.keyDown = KeyCode.None;
			Time.time += FrameTime;
		}

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Frame();
		}

		// a click at screen pixel x,y (origin top left): pressed one frame, released the next
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.button = Input.buttonDown = true;
			Frame();
			Input.button = false;
			Input.buttonUp = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Frame();
		}

		public static void Type(string text)
		{
			GUI.typed += text;
			Frame();
		}

		public static void Pause(bool pause)
		{
			foreach (MonoBehaviour b in Live())
				Send(b, "OnApplicationPause", pause);
		}

		public static void Quit()
		{
			if (QuitRequested)
				return;
			foreach (MonoBehaviour b in Live())
				Send(b, "OnApplicationQuit");
			// as Unity does on quitting: the scene's objects are destroyed (OnDestroy)
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			QuitRequested = true;
		}

		static List<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.FindAll(b => b.started);
		}

		internal static AsyncOperation RequestLevel(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation { doneAtFrame = int.MaxValue };
			levelRequests.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			levelAdditive.Add(additive);
			return op;
		}

		static void LoadRequestedLevels()
		{
			while (levelRequests.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> request = levelRequests[0];
				bool additive = levelAdditive[0];
				levelRequests.RemoveAt(0);
				levelAdditive.RemoveAt(0);
				LoadScene(request.Key, additive);
				request.Value.doneAtFrame = frameCount + 1;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(Coroutine co)
		{
			if (co.resumeAt > Time.time + FrameTime / 2)
				return false;
			AsyncOperation op = co.waitingFor as AsyncOperation;
			if (op != null)
				return op.isDone;
			Coroutine other = co.waitingFor as Coroutine;
			return other == null || other.done;
		}

		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					co.done = true;
					return;
				}
				if (!moved)
				{
					co.stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator)
				{
					co.stack.Push((IEnumerator)yielded);
					continue;
				}
				co.waitingFor = yielded;
				WaitForSeconds wait = yielded as WaitForSeconds;
				co.resumeAt = wait != null ? Time.time + wait.seconds : 0;
				return;
			}
			co.done = true;
		}

		// calls a message by name as Unity does (also the host's way in for the phone plug-in's UnitySendMessage)
		public static object Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = Find(b.GetType(), message, args.Length);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Output("Exception: " + e);
		}

		static MethodInfo Find(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (messages.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount)
					{
						found = m;
						break;
					}
				}
			}
			messages[key] = found;
			return found;
		}
	}
}
