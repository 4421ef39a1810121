// The host's part, in place of Unity's scene: puts the game's objects together with blank placeholder
// art and sound, then runs frames on the player's typed commands and prints what they would see and hear.
using System;
using System.Globalization;
using UnityEngine;

public static class Exemple
{
	public static void CreerScene()
	{
		Moteur.Reinitialiser();

		// Looks down on the grid of holes, x 0 to 120 and z 0 to 80.
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(60, 100, 40);
		camera.AddComponent<Camera>();

		Remplir(new GameObject("affichage").AddComponent<gestionAffichage>());

		var minions = new GameObject("minions").AddComponent<gestionMinion>();
		minions.mm1 = Prefab<mouvementMinion>("prefabMinionmechant1");
		minions.mm2 = Prefab<mouvementMinion>("prefabMinionmechant2");
		minions.m1 = Prefab<mouvementMinionGentil>("prefabMiniongentil1");
		minions.m2 = Prefab<mouvementMinionGentil>("prefabMiniongentil2");

		var son = new GameObject("son");
		son.AddComponent<AudioSource>();
		Remplir(son.AddComponent<gestionSon>());

		var blocs = new GameObject("blocs");
		blocs.AddComponent<Renderer>();
		Remplir(blocs.AddComponent<ChangementTextureBloc>());

		var environnement = new GameObject("environnement");
		environnement.AddComponent<Renderer>();
		Remplir(environnement.AddComponent<changementTextureEnvironnement>());
	}

	// A prefab is not in the scene: Find doesn't see it and it doesn't run.
	static GameObject Prefab<T>(string nom) where T : MonoBehaviour, new()
	{
		var prefab = new GameObject(nom);
		Moteur.objets.Remove(prefab);
		prefab.AddComponent<Collider>();
		prefab.AddComponent<AudioSource>();
		Remplir(prefab.AddComponent<T>());
		return prefab;
	}

	// Each texture, clip, skin and style of the script gets a blank placeholder named after its field.
	static void Remplir(MonoBehaviour script)
	{
		foreach (var champ in script.GetType().GetFields())
			if (champ.DeclaringType == script.GetType() && champ.FieldType.Namespace == "UnityEngine" && !champ.FieldType.IsValueType)
			{
				var vide = Activator.CreateInstance(champ.FieldType);
				champ.FieldType.GetField("name").SetValue(vide, champ.Name);
				champ.SetValue(script, vide);
			}
	}

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		CreerScene();
		Moteur.Image();
		while (!Application.quitte)
		{
			Console.Write("> ");
			var ligne = Console.ReadLine();
			if (ligne == null)
				break;
			var mots = ligne.Split(' ');
			float a, b;
			if (mots[0] == "click" && mots.Length == 3 && float.TryParse(mots[1], out a) && float.TryParse(mots[2], out b))
				Moteur.Clic(a, b);
			else if (mots[0] == "type" && mots.Length > 1)
				Moteur.Taper(ligne.Substring(5));
			else if (mots[0] == "wait" && mots.Length == 2 && float.TryParse(mots[1], out a))
				Moteur.Attendre(a);
			else
				Console.WriteLine("commands: click X Y, type TEXT, wait S");
		}
	}
}
