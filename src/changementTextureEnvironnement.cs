/*
 * Does the same per-level swap for environment objects: the main texture switches when the stage
 * becomes niveau1 or niveau2. The two flags limit each assignment to the first frame of that
 * stage.
 */
using UnityEngine;

public class changementTextureEnvironnement : MonoBehaviour {

	public bool textureLabo;
	public bool textureDiablo;
	public Texture2D environnementLabo;
	public Texture2D environnementDiablo;
	// Use this for initialization
	void Start () {
		textureDiablo = false;
		textureLabo = false;
		}
	
	// Update is called once per frame
	void Update () {
		if (textureLabo==false && gestionAffichage.etape=="niveau1")
		{
		renderer.material.mainTexture = environnementLabo;
		textureDiablo = false;
		textureLabo = true;
		}
		
		if (textureDiablo==false && gestionAffichage.etape=="niveau2")
		{
		renderer.material.mainTexture = environnementDiablo;
		textureLabo = false;
		textureDiablo = true;
		}
		
	}
}
