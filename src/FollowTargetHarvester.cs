using UnityEngine ;

/// <summary>
/// Camera that follows tempObj set in the inspector; tempObj must be assigned or LateUpdate throws
/// before the null check.
/// </summary>
public class FollowTargetHarvester : MonoBehaviour 
{
	
	// The target we are following
	public Transform target ;
	// The distance in the x-z plane to the target
	public float distance = 6.0f;
	// the height we want the camera to be above the target
	public float height = 1.5f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameObject tempObj;
	[HideInInspector]
	public int next ;
	void Start()
	{
		
		
	}
	void LateUpdate() 
	{
		// Early out if we don't have a target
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
}
