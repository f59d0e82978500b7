using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Drives the tractor or harvester through four wheel colliders and counts crop plants hit while a
/// tool works, then runs the loading, silo and end point steps of the level.
/// </summary>
public class DriveScript : MonoBehaviour {
	/// <summary>
	/// Indices 0 and 1 are steered colliders, 2 and 3 are driven colliders, 4 to 7 are spun visual
	/// wheels and 8 and 9 are small steered wheels, so at least ten entries are needed.
	/// </summary>
	public Transform[] wheels; 	// Declare a variable for our wheels
	public float enginePower = 30;	// Declare a variable controlling the power of our car	
	public float power;			// Declare a variable of the car Torque
	public float brake;			// Declare a variable for the brake power of the car
	public float steer;			// Declaere a variable controlling our steer angle
	public float engineStart = 1;
	public float busSpeed;
	public float maxSteer = 25;	// Let say the the maximum steer angle of our car is 25 degree
	public float divider = 10;
	/// <summary>
	/// Next count value at which the percentage text is refreshed; it moves up by 10 each time it
	/// is reached.
	/// </summary>
	public int counter = 10;
	public bool raceOn ;
	public float accelerator ;
	public Vector3 centerOfMass ;
	public Text percentageText ;
	public Text vehicleSpeed ;
	public string Machine ;
	public int machineActive ;
	public int count ;
	public int controlBtnPressed ;
	public AudioClip ignition ;
	public AudioClip idle ;
	private int Platform ;
	private GameObject gameplay;
	private GameObject hudCameraObj;
	[HideInInspector]
	public HudCameraScript hudScript;
	[HideInInspector]
	public TouchRace touchRaceScript;
	void  Start (){
		PlayerPrefs.SetInt("Enter", 0);
		audio.clip = ignition;
		audio.Play();
		StartCoroutine("Delay");
		// The Windows editor platform switches Update to keyboard axes, overriding the accelerator
		// and tilt input below.
		Platform = (int)(Application.platform) ;
		hudCameraObj = GameObject.Find("HudCamera");
		touchRaceScript = hudCameraObj.GetComponent<TouchRace>();
		hudScript = (HudCameraScript)hudCameraObj.GetComponent("HudCameraScript");
	}
	
	void  Update (){
		// Set every frame so inspector changes to centerOfMass take effect while driving.
		gameObject.transform.gameObject.rigidbody.centerOfMass = centerOfMass;
		if (controlBtnPressed == 1) {
			// Particles only emit while the driven wheel turns faster than 1 rpm; at exactly 1
			// neither branch runs and the emitter keeps its last state.
			if (busSpeed < 1){
				// The harvester emits from its own Particles child, while other vehicles use the
				// attached machine named by Machine.
				if(transform.name == "Harvester"+PlayerPrefs.GetInt("Harvester"))
					( transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = false;	
				else if(machineActive == 1)
					(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = false;	
			}
			else if(busSpeed > 1){
				if(transform.name == "Harvester"+PlayerPrefs.GetInt("Harvester"))
					( transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = true;	
				else if(machineActive == 1)
					(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = true;	
			}
		}
		if (PlayerPrefs.GetInt ("Tilt") == 1) {
			steer = (Input.acceleration.x * maxSteer) ;
		}
		// engineStart scales accelerator input, so a value of 0 leaves the car with no drive
		// torque.
		power = accelerator * enginePower * engineStart;            // Calculate and apply torque power to the car
		if (Platform == (int)RuntimePlatform.WindowsEditor) {
			power = Input.GetAxis ("Vertical") * enginePower;
			steer = Input.GetAxis ("Horizontal") * maxSteer;
			if (Input.GetKey ("space")) {
				applyBreak ();
			} else {
				releaseBreak ();
			}
		}
		GetCollider (0).steerAngle = steer;            // Applies steer to the wheelcolliders 
		GetCollider (1).steerAngle = steer;
		getWheel (8).transform.localRotation = Quaternion.Euler (0, steer, 0);	// Use to controll some small wheel
		// in our bus object and also rotate the wheel.
		getWheel (9).transform.localRotation = Quaternion.Euler (0, steer, 0);
		// While braking, motor torque on the driven wheels is zeroed so drive and brake never act
		// together.
		if (brake > 0) {
			GetCollider (0).brakeTorque = brake;
			GetCollider (1).brakeTorque = brake;
			GetCollider (2).brakeTorque = brake;
			GetCollider (3).brakeTorque = brake;
			GetCollider (2).motorTorque = 0;
			GetCollider (3).motorTorque = 0;
		} else {
			GetCollider (0).brakeTorque = 0;
			GetCollider (1).brakeTorque = 0;
			GetCollider (2).brakeTorque = 0;
			GetCollider (3).brakeTorque = 0;
			GetCollider (2).motorTorque = power;
			GetCollider (3).motorTorque = power;
		}
		// rpm * 6 turns revolutions per minute into degrees per second; times deltaTime gives
		// degrees for this frame, e.g. 60 rpm at 0.02 s gives 7.2 degrees.
		PlayerPrefs.SetFloat ("Rotatespeed", GetCollider (3).rpm*6*Time.deltaTime);
		busSpeed = GetCollider (2).rpm;
		// The shown speed is driven wheel rpm divided by 5 with the sign dropped, e.g. -150 rpm
		// shows 30.
		vehicleSpeed.GetComponent<Text>().text = "" + Mathf.Abs((int)(GetCollider (2).rpm / 5));
		getWheel(4).transform.Rotate(GetCollider (2).rpm *6*Time.deltaTime, 0, 0);
		getWheel(5).transform.Rotate(GetCollider (2).rpm*6*Time.deltaTime, 0, 0);
		getWheel(6).transform.Rotate(GetCollider (2).rpm*6*Time.deltaTime, 0, 0);
		getWheel(7).transform.Rotate(GetCollider (2).rpm*6*Time.deltaTime, 0, 0);
	}
	GameObject getWheel(int n)		// These function makes it easy for us to access to some
	{								// componenet in our objec without using (wheels[n]).gameobject every time
		return  ( wheels[n]).gameObject ;
	}

	WheelCollider GetCollider(int n) // It return the collider components of the wheel
	{								// colliders of our object
		return (wheels[n].transform.gameObject.GetComponent("WheelCollider")) as WheelCollider;
	}
	public void applyBreak(){			// apply brake to the vehicle
		// Brake torque grows with body mass, e.g. a 2000 mass gives 100.
		brake = rigidbody.mass * 0.05f;
	}
	public void releaseBreak(){		// release the brake
		brake = 0;
	}
	void OnTriggerEnter(Collider other) {
		if (other.collider.tag == "plants") {
			if((machineActive == 1 && controlBtnPressed == 1) || (gameObject.name == "Harvester"+PlayerPrefs.GetInt("Harvester") && controlBtnPressed == 1)){
				if(Machine != "Sprayer")
						other.collider.gameObject.SetActive(false);
				
				// count rises by 2 per plant, so the percentage text changes once count reaches
				// each multiple of 10 and shows count/10.
				if(count / counter == 1){
					percentageText.GetComponent<Text>().text = "" + count/10 ;
					counter += 10;
				}
				// count reaches 1000 after 500 plants, so the task end runs once, at the next plant.
				if(count == 1000){
					if(gameObject.name == "Harvester"+PlayerPrefs.GetInt("Harvester")){
						hudScript.toolButtons[0].SetActive(false);
						hudScript.toolButtons[1].SetActive(false);
						( transform.FindChild("Particles")).gameObject.SetActive(false);
						(transform.FindChild("Crop Loading Point")).gameObject.SetActive(true);
						// After harvesting, Machine becomes Trolley so the next stage treats this
						// vehicle as the hauling one.
						Machine = "Trolley";
					}
					// Pauses the game before the next task panel is shown; the end screen buttons
					// set timeScale back to 1.
					Time.timeScale = 0;
				
					hudScript.tasks();
				}
				count += 2;
			}
		}
		if (other.collider.name == "Crop Loading Point"){
			// Activate the next target if crop loading begins successfully
			PlayerPrefs.SetInt("NextTarget", PlayerPrefs.GetInt("NextTarget") + 1);
			// The vehicle is held still while the loading animations play; CropCount releases it
			// after 15 seconds.
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			(other.transform.parent.FindChild("crop")).animation.Play("Crop");
			(transform.parent.FindChild("Trolley").FindChild("wheat")).animation.Play("fillingwheat");	// Play the crop filling animation before load
			StartCoroutine("CropCount");						// start count
		}
		if (other.collider.name == "Silo Point"){
			PlayerPrefs.SetInt("NextTarget", PlayerPrefs.GetInt("NextTarget")+1);
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			(other.transform.GetChild(0)).gameObject.SetActive (true);
			(transform.parent.FindChild("Trolley").FindChild("wheat")).animation.Play("fillingwheat");	// Play the crop filling animation before load
			StartCoroutine("SiloPoint");
		}
		if(other.collider.name == "EndPoint"){
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			(transform.parent.FindChild("Trolley").FindChild("Body").GetChild(0)).gameObject.SetActive (true);
			(transform.parent.FindChild("Trolley").FindChild("wheat")).gameObject.SetActive(false);
			(transform.parent.FindChild("Trolley").FindChild("Body")).animation.Play("trolleylift");	// Play trolly lifting animation
			// Level 6 sells the crop and stays in the scene; any other level stores it, sets Level
			// to 6 and goes to level selection.
			if(PlayerPrefs.GetInt("Level") == 6)
				StartCoroutine("Sell");
			else
				StartCoroutine("Store");
		}	
	}
	
	/// <summary>
	/// Starts the working effects of the attached machine; cultivator and seed drill also start
	/// their skid sound.
	/// </summary>
	public void PerformAction(){
		if(Machine == "Cultivator" || Machine == "seeddril" ){
			(GameObject.Find (Machine).transform.FindChild("WheelCollider")).GetComponent<SkidSound>().skidding = 1;
			(GameObject.Find (Machine).transform.FindChild("WheelCollider")).GetComponent<SkidSound>().setSkid = true ;
			(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = true;
		}
		if(Machine == "water_tanker" || Machine == "Sprayer"){
			(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = true;
		}
	}
	
	/// <summary>
	/// Stops the same effects PerformAction starts, and the harvester's own particles.
	/// </summary>
	public void LeaveAction(){
		if(Machine == "Cultivator" || Machine == "seeddril" ){
			(GameObject.Find (Machine).transform.FindChild("WheelCollider")).GetComponent<SkidSound>().skidding = 0;
			(GameObject.Find (Machine).transform.FindChild("WheelCollider")).GetComponent<SkidSound>().setSkid = false;
			(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = false;
		}
		if(Machine == "water_tanker" || Machine == "Sprayer"){
			(GameObject.Find (Machine).transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = false;
		}
		if(gameObject.name == "Harvester"+PlayerPrefs.GetInt("Harvester"))
			( transform.FindChild("Particles")).GetComponent<ParticleEmitter>().emit = false;
	}
	/// <summary>
	/// Plays the ignition clip for one second before switching to the idle loop.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1);
		audio.clip = idle;
		audio.Play();
	}
		// Deactive the target after crop are loaded into the trolley
	IEnumerator CropCount()
	{
		yield return new WaitForSeconds(15);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		((transform.parent.FindChild("Harvester" + PlayerPrefs.GetInt("Harvester")).FindChild("crop")).GetChild(0)).gameObject.SetActive(false);
		(transform.parent.FindChild("Harvester" + PlayerPrefs.GetInt("Harvester")).FindChild("Crop Loading Point")).gameObject.SetActive(false);
		(transform.parent.FindChild("EndPoint")).gameObject.SetActive (true);
	}
	// Silo point coroutine
	IEnumerator SiloPoint()
	{
		yield return new WaitForSeconds(15);
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		GameObject.Find("Silo Point").gameObject.SetActive(false);
		(transform.parent.FindChild("EndPoint")).gameObject.SetActive (true);
	}
	/// <summary>
	/// Waits for the trolley lift animation before leaving the scene.
	/// </summary>
	IEnumerator Store()
	{
		yield return new WaitForSeconds(5);
		PlayerPrefs.SetInt("Level",6);
		Application.LoadLevel("Level Selection");
	}
	IEnumerator Sell()
	{
		yield return new WaitForSeconds(5);
		Machine = "Last";
		hudScript.tasks();
	}
}
