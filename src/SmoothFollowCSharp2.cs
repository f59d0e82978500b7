using System;
using UnityEngine;

/// <summary>
/// Same follow as SmoothFollowCSharp, but the target comes from saved prefs at start.
/// </summary>
public class SmoothFollowCSharp2 : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	public GameObject[] CameraTargets;
	public GameObject[] harvesterTargets;
	public GameObject treeCutter;
	// The distance in the x-z plane to the target
	public float distance = 6.0f;
	// the height we want the camera to be above the target
	public float height = 1.5f;
	
	
	// How much we damp the height and the rotation
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	
	
	void Start () {
		// Level 5 always follows the harvester; Harvester is 1-based and must lie within
		// 1..harvesterTargets.Length.
		if(PlayerPrefs.GetInt("Level")== 5){
			target = harvesterTargets[PlayerPrefs.GetInt("Harvester") - 1].transform;
			
			
		}else{
		
		checkVehicles();
		}
		
	}
	
	// Update is called once per frame
	void  LateUpdate (){
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
	
	/// <summary>
	/// Level 0 follows treeCutter whatever VehicleSwitch holds. Otherwise 1 selects the tractor and
	/// 0 the harvester. Any other value leaves target unchanged, and a null target makes LateUpdate
	/// do nothing.
	/// </summary>
	public void checkVehicles(){

		if(PlayerPrefs.GetInt("Level") == 0){
			target = treeCutter.transform;
			
		}else{
			if(PlayerPrefs.GetInt("VehicleSwitch") == 1)
			{
				print ("tractor target");

						// Tractor is 1-based; the first-run value 1 selects CameraTargets[0].
						target = CameraTargets [PlayerPrefs.GetInt ("Tractor") - 1].transform;
		

			}else if(PlayerPrefs.GetInt("VehicleSwitch") == 0 )
			{
				print ("harvester target");
				target = harvesterTargets [PlayerPrefs.GetInt ("Harvester") - 1].transform;
			}
		}
		
	}
}
