/*
 * Runs the same rise, wait and sink cycle as the bad minion, but a hit on a good minion costs a
 * point. Its speeds are half the bad minion's, so it stays up twice as long.
 */
using UnityEngine;

public class mouvementMinionGentil : MonoBehaviour {

	public float transSpeed;
	public float outTime;
	public int rentreSort=1;
	
	public float timer;
	public static bool toucher;
	public bool fin;
	public AudioClip tapeJaune;
	

	// Use this for initialization
	void Start () {
		fin=false;
		toucher=false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		gestionVitesse();
		translate();
		
		
		
		if (toucher==false)
		{
		clic();
		}
		
		
		// Level end, with niveau at 0, removes any minion still up. fin skips this once translate
		// has already destroyed and counted the minion.
		if (gestionMinion.niveau==0 && fin==false)
		{
			Destroy(gameObject);
			gestionMinion.nbMinion-=1;
			gestionMinion.minion=false;
		}
	}
	
	void translate()
	{
		switch (rentreSort)
		{
		case 0:

			if (Time.time > timer)
			{
				rentreSort=2;
			}
			break;
		
		case 1:
			// Translate works in local space. With the spawn rotation, local forward points up, so
			// this climbs until y reaches 33.
			if (transform.position.y <33)
			transform.Translate(Vector3.forward * transSpeed);
			else 
			{
				rentreSort=0;
				timer= outTime + Time.time;
			}
			break;
		
		case 2:
			if (transform.position.y > -12)
			transform.Translate(Vector3.back * transSpeed);
			else 
			{	
				if (fin==false)
				{
					fin=true;
					Destroy(gameObject);
					gestionMinion.nbMinion-=1;
					if (toucher==false)
						gestionAffichage.actuScore=true;
					gestionMinion.minion=false;
				}
			}
			break;
		}
	
	}
	void gestionVitesse()
	{
		if (gestionAffichage.etape=="niveau1")
		{
			// About 19 s into level one, ln 20≈3 gives 0.75 units per frame and an outTime of
			// 1/(0.75*2)≈0.67 s.
			transSpeed=Mathf.Log(Time.time-gestionMinion.timerVitesse+1)/4;
			outTime=1/(transSpeed*2);
		}
		if (gestionAffichage.etape=="niveau2")
		{
			transSpeed=(Mathf.Log(Time.time-gestionMinion.timerVitesse+1)*2)/6;
			outTime=1/(transSpeed*2);
		}
	}
	void clic()
	{
		if(Input.GetMouseButtonDown(0))
    	{
		RaycastHit hit;
		Ray vectCameraSouris = Camera.main.ScreenPointToRay(Input.mousePosition);

        // A hit on this minion takes a point; toucher is static and shared by every good minion.
        if(Physics.Raycast(vectCameraSouris, out hit) && hit.collider.gameObject==gameObject)
        	{
			audio.PlayOneShot(tapeJaune);
            if (hit.collider != null)
            	{
                // Disabling the collider keeps later clicks from hitting this minion again while
                // it sinks.
                hit.collider.enabled = false;
				}
			toucher=true;
			rentreSort=2;
			
			gestionAffichage.score-=1;
			gestionAffichage.actuScore=true;
			}
		}
	}
}
