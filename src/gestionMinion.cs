/*
 * Drives the two 90-second levels while niveau is 1 or 2. Each level starts a timer, spawns one
 * minion at a time into a free slot of a 4 by 3 grid, and publishes the time left. Minion scripts
 * clear minion and decrement nbMinion when they leave, which allows the next spawn. When time runs
 * out, it sets niveau to 0, which makes every minion destroy itself. It then moves etape to the
 * end or score insuffisant screen depending on scoreFinal.
 */
using UnityEngine;


public class gestionMinion : MonoBehaviour {

	
	
	
	//timer des niveaux
	public float timerNiveau;
	public bool timerActiveNiveau;
	
	public float timerMinion2;
	
	public static int nbMinion;
	public static float timerVitesse;
	public static bool minion;
	public static int niveau;
	
	//	prefab des minions
	public GameObject mm1;
	public GameObject mm2;
	public GameObject m1;
	public GameObject m2;

	
	//	postion des minions
	public Vector3 position;
	
	//	variables aléatoires
	public int randPosition;
	public int randMinion;
	
	//	compteurs des minions sortants du lab
	public static int minionGentilSortie;
	public static int minionMechantSortie;

	public static bool actuMinionGentil;
	
	// Use this for initialization
	void Start () {
		minion=false;


		


	}
	
	// Update is called once per frame
	void Update () {
		if (niveau==1)
		{
		niveau1();
		}
		if (niveau==2)
		{
		niveau2();
		}
	}
	
	
	void creationMinion()
	{
		positionMinion();
		
		// Random.Range with ints excludes the upper bound: 0 and 1 are bad minions, 2 and 3 good
		// ones.
		randMinion=Random.Range(0,4);
		
		// Rebalances when one kind leads by more than 3. For example, with 5 good and 1 bad out,
		// the gap of 4 forces a bad minion.
		if (minionGentilSortie-minionMechantSortie>3)
			randMinion=Random.Range(0,2);
		if (minionMechantSortie-minionGentilSortie>3)
			randMinion=Random.Range(2,4);
				
		switch(randMinion)
		{
			
			case 0 :
			
				Instantiate(mm1,position, Quaternion.Euler(270,270,0) );
				// minionMechantSortie counts bad minions spawned and is the denominator of the
				// level percentage.
				minionMechantSortie+=1;
				actuMinionGentil=false;
			
				// Renaming the clone at once leaves only one clone name alive for Find. It also
				// gives the object the slot name that positionMinion checks for occupancy.
				GameObject.Find("prefabMinionmechant1(Clone)").name="Minion" + randPosition;
			break;
			
			
			case 1 :
			
				Instantiate(mm2,position, Quaternion.Euler(270,270,0) );
				minionMechantSortie+=1;
				actuMinionGentil=false;

				GameObject.Find("prefabMinionmechant2(Clone)").name="Minion" + randPosition;
			break;
			
			
			case 2 :
			
				Instantiate(m1,position, Quaternion.Euler(270,270,0) );
				minionGentilSortie+=1;
				actuMinionGentil=true;

				GameObject.Find("prefabMiniongentil1(Clone)").name="Minion" + randPosition;
			break;
			
			
			case 3 :

				Instantiate(m2,position, Quaternion.Euler(270,270,0) );
				minionGentilSortie+=1;
				actuMinionGentil=true;

				GameObject.Find("prefabMiniongentil2(Clone)").name="Minion" + randPosition;
			break;
			
		}
	Debug.Log("mm sortie" + minionMechantSortie);
	Debug.Log("score" + gestionAffichage.score);
	// minion stays true until the minion leaves or is destroyed, which holds niveau1 to one minion
	// at a time.
	minion=true;
	
	
	}
	
	
	void positionMinion()
	{
		
		
	
		
		randPosition=Random.Range(0,12);
		
		// Redraws until no live object carries the slot's name.
		while (GameObject.Find("Minion" + randPosition) != null)
		{
			randPosition=Random.Range(0,12);
		}
		
		// Slot n maps to x=40*(n/3), z=40*(n%3) at y=-12; for example, slot 5 is (40,-12,80). -12
		// is also the height where the minion scripts end their descent.
		switch (randPosition)
		{
			

			case 0 :
			position = new Vector3(0,-12,0);
			break;
			case 1 :
			position = new Vector3(0,-12,40);
			break;
			case 2 :
			position = new Vector3(0,-12,80);
			break;
			case 3 :
			position = new Vector3(40,-12,0);
			break;
			case 4 :
			position = new Vector3(40,-12,40);
			break;
			case 5 :
			position = new Vector3(40,-12,80);
			break;
			case 6 :
			position = new Vector3(80,-12,0);
			break;
			case 7 :
			position = new Vector3(80,-12,40);
			break;
			case 8 :
			position = new Vector3(80,-12,80);
			break;
			case 9 :
			position = new Vector3(120,-12,0);
			break;
			case 10 :
			position = new Vector3(120,-12,40);
			break;
			case 11 :
			position = new Vector3(120,-12,80);
			break;
				
		}
		
	
	
	}
	
	void niveau1()
	{


		
		if (timerActiveNiveau==false)
		{ 
				// timerVitesse records the level start, and the minion scripts derive their speed
				// from the time since then.
				timerVitesse=Time.time;
				timerNiveau = Time.time + 90.0f; 
				timerActiveNiveau = true; 
				
				gestionAffichage.actuAffichageScore=true;
		}
		
		if (Time.time <= timerNiveau)
		{
			if (minion==false)
			{
				creationMinion();
				nbMinion+=1;
			}
	
		gestionAffichage.timeLeft=timerNiveau - Time.time; 
		}
		else 
		{ 
			
			timerActiveNiveau=false;	
			// Zeroing niveau stops this Update branch and makes each remaining minion destroy
			// itself.
			niveau=0;
			minionGentilSortie=0;
			
			if (gestionAffichage.scoreFinal > 70.0f)
			{
				gestionAffichage.etape = "fin niveau1";
			}
			else 
			{
				gestionAffichage.etape = "score insuffisant";
				gestionSon.sonActif=false;
			}
	
		}
				

	}
	void niveau2()
	{
		
		if (timerActiveNiveau==false)
		{ 

				timerVitesse=Time.time;
				timerNiveau = Time.time + 90.0f; 
				timerActiveNiveau = true; 

			gestionAffichage.actuAffichageScore=true;
		}
		
		if (Time.time <= timerNiveau)
		{
			// A true actuScore means a score update is pending. Waiting for gestionAffichage to
			// clear it, and for nbMinion to drop below 1, keeps level two to one minion at a time.
			if (gestionAffichage.actuScore==false)
			{
				if (nbMinion<1)
				{
					creationMinion();
					nbMinion+=1;
					
				}
		
			}
	
		gestionAffichage.timeLeft=timerNiveau - Time.time;  
		
		}
		else 
		{ 
			timerActiveNiveau=false;
			if (gestionAffichage.scoreFinal > 70.0f)
			{
				gestionAffichage.etape = "fin niveau2";
			}
			else 
			{
				gestionAffichage.etape = "score insuffisant";
				gestionSon.sonActif=false;
			}
			
			niveau=0;
			minionGentilSortie=0;
			
		}
				

	}
	
}
