using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene through the scripts with clicks, typing and waiting, as a player would.
public abstract class Partie
{
	// The two buttons at the bottom of the screen: play, continue or restart on the left; quit or
	// menu on the right.
	protected const float Gauche = 200, Droite = 800, Bas = 700;
	readonly StringWriter sortie = new StringWriter();

	// A fresh start of the program, with a best score file of its own.
	protected void Demarrer(string fichier = null)
	{
		foreach (var type in typeof(gestionAffichage).Assembly.GetTypes())
			foreach (var champ in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				champ.SetValue(null, champ.FieldType.IsValueType ? Activator.CreateInstance(champ.FieldType) : null);
		gestionAffichage.etape = "menu";
		PlayerPrefs.path = fichier ?? Path.GetTempFileName();
		Console.SetOut(sortie);
		Exemple.CreerScene();
		Moteur.Image();
	}

	protected static string Meilleur(string nom, int score)
	{
		var fichier = Path.GetTempFileName();
		PlayerPrefs.path = fichier;
		PlayerPrefs.SetString("HighScoreName", nom);
		PlayerPrefs.SetInt("HighScore", score);
		PlayerPrefs.Save();
		return fichier;
	}

	protected string Ecran { get { return Lignes.Last(l => l.StartsWith("screen: ")); } }
	protected string[] Lignes { get { return sortie.ToString().Split('\n'); } }
	protected int Compte(string ligne) { return Lignes.Count(l => l == ligne); }

	protected void AllerAuNiveau1(string fichier = null)
	{
		Demarrer(fichier);
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(10.2f);
	}

	// Gives the percentage earned in level 1.
	protected int AllerAuNiveau2(string fichier = null)
	{
		AllerAuNiveau1(fichier);
		var pourcentage = JouerNiveau().pourcentage;
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(5.1f);
		return pourcentage;
	}

	protected static IEnumerable<GameObject> Minions
	{
		get { return Moteur.objets.Where(o => o.GetComponent<mouvementMinion>() != null || o.GetComponent<mouvementMinionGentil>() != null); }
	}

	// Frames until a minion of that kind is out that nobody has hit.
	protected static T Prochain<T>() where T : MonoBehaviour
	{
		GameObject o;
		while ((o = Minions.FirstOrDefault(m => m.GetComponent<T>() != null && m.GetComponent<Collider>().enabled)) == null)
			Moteur.Image();
		return o.GetComponent<T>();
	}

	protected static void Cliquer(Component minion)
	{
		var p = Camera.main.WorldToScreenPoint(minion.transform.position);
		Moteur.Clic(p.x, Screen.height - p.y);
	}

	// Plays the level to its end: spares the good minions and hits the bad ones as they come, but
	// every manque-th one and those of the last half second. Gives the percentage this earns and the
	// number of minions that came.
	protected static (int pourcentage, int minions) JouerNiveau(int manque = int.MaxValue)
	{
		var niveau = gestionAffichage.etape;
		var vus = new HashSet<GameObject>();
		int mechants = 0, touches = 0;
		while (gestionAffichage.etape == niveau)
		{
			Assert.True(Minions.Count() <= 1);
			var nouveau = Minions.FirstOrDefault(vus.Add);
			var mechant = nouveau != null && nouveau.GetComponent<mouvementMinion>() != null;
			if (mechant && ++mechants % manque != 0 && gestionAffichage.timeLeft > 0.5f)
			{
				touches++;
				Cliquer(nouveau.transform);
			}
			else
				Moteur.Image();
		}
		return (touches * 100 / mechants, vus.Count);
	}
}
