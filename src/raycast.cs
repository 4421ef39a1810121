/*
 * On each left click, casts a ray from the main camera through the mouse position and disables the
 * collider of the first object hit.
 */
using UnityEngine;

public class raycast : MonoBehaviour {

	
	void Start () {
		
		
	}
	
	
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0))
    	{
		RaycastHit hit;
		Ray vectCameraSouris = Camera.main.ScreenPointToRay(Input.mousePosition);

        if(Physics.Raycast(vectCameraSouris, out hit))
        	{
            if (hit.collider != null)
            	{
                hit.collider.enabled = false;
				}
			}
		}
	}
	
}
