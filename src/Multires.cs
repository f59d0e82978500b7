/*
 * Stretches a sprite horizontally so a layout designed at 800x480 keeps its look on the current
 * screen aspect. It scales both the x scale and the x position by (480/800) × (screen width /
 * screen height); for example, 1280x720 gives 0.6 × 1.778 ≈ 1.067.
 */
using UnityEngine;

public class Multires : MonoBehaviour {
	
	float designWidth,designHeight;
	SpriteRenderer render;
	void Start()
	{
		designWidth=800f;
		designHeight=480f;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		render = gameObject.GetComponent<SpriteRenderer>().renderer as SpriteRenderer;
		float scaleX =transform.localScale.x;
		float scaleY = transform.localScale.y;

		float newScaleX = (((scaleX*designHeight)/designWidth)*screenWidth)/screenHeight;
		float newScaleY = (((scaleY*designWidth)/designHeight)*screenWidth)/screenHeight;

		transform.localScale = new Vector3(newScaleX,transform.localScale.y,transform.localScale.z);

		float pos = (transform.localPosition.x*designHeight/designWidth)*screenWidth/screenHeight;

		transform.localPosition = new Vector3(pos, transform.localPosition.y , transform.localPosition.z );



	}


}
