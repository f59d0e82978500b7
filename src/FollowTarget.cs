using UnityEngine ;

/// <summary>
/// Points the camera at the current goal, picked from Targets by the NextTarget preference.
/// </summary>
public class FollowTarget : MonoBehaviour {

	// The target we are following
	public Transform target ;
	// Target in the Level
	public Transform[] Targets;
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
		// Both are reset per scene so the first LateUpdate makes the one-time machine check below.
		PlayerPrefs.SetInt ("setMachines",0);
		PlayerPrefs.SetInt ("NextTarget",0);
	}
	void LateUpdate() {
		// Early out if we don't have a target
		tempObj = Nexttarget (PlayerPrefs.GetInt("NextTarget")) ;
		// Nexttarget always returns an object or throws on an out of range index, so the check
		// below does not guard that case.
		target = tempObj.transform ;
		if (!target)
			return;
	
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
	// Change the target in the level
	GameObject Nexttarget(int n){
		if (PlayerPrefs.GetInt ("setMachines") == 0) {
			PlayerPrefs.SetInt ("setMachines",1);
			// Level 5 and levels above 6 have no check here and return Targets[n] with NextTarget
			// unchanged.
			if (PlayerPrefs.GetInt("Level") == 1) {
				if (PlayerPrefs.GetInt ("Cultivator") == 1) {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					print (PlayerPrefs.GetInt ("NextTarget"));
					return (Targets [n]).gameObject;
				} else {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n + 1]).gameObject;
				}
			} else if (PlayerPrefs.GetInt ("Level") == 2) {
				if (PlayerPrefs.GetInt ("SeedDrill") == 1) {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					
					return (Targets [n]).gameObject;
				} else {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n + 1]).gameObject;
				}
			} else if (PlayerPrefs.GetInt ("Level") == 3) {
				if (PlayerPrefs.GetInt ("WaterTanker") == 1) {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					
					return (Targets [n]).gameObject;
				} else {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n + 1]).gameObject;
				}
			} else if (PlayerPrefs.GetInt ("Level") == 4) {
				if (PlayerPrefs.GetInt ("Sprayer") == 1) {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					
					return (Targets [n]).gameObject;
				} else {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n + 1]).gameObject;
				}
			}else if (PlayerPrefs.GetInt("Level") == 6) {
				if (PlayerPrefs.GetInt ("Trolley") == 1) {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n]).gameObject;
				} else {
					PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
					return (Targets [n + 1]).gameObject;
				}
			}
		}
		return (Targets [n]).gameObject;
	}
}
