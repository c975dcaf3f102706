// Stand-in for the Unity engine (not Unity itself): objects, components and the few assets the game's code uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		internal bool destroyed;

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null || obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Component c in go.components.ToArray())
					Destroy(c);
				PlayerLoop.objects.Remove(go);
			}
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken)
					PlayerLoop.Send(behaviour, "OnDestroy");
			}
			obj.destroyed = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.objects)
				found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			return found.ToArray();
		}

		/// <summary>
		/// Only this conversion treats a destroyed object as gone. Unity also overloads ==, but
		/// here obj == null stays false after Destroy.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			ownTransform = AddComponent<Transform>();
		}

		public Transform transform { get { return ownTransform; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
				PlayerLoop.Added(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (go.name == name)
					return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		// Unity 4 shortcut for GetComponent<Camera>()
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; } = Quaternion.identity;
	}

	public class Behaviour : Component
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first camera of any object, unlike Unity, which looks for the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in PlayerLoop.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null)
						return c;
				}
				return null;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int doneAtFrame;

		public bool isDone { get { return PlayerLoop.frameCount >= doneAtFrame; } }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	// A blank placeholder: nothing is rasterised, a texture is a name and a size
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Color[] colors { get; set; }
		public int[] triangles { get; set; }
		public Vector2[] uv { get; set; }

		/// <summary>
		/// Does nothing, unlike Unity, which computes the normals from the triangles.
		/// </summary>
		public void RecalculateNormals()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }

		/// <summary>
		/// Returns the same mesh, whereas Unity's mesh getter gives a per-filter copy of the shared
		/// mesh.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } }
	}

	public static class Resources
	{
		// Assets are placeholders: a silent clip or a blank texture named by its path
		public static T Load<T>(string path) where T : Object
		{
			// Every path gives an asset, so the result is never null, unlike Unity, which returns
			// null for a missing asset.
			if (typeof(T) == typeof(Texture2D))
				return (T)(Object)new Texture2D(64, 64) { name = path };
			return (T)(Object)new AudioClip { name = path };
		}
	}
}
