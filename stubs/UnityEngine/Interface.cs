// Stand-in for the Unity engine: the immediate-mode GUI, printed as plain text; the stored preferences;
// quitting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<string> ecran = new List<string>();
		internal static string tape;

		static Vector3 souris { get { return new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0); } }

		public static void DrawTexture(Rect position, Texture2D image) { ecran.Add(image.name); }

		public static void Label(Rect position, string text, GUIStyle style) { ecran.Add("label " + text); }

		// The buttons have no text: the skin in force tells them apart.
		public static bool Button(Rect position, string text)
		{
			ecran.Add("button " + skin.name + " " + position);
			return Input.clic && position.Contains(souris);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			text = tape ?? text;
			ecran.Add("text field \"" + text + "\" " + position);
			return text;
		}
	}

	// Kept in a file, so that they are still there after a restart.
	public static class PlayerPrefs
	{
		static string chemin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".minions-playerprefs");
		static Dictionary<string, string> valeurs;

		public static string path
		{
			get { return chemin; }
			set { chemin = value; valeurs = null; }
		}

		static Dictionary<string, string> Valeurs
		{
			get
			{
				return valeurs ?? (valeurs = File.Exists(chemin)
					? File.ReadAllLines(chemin).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>());
			}
		}

		public static int GetInt(string key) { return int.TryParse(GetString(key), out var v) ? v : 0; }
		public static string GetString(string key) { return Valeurs.TryGetValue(key, out var v) ? v : ""; }
		public static void SetInt(string key, int value) { Valeurs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Valeurs[key] = value; }
		public static void Save() { File.WriteAllLines(chemin, Valeurs.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Application
	{
		public static bool quitte;

		// The program ends after this frame.
		public static void Quit() { quitte = true; }
	}
}
