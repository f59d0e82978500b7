/*
 * Resizes each button in a horizontal list every physics step by its world x distance from the
 * center marker, so the button nearest the center grows to full size and its neighbours stay
 * slightly smaller.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectSnap : MonoBehaviour {
	public RectTransform panel;
	public Button[] btn;
	public RectTransform center;
	public float width;
	public float Height;
	private Vector2 oldSize;
	private Vector2 userSize;
	private float[] distance;

	private bool dragging = false;
	private int buttonDistance;
	private int numberOfButon;
	public float speed;
	void Start()
	{
		// Needs at least two buttons, since the spacing is measured between the first two.
		distance = new float[btn.Length];


		//get distance between buttons
		buttonDistance = (int)Mathf.Abs(btn[1].GetComponent<RectTransform>().anchoredPosition.x - btn[0].GetComponent<RectTransform>().anchoredPosition.x);
		
	}

	void FixedUpdate()
	{

		for (int i = 0; i < btn.Length; i++)
		{
		oldSize = btn[i].transform.localScale;
		userSize = new Vector2(width,Height); ;

		Vector2 min = new Vector2(-1,-1);

			  distance[i] = center.transform.position.x - btn[i].transform.position.x;

				// Bands by distance: -0.5 up to 1.5 targets full size; above -2.5 but below -0.5,
				// or between 1.5 and 2.5, targets 0.5 smaller; anything else, including exactly
				// 1.5, is set each step to a point between full size and (-1,-1).
				if(distance[i] >= -0.5  && distance[i] < 1.5  )
				{
				userSize = new Vector2(width, Height); 
				// Each step covers the fraction Time.deltaTime × speed of the remaining gap; with
				// a 0.02 s physics step and speed 10, that is 20%.
				btn[i].transform.localScale = Vector2.Lerp(oldSize, userSize, Time.deltaTime * speed);
				
				}
				else if(distance[i] > -2.5   && distance[i] < 1.5 ){
				userSize = new Vector2(width - 0.5f,Height -0.5f); 
				btn[i].transform.localScale = Vector2.Lerp(oldSize, userSize, Time.deltaTime * speed);
				}
				else if(distance[i] > 1.5  && distance[i] < 2.5) {
				userSize = new Vector2(width - 0.5f,Height -0.5f);
				btn[i].transform.localScale = Vector2.Lerp(oldSize, userSize, Time.deltaTime * speed);
				}
				else {
				btn[i].transform.localScale = Vector2.Lerp(userSize, min, Time.deltaTime*15f);


				}
		}
	}

	void scaleUp(int index){
		for(int i = 2; i < btn.Length; i++){

			btn[index].transform.localScale = new Vector2(i/3,i/3) * Time.deltaTime*2f;
		}
	}
}
