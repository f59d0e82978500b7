using UnityEngine;

/// <summary>
/// Hitches this trailer when its trigger enters a collider tagged TruckJoint.
/// </summary>
public class TruckJoint : MonoBehaviour {

	public Transform[] trolleyWheels;
	private bool isJoint = false;
	private bool isCameraSwitced = false;
	GameObject jointObject;
	public Vector3 jointPosition;
	private GameObject mainCamera; 
	public GameObject gameController; 
	
	// Use this for initialization
	void Start () {

		gameController =GameObject.FindGameObjectWithTag ("GameController");
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");

	}
	
	// Update is called once per frame
	void Update () {
	
		// While unhitched, trailer wheels are held at zero local rotation every frame.
		if(isJoint == false)
		{
			for(int i = 0; i<trolleyWheels.Length; i++){
				trolleyWheels[i].transform.localRotation = Quaternion.Euler (0, 0, 0);
		} 
		}else
		{
			if(isCameraSwitced == false)
			{
				isCameraSwitced = true;
			}

			for(int i = 0; i<trolleyWheels.Length; i++){
				
			} 
		}
		
	}
	
	void OnTriggerEnter (Collider col)
	{ 
		// The collider's parent must have a Rigidbody, and its child 0 must have a child at index
		// 3, which is shown on hitching. The first entry adds the CharacterJoint and raises
		// NextTarget by one; a hitched trailer ignores later entries.
		if (col.gameObject.tag == "TruckJoint" && !isJoint) 
		{ 
			
			Debug.Log ("Joint" );

			rigidbody.isKinematic = false;
			gameObject.transform.gameObject.AddComponent<CharacterJoint>();
			
			// Store the object being connected for future use.
			jointObject = col.GetComponent<Collider>().gameObject.transform.parent.gameObject;
			
			// Make this object behave as an anchor by setting its connected body to the attached rigidbody.
			(transform.GetComponent<CharacterJoint>()).connectedBody = col.GetComponent<Collider>().gameObject.transform.parent.GetComponent<Rigidbody>();
			col.GetComponent<Collider>().gameObject.transform.parent.GetChild(0).GetChild(3).gameObject.SetActive(true);

			// Auto-configure is turned off before the anchor is set, so jointPosition is used
			// exactly as given.
			transform.GetComponent<CharacterJoint>().autoConfigureConnectedAnchor = false;
			
			// Attach the joints consistent with whichever global anchor was selected when the object is dropped.
			(transform.GetComponent<CharacterJoint>()).connectedAnchor = jointPosition;

			col.GetComponent<Collider>().gameObject.transform.parent.GetComponent<Rigidbody>().useGravity = true;
			col.GetComponent<Collider>().gameObject.transform.parent.GetComponent <Rigidbody>().isKinematic = false;
			isJoint = true;

			PlayerPrefs.SetInt("NextTarget",PlayerPrefs.GetInt("NextTarget")+1);


			
		} 
		
	}
	
}
