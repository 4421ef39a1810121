/*
 * xUnit tests that play the example scene through Partie's helpers and judge the program by what
 * it prints: the last screen line, the sounds and textures, and the static fields of
 * gestionAffichage and gestionMinion. Most tests begin with Demarrer or AllerAuNiveau1, which
 * reset every static field of the game's assembly and give the best score a file of its own, so
 * one test leaves no state to the next. Together they follow the menu, the explanation, both
 * levels with their transitions, the result screens and the replay after a low score; the last two
 * tests build a bare scene with Moteur.Reinitialiser to try one script alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Jeu : Partie
{
	[Fact]
	public void Menu_montreLeMeilleurScore_jouerMeneALExplication_quitterFinitLeProgramme()
	{
		Demarrer(Meilleur("Bob", 85));
		// Gauche and Bas fall inside the left button: 86 <= 200 < 342 and 668 <= 700 < 796.
		Assert.Equal("screen: fondMenu | label Bob | label 85% | button skinJouer (86, 668, 256 x 128) | button skinQuitter (682, 668, 256 x 128)", Ecran);
		Moteur.Clic(Gauche, Bas);
		// The click frame still printed the menu, so one more frame is needed before the new
		// screen is printed.
		Moteur.Image();
		Assert.Equal("screen: explication", Ecran);

		Demarrer();
		// The first click is on the right button and ends Main's loop, so the second, which would
		// start play, is never read and the stage stays at menu.
		Console.SetIn(new StringReader("click 800 700\nclick 200 700\n"));
		Exemple.Main();
		Assert.Equal("menu", gestionAffichage.etape);
		Assert.True(Application.quitte);
	}

	[Fact]
	public void Explication_puisTransition1_cinqSecondesChacune_puisNiveau1()
	{
		Demarrer();
		Moteur.Clic(Gauche, Bas);
		// The waits on either side of each five-second switch are a tenth of a second before and
		// after it.
		Moteur.Attendre(4.9f);
		Assert.Equal("screen: explication", Ecran);
		Moteur.Attendre(0.2f);
		Assert.Equal("screen: fondTransition1", Ecran);
		Moteur.Attendre(4.9f);
		Assert.Equal("screen: fondTransition1", Ecran);
		Moteur.Attendre(0.2f);
		Assert.StartsWith("screen: fondNiveau1 | label 0% | label ", Ecran);
	}

	[Fact]
	public void Niveau1_minionsUnAUn_qui_montent_attendent_et_redescendent_les_clics_comptent()
	{
		AllerAuNiveau1();
		// The top middle of the screen has no minion under it, so the score stays 0 and no hit
		// sound plays.
		Moteur.Clic(512, 20);
		Assert.Equal(0, gestionAffichage.score);
		Assert.DoesNotContain(Lignes, l => l.StartsWith("sound tape"));

		var gentil = Prochain<mouvementMinionGentil>();
		var p = gentil.transform.position;
		// Minions come out on the 40-unit grid of holes, x from 0 to 120 and z from 0 to 80.
		Assert.True(Math.Round(p.x) % 40 == 0 && p.x <= 120.01 && Math.Round(p.z) % 40 == 0 && p.z <= 80.01);
		var hauteurs = new List<float>();
		while (Moteur.objets.Contains(gentil.gameObject))
		{
			Moteur.Image();
			hauteurs.Add(gentil.transform.position.y);
		}
		// Rises to at least 33, holds that height for more than ten frames, then sinks to -12 or
		// below before it is destroyed.
		Assert.True(hauteurs.Max() >= 33 && hauteurs.Count(y => y == hauteurs.Max()) > 10 && hauteurs.Last() <= -12);
		Assert.Contains(gentil.gameObject.name + " goes", Lignes);

		Cliquer(Prochain<mouvementMinion>());
		Assert.Equal(1, gestionAffichage.score);
		Assert.Contains("sound tapeViolet", Lignes);
		Cliquer(Prochain<mouvementMinionGentil>());
		// A hit on a good minion takes back the point of the bad one, which is why the screen
		// pattern below allows a negative percentage.
		Assert.Equal(0, gestionAffichage.score);
		Assert.Contains("sound tapeJaune", Lignes);
		// A click on the scenery is no hit for the minion that is out.
		var decor = new GameObject("decor");
		// With the stub's collider radius of 15, a click at (20, 20) hits the scenery and not a
		// minion standing on another hole.
		decor.transform.position = new Vector3(20, 0, 20);
		decor.AddComponent<Collider>();
		Prochain<mouvementMinion>();
		Cliquer(decor.transform);
		Prochain<mouvementMinionGentil>();
		Cliquer(decor.transform);
		Assert.Equal(0, gestionAffichage.score);
		Moteur.Image();
		Assert.Matches(@"^screen: fondNiveau1 \| label -?\d+% \| label \d+s$", Ecran);

		JouerNiveau();
		Assert.StartsWith("screen: fondFinNiveau1", Ecran);
	}

	[Fact]
	public void FinNiveau1_sonPourcentage_continuerParLaTransition2VersLeNiveau2_ouRetourAuMenu()
	{
		AllerAuNiveau1();
		// Misses every fourth bad minion, so the printed percentage is below 100.
		var niveau1 = JouerNiveau(4);
		Assert.Equal("screen: fondFinNiveau1 | label " + niveau1.pourcentage + "% | button skinContinuer (86, 668, 256 x 128) | button skinMenu (682, 668, 256 x 128)", Ecran);
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(4.9f);
		Assert.Equal("screen: fondTransition2", Ecran);
		Moteur.Attendre(0.2f);
		Assert.StartsWith("screen: fondNiveau2", Ecran);

		AllerAuNiveau1();
		JouerNiveau();
		// Droite and Bas fall inside the right button, here the one back to the menu.
		Moteur.Clic(Droite, Bas);
		Moteur.Image();
		Assert.StartsWith("screen: fondMenu", Ecran);
	}

	[Fact]
	public void Niveau2_plusRapide_attendLaMiseAJourDuScore_puisLeResultat()
	{
		AllerAuNiveau1();
		var niveau1 = Allures();
		JouerNiveau();
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(5.1f);
		Assert.Equal(1, Compte("sound sonNiveau2"));

		// Once no minion is out and actuScore is set, the next frame brings none and the frame
		// after it brings one.
		while (Minions.Any())
			Moteur.Image();
		gestionAffichage.actuScore = true;
		Moteur.Image();
		Assert.Empty(Minions);
		Moteur.Image();
		Assert.Single(Minions);

		var niveau2 = Allures();
		Assert.True(niveau2.mechant > niveau1.mechant && niveau2.gentil > niveau1.gentil);
		JouerNiveau();
		Moteur.Image();
		Assert.StartsWith("screen: fondMeilleurScore", Ecran);
	}

	// The speed of the next bad and good minions over log(1 + time since the level began), which
	// stays the same all through a level.
	static (float mechant, float gentil) Allures()
	{
		var mechant = Prochain<mouvementMinion>();
		Moteur.Image();
		var allure = mechant.transSpeed / Mathf.Log(Time.time - gestionMinion.timerVitesse + 1);
		var gentil = Prochain<mouvementMinionGentil>();
		Moteur.Image();
		return (allure, gentil.transSpeed / Mathf.Log(Time.time - gestionMinion.timerVitesse + 1));
	}

	[Fact]
	public void Resultat_laMoyenneDesDeuxNiveaux_leMeilleurScoreEstGardeAvecSonNom()
	{
		var fichier = Meilleur("Bob", 50);
		// Integer average: 100 and 99 give 99, above the stored 50, so the best score screen
		// shows.
		var moyenne = (AllerAuNiveau2(fichier) + JouerNiveau().pourcentage) / 2;
		Moteur.Image();
		Assert.Equal("screen: fondMeilleurScore | label " + moyenne + "% | text field \"Votre Nom\" (791, 34, 256 x 192) | button skinMenu (694, 152, 256 x 128)", Ecran);
		Assert.Equal(1, Compte("sound sonMeilleurscore"));
		Moteur.Taper("Ana");
		// 800 and 200 fall inside the menu button at (694, 152), 256 by 128.
		Moteur.Clic(800, 200);
		Moteur.Image();
		Assert.StartsWith("screen: fondMenu | label Ana | label " + moyenne + "% ", Ecran);

		// A new start with the same file shows the name and score saved before it.
		Demarrer(fichier);
		Assert.StartsWith("screen: fondMenu | label Ana | label " + moyenne + "% ", Ecran);
	}

	[Fact]
	public void Resultat_sousLeMeilleurScore_lEcranDesScoresPuisLeMenu()
	{
		// Missing every fourth bad minion keeps level 2 at 75% or below, so the average stays
		// under the stored 100.
		var moyenne = (AllerAuNiveau2(Meilleur("Bob", 100)) + JouerNiveau(4).pourcentage) / 2;
		Moteur.Image();
		Assert.Equal("screen: fondEcranDesScores | label " + moyenne + "% | button skinMenu (682, 256, 256 x 128)", Ecran);
		Assert.Equal(1, Compte("sound sonEcranScore"));
		Moteur.Clic(800, 300);
		Moteur.Image();
		Assert.StartsWith("screen: fondMenu | label Bob | label 100% ", Ecran);
	}

	[Fact]
	public void ScoreInsuffisant_recommencerRejoueLeDernierNiveau_menuYRetourne()
	{
		AllerAuNiveau1();
		// A level waited out with no hit ends on the low score screen.
		Moteur.Attendre(91);
		Assert.Equal("screen: fondScoreInsuffisant | button skinRecommencer (86, 668, 256 x 128) | button skinMenu (682, 668, 256 x 128)", Ecran);
		Assert.Equal(1, Compte("sound sonPerdu"));
		Moteur.Clic(Gauche, Bas);
		Moteur.Image();
		Assert.StartsWith("screen: fondNiveau1", Ecran);
		JouerNiveau();
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(5.1f);
		Moteur.Attendre(91);
		Assert.StartsWith("screen: fondScoreInsuffisant", Ecran);
		// Restarting after the low score in level 2 replays level 2, not level 1.
		Moteur.Clic(Gauche, Bas);
		Moteur.Image();
		Assert.StartsWith("screen: fondNiveau2", Ecran);
		Moteur.Attendre(91);
		Moteur.Clic(Droite, Bas);
		Moteur.Image();
		Assert.StartsWith("screen: fondMenu", Ecran);
	}

	[Fact]
	public void Musique_chaqueEcranJoueSonMorceauUneFoisEnArrivant()
	{
		Demarrer();
		Moteur.Attendre(1);
		Assert.Equal(1, Compte("sound sonMenu"));
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(10.2f);
		Moteur.Attendre(1);
		Assert.Equal(1, Compte("sound sonNiveau1"));
		JouerNiveau();
		Moteur.Clic(Droite, Bas);
		Moteur.Attendre(1);
		// Coming back to the menu plays its music a second time.
		Assert.Equal(2, Compte("sound sonMenu"));
	}

	[Fact]
	public void Textures_duLaboAuNiveau1_deDiabloAuNiveau2()
	{
		AllerAuNiveau1();
		Assert.Equal(new[] { "blocs texture blocLabo", "environnement texture environnementLabo" }, Lignes.Where(l => l.Contains(" texture ")));
		JouerNiveau();
		Moteur.Clic(Gauche, Bas);
		Moteur.Attendre(5.1f);
		// Skip(2) passes over the two level 1 texture lines.
		Assert.Equal(new[] { "blocs texture blocDiablo", "environnement texture environnementDiablo" }, Lignes.Where(l => l.Contains(" texture ")).Skip(2));
	}

	[Fact]
	public void Random_tireUnDeuxOuTrois()
	{
		Moteur.Reinitialiser();
		var scripts = Enumerable.Range(0, 60).Select(i => new GameObject("r" + i).AddComponent<random>()).ToList();
		Moteur.Image();
		// With 60 draws, each of 1, 2 and 3 is left out only about once in 10^10 runs, from
		// (2/3)^60.
		Assert.Equal(new[] { 1, 2, 3 }, scripts.Select(s => s.rand).Distinct().OrderBy(r => r));
	}

	[Fact]
	public void Raycast_eteintLeColliderSousLeClic()
	{
		Moteur.Reinitialiser();
		var camera = new GameObject("camera");
		camera.transform.position = new Vector3(60, 100, 40);
		camera.AddComponent<Camera>();
		var bloc = new GameObject("bloc");
		var collider = bloc.AddComponent<Collider>();
		bloc.AddComponent<raycast>();
		// The camera sees 6.4 pixels per unit (768 / 120); 900, 100 maps to about (120.6, 84.4),
		// far from the block, and 128, 640 maps to (0, 0), right on it.
		Moteur.Clic(900, 100);
		Assert.True(collider.enabled);
		Moteur.Clic(128, 640);
		Assert.False(collider.enabled);
	}
}
