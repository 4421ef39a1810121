using UnityEngine;

/// <summary>
/// Range with ints excludes the upper bound, so rand is 1, 2 or 3.
/// </summary>
public class random : MonoBehaviour {

	public int rand;
	
	// Use this for initialization
	void Start () {
		rand=Random.Range(1, 4);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
