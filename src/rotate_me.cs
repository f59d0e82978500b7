using UnityEngine;

public class rotate_me : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns by Rotatespeed degrees per frame about x, so the spin follows frame rate.
		transform.Rotate(PlayerPrefs.GetFloat("Rotatespeed"),0,0);
	}
}
