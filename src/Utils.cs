/*
 * Scales positions from an 800×480 layout to the screen: getX(400) on a 1600-pixel-wide screen
 * returns 800.
 */
using UnityEngine;

public class Utils
{


	
	public static float getX(float valX)
	{
		float percent  = valX/800 * 100;
		return  percent/100 * Screen.width;
	}

	public static float getY(float valY)
	{
	
		float percent  = valY/480 * 100;
		return  percent/100 * Screen.height;

	}

	public bool isBackKeyPressed()
	{

		return Input.GetKeyDown(KeyCode.Escape);
	}
}
