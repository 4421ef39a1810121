/*
 * Moves a bad minion up out of its slot, holds it, then sinks and destroys it. A left-button hit
 * on it counts as a point. rentreSort selects the phase: 1 rises, 0 waits, 2 descends.
 */
using UnityEngine;

public class mouvementMinion : MonoBehaviour {

	public float transSpeed;
	public float outTime;
	public int rentreSort=1;
	
	public float timer;
	public static bool toucher;
	public bool fin;
	public AudioClip tapeViolet;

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
		
		
		// fin marks that translate has already destroyed and counted this minion, so this
		// level-end check does not decrement nbMinion a second time.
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
					// An escape also raises actuScore so the percentage is refreshed.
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
			// Speed is per frame, not scaled by deltaTime, and grows with the natural log of
			// seconds since the level started. After about 19 s, ln 20≈3 gives 1.5 units per frame
			// and an outTime of 1/3 s.
			transSpeed=Mathf.Log(Time.time-gestionMinion.timerVitesse+1)/2;
			outTime=1/(transSpeed*2);
		}
		if (gestionAffichage.etape=="niveau2")
		{
			transSpeed=(Mathf.Log(Time.time-gestionMinion.timerVitesse+1)*2)/3;
			outTime=1/(transSpeed*2);
		}
	}
	void clic()
	{
		if(Input.GetMouseButtonDown(0))
    	{
		RaycastHit hit;
		Ray vectCameraSouris = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Only a hit on this minion counts; toucher is static across all bad minions.
        if(Physics.Raycast(vectCameraSouris, out hit) && hit.collider.gameObject==gameObject)
        	{
			audio.PlayOneShot(tapeViolet);
            if (hit.collider != null)
            	{
                hit.collider.enabled = false;
				}
			toucher=true;
			rentreSort=2;
			
			gestionAffichage.score+=1;
			gestionAffichage.actuScore=true;
			}
		}
	}
}
