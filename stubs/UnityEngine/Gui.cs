// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI that answers the host's clicks and
// records what each frame draws (nothing is rasterised).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
		public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
	}

	public sealed class GUILayoutOption
	{
		internal float height;
	}

	// One recorded draw: the rect is in screen pixels, the source in texture fractions, both with the origin top left
	public struct DrawRecord
	{
		public string kind;
		public string text;
		public string style;
		public string texture;
		public Rect rect;
		public Rect source;
		public Color color;
		public float rotation;

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(kind);
			if (!string.IsNullOrEmpty(text)) sb.Append(" \"").Append(text).Append('"');
			if (!string.IsNullOrEmpty(style)) sb.Append(" style=").Append(style);
			if (!string.IsNullOrEmpty(texture)) sb.Append(" tex=").Append(texture);
			sb.Append(" at ").Append(rect);
			if (kind == "texture") sb.Append(" src=").Append(source).Append(" color=").Append(color);
			if (rotation != 0) sb.Append(" rot=").Append(rotation.ToString("0.#"));
			return sb.ToString();
		}
	}

	public static class Graphics
	{
		// screenRect in GUI coordinates (through GUI.matrix), sourceRect in texture fractions with the origin bottom left,
		// as Unity's; recorded with the origin top left, as the draw rect is
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
		{
			// The four border arguments are ignored in this stub, whereas Unity uses them to keep
			// that many pixels at each edge of the texture from stretching; nothing is drawn, the
			// call is only recorded.
			GUI.Record("texture", null, null, texture, screenRect, new Rect(sourceRect.x, 1 - sourceRect.y - sourceRect.height, sourceRect.width, sourceRect.height), color);
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static readonly List<DrawRecord> draws = new List<DrawRecord>();
		internal static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		internal static Rect? clip;
		internal static bool clicked, clickUsed;
		internal static string typed = string.Empty;
		internal static int controlCount, focusedControl = -1;
		// windows lie on top and take the clicks that fall in them: their screen rects from the last frame and this one
		internal static List<Rect> windows = new List<Rect>(), nextWindows = new List<Rect>();
		static int inWindow;

		public static GUISkin skin { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }

		internal static void EndFrame()
		{
			List<Rect> last = windows;
			windows = nextWindows;
			nextWindows = last;
			nextWindows.Clear();
		}

		internal static void BeginPass()
		{
			matrix = Matrix4x4.identity;
			skin = null;
			enabled = true;
			depth = 0;
			offsets.Clear();
			clip = null;
		}

		static Vector2 Offset()
		{
			Vector2 o = new Vector2(0, 0);
			foreach (Vector2 v in offsets) { o.x += v.x; o.y += v.y; }
			return o;
		}

		internal static Rect ToScreen(Rect r)
		{
			Vector2 o = Offset();
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x + o.x, r.y + o.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + o.x + r.width, r.y + o.y + r.height, 0));
			float sx = (float)Math.Sqrt(matrix[0, 0] * matrix[0, 0] + matrix[1, 0] * matrix[1, 0]);
			float sy = (float)Math.Sqrt(matrix[0, 1] * matrix[0, 1] + matrix[1, 1] * matrix[1, 1]);
			return matrix[1, 0] == 0 ? new Rect(a.x, a.y, b.x - a.x, b.y - a.y) : new Rect(a.x, a.y, r.width * sx, r.height * sy);
		}

		internal static void Record(string kind, string text, GUIStyle style, Texture texture, Rect position, Rect source, Color color)
		{
			Rect screen = ToScreen(position);
			if (clip.HasValue && (screen.y + screen.height <= clip.Value.y || screen.y >= clip.Value.y + clip.Value.height))
				return;
			draws.Add(new DrawRecord {
				kind = kind, text = text, style = style != null ? style.name : null,
				texture = texture != null ? texture.name : null, rect = screen, source = source, color = color,
				rotation = (float)(Math.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / Math.PI) });
		}

		// true when this frame's click was released inside the rect (and nothing else took it)
		internal static bool Hit(Rect position)
		{
			if (!clicked || clickUsed || !enabled)
				return false;
			Vector3 mouse = Input.mousePosition;
			Vector2 p = new Vector2(mouse.x, Screen.height - mouse.y);
			if (clip.HasValue && !clip.Value.Contains(p))
				return false;
			if (inWindow == 0 && windows.Exists(w => w.Contains(p)))
				return false;
			Rect screen = ToScreen(position);
			if (!screen.Contains(p))
				return false;
			clickUsed = true;
			return true;
		}

		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, style, null, position, new Rect(), Color.white); }

		public static void Box(Rect position, string text) { Box(position, text, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("box", text, style, null, position, new Rect(), Color.white); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record(enabled ? "button" : "button[off]", text, style, null, position, new Rect(), Color.white);	// disabled: drawn greyed
			return Hit(position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", null, null, image, position, new Rect(0, 0, 1, 1), Color.white);
		}

		// a click focuses the field; the host's typed text goes into the focused field, Backspace erases its last character
		public static string TextField(Rect position, string text, int maxLength)
		{
			int id = controlCount++;
			if (Hit(position))
				focusedControl = id;
			if (focusedControl == id && Input.keyDown == KeyCode.Backspace && text.Length > 0)
				text = text.Substring(0, text.Length - 1);
			if (focusedControl == id && typed.Length > 0)
			{
				foreach (char ch in typed)
				{
					if (text.Length < maxLength)
						text += ch;
				}
				typed = string.Empty;
			}
			Record("textfield", text, null, null, position, new Rect(), Color.white);
			return text;
		}

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, text, null); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (Hit(position))
				value = !value;
			Record(value ? "toggle[x]" : "toggle[ ]", text, style, null, position, new Rect(), Color.white);
			return value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("window", text, null, null, clientRect, new Rect(), Color.white);
			nextWindows.Add(ToScreen(clientRect));
			offsets.Push(new Vector2(clientRect.x, clientRect.y));
			inWindow++;
			try
			{
				func(id);
			}
			finally
			{
				inWindow--;
				offsets.Pop();
			}
			return clientRect;
		}
	}

	// A plain flow layout: vertical groups stack full-width rows, horizontal rows place items left to right
	public static class GUILayout
	{
		const float RowHeight = 22;
		const float CharWidth = 9;

		sealed class Group
		{
			public bool horizontal;
			public float x, y, width, height;
			public Rect? savedClip;
			public readonly List<KeyValuePair<string, float>> items = new List<KeyValuePair<string, float>>();
		}

		static readonly Stack<Group> groups = new Stack<Group>();
		internal static Rect lastRect;

		/// <summary>
		/// Only a height option has any effect in this stub; Unity's layout options also set widths
		/// and min or max sizes.
		/// </summary>
		static float Height(GUILayoutOption[] options)
		{
			foreach (GUILayoutOption o in options)
			{
				if (o.height > 0)
					return o.height;
			}
			return RowHeight;
		}

		static Rect NextRect(float height)
		{
			Group g = groups.Count > 0 ? groups.Peek() : new Group { width = Screen.width };
			lastRect = new Rect(g.x, g.y, g.width, height);
			g.y += height;
			return lastRect;
		}

		static void Push(Rect area, Vector2 offset)
		{
			GUI.offsets.Push(offset);
			groups.Push(new Group { x = 0, y = 0, width = area.width, height = area.height, savedClip = GUI.clip });
		}

		static void Pop()
		{
			Group g = groups.Pop();
			GUI.offsets.Pop();
			GUI.clip = g.savedClip;
		}

		public static void BeginArea(Rect screenRect) { Push(screenRect, new Vector2(screenRect.x, screenRect.y)); }
		public static void EndArea() { Pop(); }

		/// <summary>
		/// Unlike Unity, this stub draws no scrollbars and takes no scrolling input, so it always
		/// returns the position it was given. The view fills the rest of the enclosing group and
		/// clips what falls outside it vertically, and its options are ignored.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Group parent = groups.Count > 0 ? groups.Peek() : new Group { width = Screen.width, height = Screen.height };
			Rect view = new Rect(parent.x, parent.y, parent.width, parent.height - parent.y);
			Rect visible = GUI.ToScreen(view);
			Push(view, new Vector2(parent.x, parent.y - scrollPosition.y));
			GUI.clip = visible;
			return scrollPosition;
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
		{
			// Both flags for always showing scrollbars are ignored in this stub; Unity would show
			// those bars.
			return BeginScrollView(scrollPosition, options);
		}

		public static void EndScrollView() { Pop(); }

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			Rect row = NextRect(Height(options));
			groups.Push(new Group { horizontal = true, x = row.x, y = row.y, width = row.width, height = row.height, savedClip = GUI.clip });
		}

		// lays the row out now that its flexible space is known
		public static void EndHorizontal()
		{
			Group g = groups.Pop();
			float fixedWidth = 0;
			int flexible = 0;
			foreach (KeyValuePair<string, float> item in g.items)
			{
				if (item.Key == null) flexible++; else fixedWidth += item.Value;
			}
			float x = g.x;
			foreach (KeyValuePair<string, float> item in g.items)
			{
				if (item.Key == null)
				{
					x += Math.Max(0, g.width - fixedWidth) / flexible;
					continue;
				}
				lastRect = new Rect(x, g.y, item.Value, g.height);
				GUI.Label(lastRect, item.Key);
				x += item.Value;
			}
		}

		public static void FlexibleSpace()
		{
			if (groups.Count > 0 && groups.Peek().horizontal)
				groups.Peek().items.Add(new KeyValuePair<string, float>(null, 0));
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			// In a horizontal row, a label is given a fixed width of 9 pixels per character, where
			// Unity measures the text with the style's font.
			if (groups.Count > 0 && groups.Peek().horizontal)
				groups.Peek().items.Add(new KeyValuePair<string, float>(text ?? string.Empty, (text ?? string.Empty).Length * CharWidth));
			else
				GUI.Label(NextRect(Height(options)), text);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Button(NextRect(Height(options)), text, style);
		}

		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

		internal static void Reset() { groups.Clear(); }
	}

	public static class GUILayoutUtility
	{
		public static Rect GetLastRect() { return GUILayout.lastRect; }
	}
}
