using UnityEngine ;

/// <summary>
/// Camera for the trolley and harvester stage, aiming in turn at the chosen trolley, the chosen
/// harvester and the end point.
/// </summary>
public class FollowTarget2 : MonoBehaviour {
	
	// The target we are following
	public Transform target ;
	public Transform[] trolleyTargets;
	public Transform[] harvesterTargets;
	public Transform endPoint;
	// The distance in the x-z plane to the target
	public float distance = 6.0f;
	// the height we want the camera to be above the target
	public float height = 1.5f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameObject tempObj;
	[HideInInspector]
	public int next ;
	void Start(){
		
		PlayerPrefs.SetInt ("setMachines",0);
		PlayerPrefs.SetInt ("NextTarget",0);
		
	}
	void LateUpdate() {
		// Early out if we don't have a target
		Nexttarget();
		if (!target)
		{
			return;
		}
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var currentRotationAngle = transform.eulerAngles.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Always look at the target
		transform.Rotate (new Vector3 (0, currentRotationAngle, 0));
		transform.LookAt (target);


	}
	void Nexttarget(){
		// Setting trolley target
		if(PlayerPrefs.GetInt("NextTarget") == 0)
			target = trolleyTargets[PlayerPrefs.GetInt("Trolley")-1].gameObject.transform;
		else if(PlayerPrefs.GetInt("NextTarget") == 1)
			target = harvesterTargets[PlayerPrefs.GetInt("Harvester")-1].gameObject.transform;
		else if(PlayerPrefs.GetInt("NextTarget") == 2)
			target = endPoint.gameObject.transform;
	}
}
