/*
 * Turns the on-screen drive buttons into drive inputs for whichever vehicle checkVehicles picks at
 * Start. The pointer handlers only set four flags. Update reads those flags every frame and writes
 * accelerator, engineStart, raceOn and steer. It writes them to the TreeCutterDriveScript when
 * Vehicle is treeCutter, and otherwise to the DriveScript. The vehicle is chosen from the
 * PlayerPrefs keys Level, VehicleSwitch, Tractor and Harvester.
 */
using UnityEngine;

public class TouchRace : MonoBehaviour {
	

	public bool isRacePressed = false;
	public bool isbrakePressed = false;
	public bool isLeftBtnPressed = false;
	public bool isRightBtnPressed = false;
	public GameObject Vehicle;
	public GameObject[] Harvester;
	public GameObject[] vehicles;
	public GameObject treeCutter;
	
	[HideInInspector]
	public DriveScript driveScript;
	[HideInInspector]
	public TreeCutterDriveScript cutterDriveScript;


	void Start(){
		checkVehicles ();

	}



	void Update () {
		if(isRacePressed == true){

			if(Vehicle == treeCutter)
		{
			cutterDriveScript.accelerator = 1.0f;
			cutterDriveScript.engineStart = 1.0f;
			cutterDriveScript.raceOn = true;
		}else
		{
			driveScript.accelerator = 1.0f;
			driveScript.engineStart = 1.0f;
			driveScript.raceOn = true;
		}
	}
		
	// This block runs after the race block, so when both buttons are held the accelerator ends the
	// frame at -1.
	if(isbrakePressed == true){
			
			if(Vehicle == treeCutter)
			{
				cutterDriveScript.accelerator = -1.0f;
				cutterDriveScript.engineStart = 1.0f;
				cutterDriveScript.raceOn = true;
			}else
			{
				driveScript.accelerator = -1.0f;
				driveScript.engineStart = 1.0f;
				driveScript.raceOn = true;
			}
	}
		
	// With neither pedal held, only accelerator and raceOn are reset, and engineStart keeps its
	// last value.
	if(isbrakePressed == false && isRacePressed == false){
			
			if(Vehicle == treeCutter)
			{
				cutterDriveScript.accelerator = 0.0f;
				cutterDriveScript.raceOn = false;
			}else
		{
			driveScript.accelerator = 0.0f;
			driveScript.raceOn = false;
		}



		}

		if(isRightBtnPressed == true){
			if(Vehicle == treeCutter)
			{
				cutterDriveScript.steer = 25.0f;
			}else
			{
				driveScript.steer = 25.0f;
			}
		
		}

		// This runs after the right-button block, so holding both steering buttons leaves steer at
		// -25.
		if(isLeftBtnPressed == true){
			if(Vehicle == treeCutter)
			{
				cutterDriveScript.steer = -25.0f;
			}else
			{
				driveScript.steer = -25.0f;
			}



		}

		if(isLeftBtnPressed == false && isRightBtnPressed == false){
			
			if(Vehicle == treeCutter)
			{
				cutterDriveScript.steer = 0.0f;
			}else
			{
				driveScript.steer = 0.0f;
			}
			
			

		}
}


	public void onPointerDownRaceButton(){
	isRacePressed = true;

	}

	public void onPointerUpRaceButton(){
		isRacePressed = false;

	}

	public void onPointerUpBrakeButton(){
		isbrakePressed = false;
	}

	public void onPointerDownBrakeButton(){
		isbrakePressed = true;
	}

	public void onPointerUpleftButton(){
		isLeftBtnPressed = false;
	}
	
	public void onPointerDownleftButton(){
		isLeftBtnPressed = true;
	}

	public void onPointerUpRightButton(){
		isRightBtnPressed = false;
	}
	
	public void onPointerDownRightButton(){
		isRightBtnPressed = true;
	}

     public void checkVehicles()
	{

		// Level 0 selects the tree cutter and assigns only cutterDriveScript, which leaves
		// driveScript as set in the Inspector.
		if(PlayerPrefs.GetInt("Level")==0)
		{
			Vehicle = treeCutter.gameObject;
            cutterDriveScript = Vehicle.GetComponent<TreeCutterDriveScript>();
		}else
		{
			if(PlayerPrefs.GetInt("VehicleSwitch") == 1)
			{
				// The stored Tractor number starts at 1, so Tractor 1 maps to vehicles[0].
				Vehicle = vehicles[(PlayerPrefs.GetInt("Tractor"))-1].gameObject;
				driveScript = Vehicle.GetComponent<DriveScript>();
			}else
			{
				// If VehicleSwitch is neither 0 nor 1, both Vehicle and driveScript keep their
				// Inspector values.
				if(PlayerPrefs.GetInt("VehicleSwitch") == 0)
				{
					Vehicle = Harvester[(PlayerPrefs.GetInt("Harvester"))-1].gameObject;
					driveScript = Vehicle.GetComponent<DriveScript>();
				}
				
			}
		}
		
		
	}

}
