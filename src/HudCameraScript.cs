/*
 * Runs the in-level HUD for a farming scene. It enables the vehicle and machinery chosen in
 * PlayerPrefs, drains a fuel bar every frame, ramps engine pitch, and answers the menu, settings,
 * camera, hook and task buttons. Awake picks the vehicle before Start builds the UI and the first
 * camera preset, so Start can rely on Vehicle being set. PlayerPrefs holds the shared state, and
 * it persists into other scenes: Level, VehicleSwitch, TotalEarning, Tilt and FirstTime. The fuel
 * stop pauses play through Time.timeScale, and the fuel, task and OK handlers set it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HudCameraScript : MonoBehaviour
{
	public GameObject OutSideCamera;
	public Image fuel;
	public GameObject loading;
	public GameObject[] toolButtons;
	public GameObject insufficientCash;
	public Text TotalEarnig;
	/// <summary>
	/// Tracks which way arrowButton last animated the left, right and arrow controls, so each press
	/// plays the opposite clips.
	/// </summary>
	bool isArrowOut = true;
	public GameObject hook;
	public GameObject cultivatedLand;
	public GameObject[] taskCompleteSign;
	public GameObject land,arrow,leftBtn,rightBtn,optionBackground,optionsMenu,settingsMenu,settingBackBtn,volumeOnBtn,volumeOffBtn,quiteDialogue,fuelDialogue,treeCutter;
	public Button leftRightBtn,tiltbtn;
	[HideInInspector] public GameObject Vehicle;
	[HideInInspector] public GameObject CameraTarget;
	/// <summary>
	/// isPause stops the fuel drain in gameCalculation, and gameOver freezes timeBarValue.
	/// </summary>
	[HideInInspector] public bool isPause,gameOver;
	[HideInInspector] public int cameraPosition;
	/// <summary>
	/// Remaining fuel, which Update also uses as the fuel bar width in pixels. setLevelValues sets
	/// it to 92.
	/// </summary>
	[HideInInspector] public float mytime;
	[HideInInspector] public float timeBarValue,totalTime;
	[HideInInspector] public int earning;
	[HideInInspector] public TreeCutterDriveScript treeDriveScript;
	[HideInInspector] public DriveScript driveScript;
	[HideInInspector] public SmoothFollowCSharp2 smoothFollowScript;
	public GameObject[] Tractors,Harvesters,cultivators,seedDrills,waterTankers,sprayer,trolley;
	/// <summary>
	/// setVehicleActive takes the tractor when VehicleSwitch is 0 and the harvester when it is 1.
	/// Level 5 therefore starts on the harvester and other non-zero levels on the tractor.
	/// setMachinery runs first so that the chosen vehicles are active before one of them is driven.
	/// </summary>
	void Awake()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);

		smoothFollowScript =(SmoothFollowCSharp2) OutSideCamera.GetComponent("SmoothFollowCSharp2");
		if(PlayerPrefs.GetInt("Level") == 5)
		{
			PlayerPrefs.SetInt("VehicleSwitch", 1);
		}else{
			PlayerPrefs.SetInt("VehicleSwitch", 0);
		}
		setMachinery ();
		setVehicleActive ();
	}
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("Tilt") == 0) {
			leftRightBtn.image.color=new Color(1,1,1,1);
			tiltbtn.image.color=new Color(1,1,1,0.5f);
		}

		if (PlayerPrefs.GetInt ("Tilt") == 1) {
			leftRightBtn.image.color=new Color(1,1,1,0.5f);
			tiltbtn.image.color=new Color(1,1,1,1);
			leftBtn.SetActive(false);
			rightBtn.SetActive(false);
		}

		// Only an exact volume of 0 or 1 picks a button; any other value leaves both buttons as
		// placed in the scene.
		if (AudioListener.volume == 0) {
			volumeOnBtn.SetActive (false);
			volumeOffBtn.SetActive (true);
		}
		if (AudioListener.volume == 1) {
			volumeOnBtn.SetActive (true);
			volumeOffBtn.SetActive (false);
		}
		earning = 100;
		setLevelValues ();
		// Keeps the starting fuel so that timeBarValue is a fraction. With 92 and mytime at 46,
		// timeBarValue is about 0.5.
		totalTime = mytime;
		timeBarValue = 1;
		// switchCameraFunction applies preset 1 and advances to 2, so the first camera press gives
		// preset 2.
		cameraPosition=1;
		switchCameraFunction ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameCalculation ();
	    // The bar's width follows mytime: 92 pixels wide when full, shrinking to nothing, always 9
	    // pixels high.
	    fuel.rectTransform.sizeDelta = new Vector2 (mytime, 9);
		TotalEarnig.text = "" + PlayerPrefs.GetInt ("TotalEarning");
	}

	public void gameCalculation ()
	{
		if (!isPause) {
			// The drain is per frame and is not scaled by Time.deltaTime. 92 / 0.003 is about
			// 30667 frames, roughly 511 seconds at 60 fps. Update still runs at timeScale 0, so
			// this keeps draining unless isPause is set.
			mytime = mytime - 0.003f;
			if (!gameOver) {
				timeBarValue = ((mytime - Time.deltaTime) / totalTime);
			}
		}
		// Out of fuel pauses the whole game through timeScale once the dialogue opens. FuelYesButton
		// with enough cash sets it back to 1; FuelNoButton and OkButton do too as they leave.
		if (mytime <= 0 && !fuelDialogue.activeSelf) {
			fuelDialogue.SetActive (true);
			Time.timeScale = 0;
		}
		// The tree cutter reports raceOn through TreeCutterDriveScript, and the other vehicles
		// through DriveScript. Pitch rises 0.01 per frame to just above 2 while driving and falls
		// back toward 1 otherwise, about 100 frames each way.
		if (Vehicle != treeCutter) {
			if (Vehicle.audio.pitch <= 2 && driveScript.raceOn) {
				Vehicle.audio.pitch += 0.01f;
			}
			if (Vehicle.audio.pitch > 1 && !driveScript.raceOn) {
				Vehicle.audio.pitch -= 0.01f;
			}
		} else {
			if (Vehicle.audio.pitch <= 2 && treeDriveScript.raceOn) {
				Vehicle.audio.pitch += 0.01f;
			}
			if (Vehicle.audio.pitch > 1 && !treeDriveScript.raceOn) {
				Vehicle.audio.pitch -= 0.01f;
			}
		}
	}

	/// <summary>
	/// Rewards the task that matches the attached machine's name by advancing Level, adding cash to
	/// TotalEarning and showing that task's sign. Example: a Cultivator pays 150 and sets Level 2.
	/// "Last" pays 200 and sets Level back to 0.
	/// </summary>
	public void tasks()
	{

		if (driveScript.Machine == "Cultivator") {
			PlayerPrefs.SetInt("Level",2);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 150); 
			taskCompleteSign [1].SetActive (true);
		}
		if(driveScript.Machine == "seeddril")
		{
			PlayerPrefs.SetInt("Level",3);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 100); 
			taskCompleteSign[2].SetActive (true);
		}
		if(driveScript.Machine == "water_tanker")
		{
			PlayerPrefs.SetInt("Level",4);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 50);
			PlayerPrefs.SetInt("Watered", 1);
			taskCompleteSign[3].SetActive (true);
		}
		if(driveScript.Machine == "Sprayer")
		{
			PlayerPrefs.SetInt("Level",5);
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 150); 
			taskCompleteSign[4].SetActive (true);
		}
		if(driveScript.Machine == "Trolley")
		{
			print ("HI");
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 200);
			// The Trolley task leaves Level unchanged, unpauses, hides the land, and calls
			// setVehicleActive, which toggles to the other of tractor and harvester.
			Time.timeScale = 1;		
			land.SetActive (false);
			setVehicleActive ();
			// Sign index 7 is used, so taskCompleteSign needs at least eight entries.
			taskCompleteSign [7].SetActive (true);
		}
		if (driveScript.Machine == "Last") {
			PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 200);
			taskCompleteSign [6].SetActive (true);
			PlayerPrefs.SetInt("Level",0);
		} 
	}
	IEnumerator taskcomplete ()
	{
		yield return new WaitForSeconds (4f);
		StopCoroutine ("taskcomplete");
	}
	/// <summary>
	/// Sends the player to Vehicle Selection only on the first completion, which sets FirstTime.
	/// After that it goes to Level Selection.
	/// </summary>
	public void taskOkBtn ()
	{
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			PlayerPrefs.SetInt ("FirstTime", 1);
			Application.LoadLevel ("Vehicle Selection");
		} else {
			Application.LoadLevel ("Level Selection");		
		}
	}

	/// <summary>
	/// Refuel costs 50. With 120 saved, the total drops to 70, mytime returns to 92 through
	/// setLevelValues, and play resumes.
	/// </summary>
	public void FuelYesButton ()
	{
		if (PlayerPrefs.GetInt ("TotalEarning") >= 50) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - 50);
			fuelDialogue.SetActive (false);
			setLevelValues ();
			Time.timeScale = 1;
		} else {
			// The fuel dialogue stays open and timeScale stays 0, so the player must pay or leave.
			insufficientCash.SetActive (true);
		}
	}

	public void FuelNoButton ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Level Selection");
	}

	public void OkButton ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Level Selection");
	}
	public void playBusSound ()
	{
		Vehicle.audio.Play ();
	}

	public void stopBusSound ()
	{
		Vehicle.audio.Stop ();
	}

	public void BusStopFunction ()
	{
		driveScript.applyBreak ();
	}

	/// <summary>
	/// Shows the deactivate button in place of the activate one, and sets controlBtnPressed before
	/// PerformAction runs.
	/// </summary>
	public void MachineActivation ()
	{
		toolButtons [0].SetActive (false);
		toolButtons [1].SetActive (true);
		driveScript.controlBtnPressed = 1;
		driveScript.PerformAction ();
	}

	public void MachineDeactivation ()
	{
		toolButtons [0].SetActive (true);
		toolButtons [1].SetActive (false);
		driveScript.controlBtnPressed = 0;
		driveScript.LeaveAction ();
	}

	/// <summary>
	/// Plays the up or down clips depending on isArrowOut. Level 0 uses its own arrow clips.
	/// </summary>
	public void arrowButton ()
	{
		if (isArrowOut) {
			if (PlayerPrefs.GetInt ("Level") == 0) {
				leftBtn.transform.animation.Play ("buttonsUP");
				rightBtn.transform.animation.Play ("buttonsUP");
				arrow.transform.animation.Play ("vehicleAndControl");
			} else {
				leftBtn.transform.animation.Play ("buttonsUP");
				rightBtn.transform.animation.Play ("buttonsUP");
				arrow.transform.animation.Play ("vehicleSwitch");
			}
			isArrowOut = false;
		} else {
			if (PlayerPrefs.GetInt ("Level") == 0) {
				leftBtn.transform.animation.Play ("buttonsDown");
				rightBtn.transform.animation.Play ("buttonsDown");
				arrow.transform.animation.Play ("vehicleAndControlBack");
			} else {
				leftBtn.transform.animation.Play ("buttonsDown");
				rightBtn.transform.animation.Play ("buttonsDown");
				arrow.transform.animation.Play ("vehicleSwitchBack");
			}
			isArrowOut = true;
		}
	}

	/// <summary>
	/// Detaches the current machine. Seed drill, sprayer and cultivator hang on a FixedJoint and
	/// are made kinematic so they stay where dropped. Any other machine loses its CharacterJoint.
	/// </summary>
	public void Hook ()
	{
		if (driveScript.Machine == "seeddril" || driveScript.Machine == "Sprayer"|| driveScript.Machine == "Cultivator") {
			// GameObject.Find takes driveScript.Machine as the object name, so each scene object
			// must be named exactly like the Machine string.
			Destroy (GameObject.Find (driveScript.Machine).GetComponent ("FixedJoint"));
			GameObject.Find (driveScript.Machine).GetComponent<Rigidbody> ().isKinematic = true;
		} else {
			Destroy (GameObject.Find (driveScript.Machine).GetComponent ("CharacterJoint"));
		}
		driveScript.machineActive = 0;
		MachineDeactivation ();
		hook.SetActive (false);
		StartCoroutine ("Delay");
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so at timeScale 0 this delay does not finish. The machine
	/// is found by name before Machine is cleared, because the lookup needs that name.
	/// </summary>
	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (3f);
		GameObject.Find (driveScript.Machine).transform.FindChild ("MakeJoint").gameObject.SetActive (true);
		driveScript.Machine="";
		// Turns back on the vehicle's tenth child by position, so the order of the vehicle's
		// children matters.
		Vehicle.transform.GetChild (9).gameObject.SetActive (true);
	}

	public void optionsButton ()
	{
		optionBackground.SetActive (true);
	}

	public void settingButton ()
	{
		optionsMenu.SetActive (false);
		settingBackBtn.SetActive (true);
		settingsMenu.SetActive (true);
	}

	public void settingsBackButton ()
	{
		optionsMenu.SetActive (true);
		settingBackBtn.SetActive (false);
		settingsMenu.SetActive (false);
	}

	/// <summary>
	/// Saves Tilt as 1 so that Start restores tilt mode and hides the left and right buttons next
	/// time. leftRightbuttons saves 0.
	/// </summary>
	public void tilt ()
	{
		tiltbtn.image.color=new Color(1,1,1,1);
		leftRightBtn.image.color=new Color(1,1,1,0.5f);
		leftBtn.SetActive(false);
		rightBtn.SetActive(false);
		PlayerPrefs.SetInt ("Tilt", 1);
	}


	public void leftRightbuttons ()
	{
		tiltbtn.image.color=new Color(1,1,1,0.5f);
		leftRightBtn.image.color=new Color(1,1,1,1);
		leftBtn.SetActive(true);
		rightBtn.SetActive(true);
		PlayerPrefs.SetInt ("Tilt", 0);
	}
	
	/// <summary>
	/// Sets listener volume to 0 and shows the off button. soundOff sets it to 1 and shows the on
	/// button.
	/// </summary>
	public void soundOn ()
	{
		volumeOffBtn.SetActive (true);
		volumeOnBtn.SetActive (false);
		AudioListener.volume = 0;		
	}
	
	public void soundOff ()
	{
		volumeOffBtn.SetActive (false);
		volumeOnBtn.SetActive (true);
		AudioListener.volume = 1;		
	}

	public void Resume ()
	{
		optionBackground.SetActive (false);
	}

	public void Quit ()
	{
		optionBackground.SetActive (false);
		quiteDialogue.SetActive (true);
	}

	/// <summary>
	/// Setting FirstTime here means a later taskOkBtn goes to Level Selection rather than Vehicle
	/// Selection.
	/// </summary>
	public void quiteDialogueYesBtn ()
	{	
		loading.SetActive (true);
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			PlayerPrefs.SetInt ("FirstTime", 1);
		}
		StartCoroutine ("wait");
	}
	/// <summary>
	/// After 2 seconds it shows the interstitial that Awake loaded, then loads Vehicle Selection
	/// and asks AdsHandler to load an ad.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds (2);
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel ("Vehicle Selection");
		AdsHandler.Instance.LoadAd();
		StopCoroutine("wait");
	}

	public void quiteDialogueNoBtn ()
	{
		quiteDialogue.SetActive (false);
	}

	/// <summary>
	/// Level 0 always drives the tree cutter. Otherwise each call flips between tractor and
	/// harvester and writes the opposite VehicleSwitch for the next call. The idle vehicle gets its
	/// DriveScript disabled and is made kinematic so that it stays still.
	/// </summary>
	public void setVehicleActive ()
	{
		if (PlayerPrefs.GetInt ("Level") == 0) {
			print ("treeCutter");
			Vehicle = treeCutter.gameObject;
			treeDriveScript = Vehicle.GetComponent<TreeCutterDriveScript> ();
		} else if (PlayerPrefs.GetInt ("VehicleSwitch") == 0) {
			print ("tractor");
			// The Tractor and Harvester prefs are 1-based. An unset key reads 0, gives index -1
			// and throws.
			Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].gameObject.GetComponent<DriveScript> ().enabled = false;
			Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			Tractors [PlayerPrefs.GetInt ("Tractor") - 1].gameObject.GetComponent<DriveScript> ().enabled = true;
			Tractors [PlayerPrefs.GetInt ("Tractor") - 1].gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			Vehicle = Tractors [PlayerPrefs.GetInt ("Tractor") - 1].gameObject;
			driveScript = Vehicle.GetComponent<DriveScript> ();
			PlayerPrefs.SetInt("VehicleSwitch",1);
		} else {
			print ("harvester");
			Tractors [PlayerPrefs.GetInt ("Tractor") - 1].gameObject.GetComponent<DriveScript> ().enabled = false;
			Tractors [PlayerPrefs.GetInt ("Tractor") - 1].gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].gameObject.GetComponent<DriveScript> ().enabled = true;
			Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			Vehicle = Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].gameObject;
			driveScript = Vehicle.GetComponent<DriveScript> ();
			PlayerPrefs.SetInt("VehicleSwitch",0);
		}

		// Also makes the tree cutter's body non-kinematic, because the level 0 branch does not
		// touch Rigidbody.
		Vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		// Both checkVehicles calls come after Vehicle is reassigned, so they run against the new
		// vehicle.
		gameObject.GetComponent<TouchRace> ().checkVehicles ();
		OutSideCamera.GetComponent<SmoothFollowCSharp2> ().checkVehicles ();
	}

	/// <summary>
	/// Each machinery pref is a 1-based index into its array. A value of 0 or one past the array's
	/// length throws.
	/// </summary>
	public void setMachinery ()
	{
		Tractors [PlayerPrefs.GetInt ("Tractor") - 1].SetActive (true);
		Harvesters [PlayerPrefs.GetInt ("Harvester") - 1].SetActive (true);
		cultivators [PlayerPrefs.GetInt ("Cultivator") - 1].SetActive (true);
		seedDrills [PlayerPrefs.GetInt ("SeedDrill") - 1].SetActive (true);
		waterTankers [PlayerPrefs.GetInt ("WaterTanker") - 1].SetActive (true);
		sprayer [PlayerPrefs.GetInt ("Sprayer") - 1].SetActive (true);
		trolley [PlayerPrefs.GetInt ("Trolley") - 1].SetActive (true);
	}

	/// <summary>
	/// Each call applies the preset for cameraPosition and then advances it, wrapping from 6 back
	/// to 1. It looks up CameraTarget on the current Vehicle each time, so after a vehicle switch
	/// it follows the new one.
	/// </summary>
	public void switchCameraFunction ()
	{
		CameraTarget = Vehicle.transform.FindChild ("CameraTarget").gameObject;
		switch (cameraPosition) {
		case 1: 
			CameraTarget.transform.localRotation = Quaternion.Euler (25, 0, 0);
			smoothFollowScript.distance = 12;
			smoothFollowScript.height = 4;
			OutSideCamera.SetActive (true);
			cameraPosition++;
			break;

		case 2: 
			// Preset 2 keeps the rotation that preset 1 set and only moves closer and lower.
			smoothFollowScript.distance = 8;
			smoothFollowScript.height = 3;
			cameraPosition++;
			break;

		case 3: 
			CameraTarget.transform.localRotation = Quaternion.Euler (0, 80, 0);
			smoothFollowScript.distance = 14;
			smoothFollowScript.height = 3;
			cameraPosition++;
			break;

		case 4: 
			CameraTarget.transform.localRotation = Quaternion.Euler (0, -80, 0);
			smoothFollowScript.distance = 14;
			smoothFollowScript.height = 3;
			cameraPosition++;
			break;

		case 5: 
			CameraTarget.transform.localRotation = Quaternion.Euler (25, 0, 0);
			smoothFollowScript.distance =21;
			smoothFollowScript.height = 7;
			cameraPosition++;
			break;

		case 6: 
			CameraTarget.transform.localRotation = Quaternion.Euler (0, 0, 0);
			smoothFollowScript.distance = 2;
			smoothFollowScript.height = 15;
			cameraPosition = 1;
			break;
			
		}
	}

	/// <summary>
	/// Every level from 0 to 6 gets 92 units of fuel. Any other Level leaves mytime unchanged.
	/// </summary>
	private void setLevelValues ()
	{
		switch (PlayerPrefs.GetInt ("Level")) {
		case 0:
			mytime = 92f;
			break;
			
		case 1: 
			mytime = 92f;
			break;
			
		case 2: 
			mytime = 92f;
			break;
			
			
		case 3: 
			mytime = 92f;
			break;
			
		case 4: 
			mytime = 92f;
			break;
			
			
		case 5: 
			mytime = 92f;
			break;
			
		case 6: 
			mytime = 92f;
			break;	
		}	
	}
}
