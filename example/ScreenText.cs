// The host's reading of a screen dump: glyphs drawn from a game's PhantomFont are read back as text (the host asks
// the fonts of the scene's scripts which glyph each source rect is), so a line of glyphs prints as one text line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class ScreenText
{
	public static List<string> Lines(List<DrawRecord> draws)
	{
		Dictionary<string, char> glyphs = Glyphs();
		List<string> lines = new List<string>();
		for (int i = 0; i < draws.Count; i++)
		{
			char c;
			if (!glyphs.TryGetValue(Key(draws[i].texture, draws[i].source), out c))
			{
				lines.Add(draws[i].ToString());
				continue;
			}
			DrawRecord first = draws[i];
			string text = c.ToString();
			while (i + 1 < draws.Count && draws[i + 1].texture == first.texture && Math.Abs(draws[i + 1].rect.y - first.rect.y) < 0.5f
				&& Math.Abs(draws[i + 1].rect.x - draws[i].rect.x - draws[i].rect.width) < draws[i].rect.width
				&& glyphs.TryGetValue(Key(draws[i + 1].texture, draws[i + 1].source), out c))
			{
				text += c;
				i++;
			}
			lines.Add("text \"" + text + "\" font=" + first.texture + " at " + first.rect + " color=" + first.color);
		}
		return lines;
	}

	static string Key(string texture, Rect source)
	{
		return texture + string.Format(" {0:0.0000} {1:0.0000} {2:0.0000} {3:0.0000}", source.x, source.y, source.width, source.height);
	}

	// every PhantomFont held by a field of a script in the scene
	static Dictionary<string, char> Glyphs()
	{
		Dictionary<string, char> glyphs = new Dictionary<string, char>();
		foreach (UnityEngine.Object script in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					PhantomFont font = field.FieldType == typeof(PhantomFont) ? (PhantomFont)field.GetValue(script) : null;
					if (font == null || font.GetFontTexture() == null)
						continue;
					for (char c = ' '; c < 127; c++)
					{
						PhantomRect uv = font.GetCharUVRect(c);
						string key = Key(font.GetFontTexture().name, new Rect(uv.x, uv.y, uv.w, uv.h));
						if (!glyphs.ContainsKey(key))
							glyphs[key] = c;
					}
				}
			}
		}
		return glyphs;
	}
}
