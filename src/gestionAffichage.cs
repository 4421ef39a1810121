/*
 * Runs the game's screens as a state machine on the static etape string, which the minion, sound
 * and texture scripts also read and write. OnGUI draws the current state's background, handles its
 * buttons and timed moves, and during a level draws the percentage and the seconds left. Scores
 * move in two steps. A minion click or exit sets actuScore; gestionScore, run from the level's GUI
 * case, copies score into the level total and raises actuAffichageScore; Update then recomputes
 * scoreFinal. The high score and its name persist in PlayerPrefs.
 */
using UnityEngine;

public class gestionAffichage : MonoBehaviour {

	public GUIStyle policeJeu;
	public GUIStyle policeTransition;
	public float timer;
	public bool timerActive;
	/// <summary>
	/// Seconds left in the running level. gestionMinion writes it each frame, and this class only
	/// displays it.
	/// </summary>
	public static float timeLeft;
	public int precNiveau;
	/// <summary>
	/// Level percentage shown during play. gestionMinion ends a level on it and passes only when it
	/// is above 70.
	/// </summary>
	public static float scoreFinal;
	public static bool actuAffichageScore = false;
	public static int scoreNiveau1;
	public static int scoreNiveau2;
	public static int minionMechantSortieNiveau1;
	public static int minionMechantSortieNiveau2;
	/// <summary>
	/// Current screen or stage. Every script branches on these exact strings, so a value matching
	/// no case changes no screen.
	/// </summary>
	public static string etape="menu";
	public static int score;
	public static bool actuScore;
	public Texture2D fondMenu;
	public Texture2D explication;
	public Texture2D fondTransition1;
	public Texture2D fondNiveau1;
	public Texture2D fondFinNiveau1;
	public Texture2D fondTransition2;
	public Texture2D fondNiveau2;
	public Texture2D fondFinNiveau2;
	public Texture2D fondEcranDesScores;
	public Texture2D fondMeilleurScore;
	public Texture2D fondScoreInsuffisant;
	public GUISkin skinJouer;
	public GUISkin skinQuitter;
	public GUISkin skinRecommencer;
	public GUISkin skinMenu;
	public GUISkin skinContinuer;
	public float posXButton1;
	public float posYButton;
	public float posXButton2; 
	private float posXScore;
	private float posYScore;
	private float LXScore;
	private float lYScore;
	private float posXTemps;
	private float posYTemps;
	private float LXTemps;
	private float lYTemps;
	public string nom;
	public int saveScore;
	public bool affichVotreNom;
	
	
	// Use this for initialization
	void Start () {
		// Screen.width is an int, so these divisions truncate. At 1920×1080 the left button sits
		// at 960-320-256=384 and the right one at 960+320=1280, each 256 wide and 100 pixels above
		// the bottom.
		posXButton1=Screen.width /2 -(Screen.width/6) -256;
		posYButton=Screen.height - 100 ;
		posXButton2=Screen.width /2 + Screen.width/6 ;
		posXScore = Screen.width/8;
		posYScore = Screen.height/18;
		LXScore = Screen.width/7;
		lYScore = Screen.height/4;
		posXTemps=Screen.width/9 *8;
		posYTemps=posYScore;
		LXTemps=LXScore;
		lYTemps=lYScore;
		scoreNiveau1=0;
		scoreNiveau2=0;
		score=0;
		affichVotreNom=false;
	}
	
	// Update is called once per frame
	void Update () {
		gestionAffichageScore();
	}
	
	
	void gestionAffichageScore()
	{
		// The arithmetic is integer before the float assignment. For example, 7 points over 10 bad
		// minions gives 700/10=70, which fails because gestionMinion needs more than 70. With no
		// bad minion yet, the previous scoreFinal is kept.
		if (etape=="niveau1" && actuAffichageScore==true)
		{
			if (gestionMinion.minionMechantSortie>0)
			{
				scoreFinal=(scoreNiveau1*100)/gestionMinion.minionMechantSortie;
			}
			actuAffichageScore=false;
		}
		// Once the niveau1 block has cleared the flag, this block is skipped. Otherwise it
		// recomputes only for niveau2 and clears the flag; zero bad minions gives 0.
		if (actuAffichageScore==true)
		{
			if(etape=="niveau2")
			{	
				if (gestionMinion.minionMechantSortie>0)
				{
					scoreFinal=(scoreNiveau2*100)/gestionMinion.minionMechantSortie;
				}
				else 
				{
					scoreFinal=0;
				}
				
			}
			actuAffichageScore=false;
		}
	
	}
	/// <summary>
	/// Runs only from the niveau GUI cases. It copies the running score into the current level's
	/// total, then hands off to gestionAffichageScore on the next Update through
	/// actuAffichageScore.
	/// </summary>
	void gestionScore()
	{
		if (actuScore==true)
		{
			if (etape=="niveau1")
			{
				scoreNiveau1=score;
			}
			if (etape=="niveau2")
			{
				scoreNiveau2=score;
			}
			
		actuAffichageScore=true;
		actuScore=false;
		}
	}
	
	void OnGUI()
	{
		
		OnGUIFond();
		if (etape=="niveau1" || etape=="niveau2")
		{	
			OnGUIScore();
			OnGUITimeLeft();
		}

	
	}
	
	void OnGUIScore()
	{
		GUI.Label(new Rect(posXScore,posYScore, LXScore, lYScore), scoreFinal + "%" , policeJeu);
	}
	
	void OnGUITimeLeft()
	{
		// Adding 1 before truncating shows 89.4 seconds as 90 and 0.3 as 1, so the counter reads 1
		// during the last second.
		GUI.Label(new Rect(posXTemps,posYTemps, LXTemps, lYTemps), (int)(timeLeft+1) + "s", policeJeu);
	}
	
	void OnGUIFond()
	{

		switch (etape)
		{
			case "menu":
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondMenu);
			
			// GetInt returns 0 when no high score has been saved yet, so a first run competes
			// against 0.
			saveScore= PlayerPrefs.GetInt("HighScore");
			GUI.Label(new Rect((Screen.width/18)*15,(Screen.height/2), (Screen.width/4), (Screen.height/4)), PlayerPrefs.GetString("HighScoreName"), policeJeu);
			GUI.Label(new Rect((Screen.width/18)*15,(Screen.height/5)*3, (Screen.width/4), (Screen.height/4)), saveScore + "%", policeJeu);
			
			GUI.skin=skinJouer;			
			if (GUI.Button(new Rect (posXButton1,posYButton,256,128), string.Empty))
			{
				etape="explication";
				score=0;
				
			}
			GUI.skin=skinQuitter;
			if (GUI.Button(new Rect (posXButton2,posYButton,256,128), string.Empty))
			{
				Application.Quit();
			}
			
			// These resets run on every GUI pass while the menu is shown, so a game started from
			// here begins with zero counts.
			score=0;
			scoreNiveau1=0;
			scoreNiveau2=0;
			gestionMinion.minionMechantSortie=0;
			break;
			
			
			
			
			case "explication" :
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), explication);
			if (timerActive==false)
			{
				// 250*20*0.001 is 5 seconds. timerActive makes the deadline be set once on entry,
				// and it is cleared on leaving so the next timed state sets its own.
				timer = Time.time + (250.0f * 20 * 0.001f); 
				timerActive = true; 
			}
			if (Time.time > timer)
			{ 
  				etape="transition1"; 
				timerActive = false; 
			}
			break;
			
			case "transition1":
			if (timerActive==false)
			{
				timer = Time.time + (250.0f * 20 * 0.001f); 
				timerActive = true; 
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondTransition1);
			if (Time.time > timer)
			{ 
  				etape="niveau1"; 
				timerActive = false; 
				// Clearing sonActif lets gestionSon start the level clip on its next Update.
				gestionSon.sonActif=false;
			}
			
			break;
			
			
			case "niveau1":
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondNiveau1);
			// Setting niveau each pass makes gestionMinion run its level-one timer and spawns.
			// gestionMinion sets niveau back to 0 when the 90 seconds end.
			gestionMinion.niveau=1;
			// precNiveau tells the score insuffisant screen which level to restart.
			precNiveau=1;
			gestionScore();
			break;
			
			
			
			case "fin niveau1":
			// Kept for the final average, since gestionMinion.minionMechantSortie is cleared when
			// level two starts.
			minionMechantSortieNiveau1=gestionMinion.minionMechantSortie;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondFinNiveau1);
			GUI.Label(new Rect((Screen.width/3)*2,(Screen.height/7)*5, (Screen.width/4), (Screen.height/4)), (scoreNiveau1*100/gestionMinion.minionMechantSortie) + "%", policeTransition);
			GUI.skin=skinContinuer;
			if (GUI.Button(new Rect (posXButton1,posYButton,256,128), string.Empty))
			{
				etape="transition2";
				gestionSon.sonActif=false;
			}
			GUI.skin=skinMenu;
			if (GUI.Button(new Rect (posXButton2,posYButton,256,128), string.Empty))
			{
				etape="menu";
				gestionSon.sonActif=false;
			}
			
			
			break;
			
			
			
			
			case "transition2":
			if (timerActive==false)
			{
				timer = Time.time + (250.0f * 20 * 0.001f);
				timerActive = true;
				// Counters are cleared once on entry, so level two's percentage counts only its
				// own bad minions and points.
				gestionMinion.minionMechantSortie=0;
				score=0;
				actuScore=true;
			}
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondTransition2);
			if (Time.time > timer)
			{ 
  				etape="niveau2";
				timerActive = false; 
				// Raising actuScore again at entry makes the first niveau2 GUI pass copy the zero
				// score into scoreNiveau2 and clear the flag. gestionMinion spawns level-two
				// minions only while actuScore is false.
				actuScore=true;
			}
			
			break;
			
			
			
			
			case "niveau2":
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondNiveau2);
			gestionMinion.niveau=2;
			precNiveau=2;
			gestionScore();
			break;
			
			
			
			
			case "fin niveau2":
			minionMechantSortieNiveau2=gestionMinion.minionMechantSortie;
			saveScore=PlayerPrefs.GetInt("HighScore");
			// The final result is the integer mean of the two level percentages; for example, 80
			// and 75 give 77. A tie with the stored high score also counts as a new best.
			if (saveScore <= (((scoreNiveau1*100/minionMechantSortieNiveau1) + (scoreNiveau2*100/minionMechantSortieNiveau2))/2))
			{
				etape = "meilleur score";
				gestionSon.sonActif=false;
			}
			else
			{
				etape = "ecran des scores";
				gestionSon.sonActif=false;
			}
			break;
			
			
			
			
			case "ecran des scores":
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondEcranDesScores);
			GUI.Label(new Rect((Screen.width/4)*3,Screen.height/17, (Screen.width/4), (Screen.height/4)),(((scoreNiveau1*100/minionMechantSortieNiveau1) + (scoreNiveau2*100/minionMechantSortieNiveau2))/2)+ "%", policeTransition);
			GUI.skin=skinMenu;
			if (GUI.Button(new Rect (posXButton2,Screen.height/3,256,128),string.Empty))
			{
				gestionSon.sonActif=false;
				etape="menu";
			}
			break;
			
			
			
			case "meilleur score":
			
			// affichVotreNom is set only here and in Start. The placeholder is therefore filled in
			// once per run of this component, and the text field keeps later edits.
			if (affichVotreNom==false)
			{
				nom="Votre Nom";
				affichVotreNom=true;
			}
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondMeilleurScore);
			GUI.Label(new Rect((Screen.width/9)*4,(Screen.height/22), (Screen.width/4), (Screen.height/4)),(((scoreNiveau1*100/minionMechantSortieNiveau1) + (scoreNiveau2*100/minionMechantSortieNiveau2))/2)+ "%", policeTransition);
			
			nom= GUI.TextField(new Rect((Screen.width/9)*7,(Screen.height/22), (Screen.width/4), (Screen.height/4)),nom, policeTransition);
			
			GUI.skin=skinMenu;
			if (GUI.Button(new Rect ((Screen.width/7)*3+(Screen.width/4),(Screen.height/10)*2,256,128),string.Empty))
			{
			etape="menu";
			// The score is recomputed from the stored level values. PlayerPrefs.Save writes the
			// name and score to disk before the return to the menu.
			saveScore=(((scoreNiveau1*100/minionMechantSortieNiveau1) + (scoreNiveau2*100/minionMechantSortieNiveau2))/2);
			PlayerPrefs.SetString("HighScoreName" , nom);
			PlayerPrefs.SetInt("HighScore",saveScore);
			PlayerPrefs.Save();
			gestionSon.sonActif=false;
			}
			break;
			
			
			
			case "score insuffisant":
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fondScoreInsuffisant);
			GUI.skin=skinRecommencer;
			if (GUI.Button(new Rect (posXButton1,posYButton,256,128), string.Empty))
			{
				// precNiveau picks the level to replay. Only that level's total and the shared
				// counters are reset, and actuAffichageScore makes the display recompute straight
				// away.
				if (precNiveau==1)
				{
				scoreNiveau1=0;
				gestionMinion.minionMechantSortie=0;
				score=0;
				actuAffichageScore=true;
				etape="niveau1";
				}
				if (precNiveau==2)
				{
				scoreNiveau2=0;
				gestionMinion.minionMechantSortie=0;
				score=0;
				actuAffichageScore=true;
				etape="niveau2";
				}
				gestionSon.sonActif=false;
			}
			GUI.skin=skinMenu;
			if (GUI.Button(new Rect (posXButton2,posYButton,256,128), string.Empty))
			{
				etape="menu";
				gestionSon.sonActif=false;
			}
			break;
			
			
			
			
		}
	
	}

}
