using UnityEngine;

public class Multires : MonoBehaviour {
	
	float x,y;
	SpriteRenderer render;
	void Start()
	{
		x=800f;
		y=480f;
		float x1 = Screen.width;
		float y1 = Screen.height;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		render = gameObject.GetComponent<SpriteRenderer>().renderer as SpriteRenderer;
		float x2 =transform.localScale.x;
		float y2 = transform.localScale.y;

		// Rescales x from the 800x480 design ratio: scale 1 on 1280x720 becomes 1*0.6*1.778 =
		// 1.07.
		float x3 = (((x2*480f)/800f)*x1)/y1;
		float y3 = (((y2*800f)/480f)*x1)/y1;

		transform.localScale = new Vector3(x3,transform.localScale.y,transform.localScale.z);

		float pos = (transform.localPosition.x*480f/800f)*x1/y1;

		transform.localPosition = new Vector3(pos, transform.localPosition.y , transform.localPosition.z );



	}


}
