/*
 * Trigger zone for the selected tractor or harvester: entering sets the PlayerPrefs "Enter" flag
 * and may show the tool button, while leaving clears the flag, hides both tool buttons and makes
 * the cached DriveScript leave its action.
 */
using UnityEngine;

public class landActivityController : MonoBehaviour {
	
	public GameObject vehicle;
	
	GameObject harvester;
	
	public GameObject hudCameraObj;
	
	[HideInInspector]public DriveScript driveScript;
	[HideInInspector]public HudCameraScript hudScript;
	
	public GameObject toolBtn,toolBtnPressed;
	
	void Start () {
		
		driveScript = vehicle.GetComponent<DriveScript>();
		
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
	}
	void OnTriggerEnter(Collider other){
		
		// Collider names are matched against the saved model index, so a stored Tractor value of 2
		// matches "Tractor2".
		if(other.collider.name=="Tractor"+PlayerPrefs.GetInt("Tractor") || other.collider.name=="Harvester"+PlayerPrefs.GetInt("Harvester")){
			
			// A harvester always gets the tool button, but a tractor gets it only while its
			// machine is active.
			if(driveScript.machineActive==1 || other.collider.name=="Harvester"+PlayerPrefs.GetInt("Harvester")){
				
				toolBtn.SetActive(true);
				
				other.transform.FindChild("Arrow").gameObject.SetActive(false); 
			}
			PlayerPrefs.SetInt("Enter",1);
		}
	}
	
	void OnTriggerExit(Collider other){
		
		if(other.collider.name=="Tractor"+PlayerPrefs.GetInt("Tractor") || other.collider.name=="Harvester"+PlayerPrefs.GetInt("Harvester")){
			PlayerPrefs.SetInt("Enter",0);
			
			toolBtn.SetActive(false);
			toolBtnPressed.SetActive(false);
			driveScript.LeaveAction();
			driveScript.controlBtnPressed=0;
		}
	}
}
