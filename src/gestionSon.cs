/*
 * Plays one clip per screen. On its first Update in a listed state, it stops the audio source and
 * plays that state's clip, and sonActif then blocks replays. Other scripts clear sonActif on state
 * changes so the next listed state starts its clip; unlisted states leave the current clip
 * playing.
 */
using UnityEngine;

public class gestionSon : MonoBehaviour 
{
	
	public AudioClip sonMenu;
	public AudioClip sonNiveau1;
	public AudioClip sonNiveau2;
	public AudioClip sonPerdu;
	public AudioClip sonMeilleurscore;
	public AudioClip sonEcranScore;

	public static bool sonActif;

	// Use this for initialization
	void Start ()
	{
		sonActif=false;
		
	}
	
	void Update ()
	{
		switch (gestionAffichage.etape)
		{
		case "menu":
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonMenu);
					sonActif=true;
			}
			break;
		
		case "niveau1":
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonNiveau1);
					sonActif=true;
			}
			break;
		
		case "niveau2":
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonNiveau2);
					sonActif=true;
			}
			break;
			
		case "score insuffisant":
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonPerdu);
					sonActif=true;
			}
			break;
			
		case "meilleur score":	
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonMeilleurscore);
					sonActif=true;
			}
			break;
			
		case "ecran des scores":
			if (sonActif==false)
			{
					audio.Stop();
					audio.PlayOneShot(sonEcranScore);
					sonActif=true;
			}
			break;
		}
	}
}
