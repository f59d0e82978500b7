using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	    StartCoroutine("Delay");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator Delay()
	{
		// The splash stays ten seconds before the main menu loads.
		yield return new WaitForSeconds(10);
		Application.LoadLevel("Main Menu");
	}
}
