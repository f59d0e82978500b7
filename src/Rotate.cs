using UnityEngine;

public class Rotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 0.2 degrees per frame about y, so speed follows frame rate.
		transform.Rotate(0,0.2f,0); 
	}
}
