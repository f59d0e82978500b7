/*
 * While the PlayerPrefs "Watered" flag is 1, height grows by elapsed seconds until it passes 20,
 * the y-scale follows height/20 and local y rises 0.0034 each frame.
 */
using UnityEngine;

public class plantGrowingScript : MonoBehaviour {
public float height;
public float position=26.02f;
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Watered")==1){
			 if(height <=20){
			height = height+Time.deltaTime ;
			 	position=position+0.0034f;
		transform.localPosition = new Vector3(transform.localPosition.x,position,transform.localPosition.z);
		
			transform.localScale = new Vector3(1, height/20, 1);
			}
		}
	}
}
