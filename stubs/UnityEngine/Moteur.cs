// Stand-in for the Unity engine: the frame loop, which calls the scripts by name as Unity does, and the
// input of a click or of typing; prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Moteur
	{
		public static readonly List<GameObject> objets = new List<GameObject>();
		internal static readonly List<GameObject> arrivees = new List<GameObject>();
		internal static readonly List<GameObject> detruits = new List<GameObject>();
		internal static int image;
		static string ecranPrecedent;

		// An empty scene at time 0.
		public static void Reinitialiser()
		{
			objets.Clear();
			arrivees.Clear();
			detruits.Clear();
			image = 0;
			ecranPrecedent = null;
			Application.quitte = false;
		}

		public static void Image()
		{
			image++;
			var scripts = objets.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.demarre))
			{
				s.demarre = true;
				Appeler(s, "Start");
			}
			foreach (var s in scripts)
				Appeler(s, "Update");
			GUI.ecran.Clear();
			foreach (var s in scripts)
				Appeler(s, "OnGUI");
			foreach (var o in arrivees.Where(o => o.GetComponent<Collider>() != null))
			{
				var p = Camera.main.WorldToScreenPoint(o.transform.position);
				Console.WriteLine(o.name + " (" + o.prefab + ") comes out at " + Math.Round(p.x) + " " + Math.Round(Screen.height - p.y));
			}
			arrivees.Clear();
			foreach (var o in detruits.Distinct())
				if (objets.Remove(o) && o.GetComponent<Collider>() != null)
					Console.WriteLine(o.name + " goes");
			detruits.Clear();
			var ecran = "screen: " + string.Join(" | ", GUI.ecran);
			if (ecran != ecranPrecedent)
				Console.WriteLine(ecran);
			ecranPrecedent = ecran;
		}

		static void Appeler(MonoBehaviour script, string methode)
		{
			script.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// A click at a screen point, origin top left like the printed rects.
		public static void Clic(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.clic = true;
			Image();
			Input.clic = false;
		}

		// What the player types into the text field on screen.
		public static void Taper(string texte)
		{
			GUI.tape = texte;
			Image();
			GUI.tape = null;
		}

		public static void Attendre(float secondes)
		{
			for (var i = 0; i < secondes * 60 && !Application.quitte; i++)
				Image();
		}
	}
}
