/*
 * Attaches a farm implement to a tractor when this trigger, a child of the implement, touches the
 * collider named "Tractor Joint". The implement is the trigger's parent, chosen by name; it gets a
 * joint to the tractor's rigidbody, has some child wheels' rotate_me enabled and stops being
 * kinematic, so physics drives it. It then tells the tractor's DriveScript which machine is
 * attached and advances the NextTarget preference. On the first hitch it hides the guide arrow,
 * and on every hitch it disables both triggers.
 */
using UnityEngine;

public class MakeAJoint : MonoBehaviour {

	public GameObject hook;
	/// <summary>
	/// SoftJointLimit is a struct, so a limit is copied out of the joint, edited and assigned back
	/// to take effect.
	/// </summary>
	private SoftJointLimit  maxLimit, twistLimit, highTwistLimit;
	public GameObject hudCamera;

	
	void Start () {

		// Arms the one-time arrow removal done on the first hitch.
		PlayerPrefs.SetInt("Arrow",1);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.collider.name == "Tractor Joint")
		{
			
			// With SeedDrill set to 2 the drill keeps its own rotation; otherwise it is snapped to
			// the joint's rotation before the FixedJoint locks the relative pose.
			if(gameObject.transform.parent.name == "seeddril"){
				if(PlayerPrefs.GetInt("SeedDrill") == 2){

				}else{
					gameObject.transform.parent.transform.rotation = other.collider.transform.rotation;
				}


				gameObject.transform.parent.gameObject.AddComponent<FixedJoint>();
				gameObject.transform.parent.gameObject.GetComponent<FixedJoint>().connectedBody = other.collider.transform.parent.gameObject.rigidbody;
				gameObject.transform.parent.GetChild(1).GetComponent<rotate_me>().enabled = true;
				gameObject.transform.parent.GetChild(2).GetComponent<rotate_me>().enabled = true;

				gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = false;
			}
			
			if(gameObject.transform.parent.name == "Trolley"){
				// A CharacterJoint lets the trolley swing, capped at 50 degrees on both swing
				// axes, unlike the rigid FixedJoint used for the seed drill, sprayer and
				// cultivator.
				gameObject.transform.parent.gameObject.AddComponent<CharacterJoint>();
				gameObject.transform.parent.gameObject.GetComponent<CharacterJoint>().connectedBody = other.transform.parent.gameObject.rigidbody;
				maxLimit = transform.parent.gameObject.GetComponent<CharacterJoint>().swing1Limit;
				maxLimit.limit=50;
				transform.parent.gameObject.GetComponent<CharacterJoint>().swing1Limit = maxLimit;
				transform.parent.gameObject.GetComponent<CharacterJoint>().swing2Limit = maxLimit;
				gameObject.transform.parent.GetChild(0).GetComponent<rotate_me>().enabled = true;
				gameObject.transform.parent.GetChild(4).GetComponent<rotate_me>().enabled = true;

				gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = false;
			}
			
			if(gameObject.transform.parent.name == "water_tanker"){
				gameObject.transform.parent.GetChild(5).GetComponent<rotate_me>().enabled = true;
				gameObject.transform.parent.GetChild(4).GetComponent<rotate_me>().enabled = true;

				gameObject.transform.parent.gameObject.AddComponent<CharacterJoint>();
				gameObject.transform.parent.gameObject.GetComponent<CharacterJoint>().connectedBody = other.collider.transform.parent.gameObject.rigidbody;
				maxLimit = transform.parent.GetComponent<CharacterJoint>().swing1Limit;
				maxLimit.limit =50;
				transform.parent.transform.GetComponent<CharacterJoint>().swing1Limit = maxLimit;
				transform.parent.transform.GetComponent<CharacterJoint>().swing2Limit = maxLimit;
				transform.parent.GetComponent<Rigidbody>().isKinematic = false;
			}

			if(gameObject.transform.parent.name == "Sprayer"){
				
				gameObject.transform.parent.transform.rotation = other.collider.transform.rotation;
				gameObject.transform.parent.gameObject.AddComponent<FixedJoint>();
				gameObject.transform.parent.gameObject.GetComponent<FixedJoint>().connectedBody = other.collider.transform.parent.gameObject.rigidbody;
				gameObject.transform.parent.GetChild(3).GetComponent<rotate_me>().enabled = true;
				gameObject.transform.parent.GetChild(4).GetComponent<rotate_me>().enabled = true;
				gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = false;
			}


			// The cultivator has no rotate_me children enabled here, unlike the other implements.
			if(gameObject.transform.parent.name == "Cultivator"){
				gameObject.transform.parent.transform.rotation = other.collider.transform.rotation;
				gameObject.transform.parent.gameObject.AddComponent<FixedJoint>();
				gameObject.transform.parent.gameObject.GetComponent<FixedJoint>().connectedBody = other.collider.transform.parent.gameObject.rigidbody;

				gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = false;
			}

			// These steps run for any parent name, including one that none of the branches above
			// matched.
			PlayerPrefs.SetInt("NextTarget", PlayerPrefs.GetInt("NextTarget") + 1);
			other.collider.transform.parent.GetComponent<DriveScript>().Machine = gameObject.transform.parent.name;
			other.collider.transform.parent.GetComponent<DriveScript>().machineActive = 1;
			// With Enter set to 1 the tractor starts its action at once.
			if(PlayerPrefs.GetInt("Enter") == 1){
				other.collider.transform.parent.GetComponent<DriveScript>().PerformAction();

			}

		
			if(PlayerPrefs.GetInt("Arrow") == 1){
				GameObject.FindGameObjectWithTag("arrow").SetActive(false);
				PlayerPrefs.SetInt("Arrow",0);
			}
			
			// Deactivating both trigger objects keeps the hitch from running again on a later
			// contact.
			other.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
	}
	

	
}
