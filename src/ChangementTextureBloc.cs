/*
 * Sets this object's material texture to the lab texture when the shared stage enters niveau1 and
 * to the other texture in niveau2. The two flags keep each swap to a single assignment per change
 * of stage.
 */
using UnityEngine;

public class ChangementTextureBloc : MonoBehaviour {

	public bool textureLabo;
	public bool textureDiablo;
	public Texture2D blocLabo;
	public Texture2D blocDiablo;
	// Use this for initialization
	void Start () {
		textureDiablo = false;
		textureLabo = false;
		}
	
	// Update is called once per frame
	void Update () {
		if (textureLabo==false && gestionAffichage.etape=="niveau1")
		{
		renderer.material.mainTexture = blocLabo;
		textureDiablo = false;
		textureLabo = true;
		}
		
		if (textureDiablo==false && gestionAffichage.etape=="niveau2")
		{
		renderer.material.mainTexture = blocDiablo;
		textureLabo = false;
		textureDiablo = true;
		}
		
	}
}
