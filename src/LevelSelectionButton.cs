using UnityEngine;

public class LevelSelectionButton : MonoBehaviour
{
	public GameObject maincamera;
	LevelSelection levelSelectionObj;
	
	// Use this for initialization
	void Start ()
	{
		levelSelectionObj = maincamera.GetComponent<LevelSelection> ();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	
	}

	/// <summary>
	/// Reads this object's name into a local variable and does nothing else with it.
	/// </summary>
	public void GetName ()
	{
		string objectName = gameObject.name;
	}
}
