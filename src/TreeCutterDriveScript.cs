/*
 * Drives a wheeled tree-cutting vehicle, and picks up and drops trees with it. Update turns
 * accelerator, enginePower and engineStart (written by TouchRace) into motor power, or reads the
 * keyboard in the Windows editor. It steers colliders 0–1 and meshes 8–9, brakes or drives
 * colliders 2–3, and spins meshes 4–7 from collider 2's rpm. While the cut or release button is
 * held, the holders swing, and OnTriggerStay parents or unparents a touching "tree". Each release
 * of a held tree counts one drop and starts waitForTreeFall.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TreeCutterDriveScript : MonoBehaviour {

	public Transform[] wheels;
	public float enginePower = 30.0f;
	public float engineStart = 1.0f;
	public float power = 0.0f;
	public float brake = 0.0f;
	public float maxSteer  = 25.0f;
	public float steer  = 0.0f;
	public float busSpeed;
	public float divider = 10.0f;
	
	public bool raceOn = false;
	public Vector3 centerOfMass;
	
	public float accelerator;
	public Text vehicleSpeed;
	
	public GameObject cutter;
	public GameObject rightHolder;
	public GameObject leftHolder;
	public AudioClip ignition;
	public AudioClip idle;
	
	private bool isBtnPress;
	private bool isReleasePress;
	private int Platform;
	
	private GameObject Tree;
	private GameObject gameplay;
	public GameObject landClearDialogue;
	private GameObject hudCameraObj;
	[HideInInspector]
	public HudCameraScript hudScript;
	[HideInInspector]
	public TouchRace touchRaceScript;
	public GameObject helpBackground;
	public GameObject[] objectives;
	private int count;
	// Use this for initialization

	void Start () {

		// Plays the ignition clip now, and Delay switches to the idle clip after one second.
		audio.clip = ignition;
		audio.Play ();
		StartCoroutine ("Delay");
		// The platform is stored as an int so Update can compare it with
		// RuntimePlatform.WindowsEditor.
		Platform = (int)Application.platform;
		// Needs a scene object named HudCamera that carries both TouchRace and HudCameraScript.
		hudCameraObj = GameObject.Find("HudCamera");
		touchRaceScript = hudCameraObj.GetComponent<TouchRace>();
		hudScript = (HudCameraScript)hudCameraObj.GetComponent ("HudCameraScript");
		hudScript.arrowButton ();
		
		
	}
	
	// Update is called once per frame
	void Update () {

		
		transform.gameObject.rigidbody.centerOfMass = centerOfMass;

		// With Tilt set to 1, steering comes from the accelerometer: x = 0.5 gives 0.5 × 25 = 12.5
		// degrees.
		if(PlayerPrefs.GetInt("Tilt") == 1)
		{
			steer = (Input.acceleration.x*(maxSteer));
		}
		
			// For example, accelerator 1 × enginePower 30 × engineStart 1 gives 30, and the brake
			// pedal's -1 gives -30, which drives in reverse.
			power = accelerator*enginePower*engineStart;
		// In the editor, the input axes replace both power and steer, and space applies the brake.
		if(Platform == (int)RuntimePlatform.WindowsEditor)
		{
			power = Input.GetAxis ("Vertical")*enginePower;
			steer = Input.GetAxis ("Horizontal")*(maxSteer);
			
			if(Input.GetKey ("space"))
			{
				applyBreak ();
			}else
			{
				releaseBreak ();
			}
		}
		
		GetCollider(0).steerAngle = steer;
		GetCollider(1).steerAngle = steer;
		getWheel(8).transform.localRotation = Quaternion.Euler (0, steer, 0);
		getWheel(9).transform.localRotation = Quaternion.Euler (0, steer, 0);

		// While braking, all four colliders get brake torque and the driven rear pair (2 and 3)
		// lose motor torque.
		if(brake>0)
		{
			GetCollider(0).brakeTorque = brake;
			GetCollider(1).brakeTorque = brake;
			GetCollider(2).brakeTorque = brake;
			GetCollider(3).brakeTorque = brake;
			GetCollider(2).motorTorque = 0;
			GetCollider(3).motorTorque = 0;
		}else
		{
			GetCollider(0).brakeTorque = 0;
			GetCollider(1).brakeTorque = 0;
			GetCollider(2).brakeTorque = 0;
			GetCollider(3).brakeTorque = 0;
			GetCollider(2).motorTorque = power;
			GetCollider(3).motorTorque = power;
		}

		// The speed text shows the absolute value of rpm / 5 truncated to an int, so 252 rpm shows
		// "50".
		busSpeed = GetCollider(2).rpm;
		
		(vehicleSpeed).GetComponent<Text>().text =  ""+Mathf.Abs((int)(GetCollider(2).rpm/5));
			// Multiplying by 6 converts rpm to degrees per second (360° / 60 s), scaled by the
			// frame time.
			getWheel(4).transform.Rotate ((GetCollider(2).rpm*6)*Time.deltaTime,0,0);

		getWheel(5).transform.Rotate ((GetCollider(2).rpm*6)*Time.deltaTime,0,0);

		getWheel(6).transform.Rotate ((GetCollider(2).rpm*6)*Time.deltaTime,0,0);

		getWheel(7).transform.Rotate ((GetCollider(2).rpm*6)*Time.deltaTime,0,0);

		// While cut is held, the cutter spins at 500°/s and the holders close at 20°/s. The left
		// holder turns up toward 60°, and the >358 test admits angles wrapped below zero. The
		// right holder turns down toward 300°, and the <1 test lets it start from 0.
		if(isBtnPress)
		{
			cutter.transform.Rotate (0,500*Time.deltaTime,0);
			if(leftHolder.transform.localEulerAngles.y <= 60f || leftHolder.transform.localEulerAngles.y >358)
			{
				leftHolder.transform.Rotate(0,20*Time.deltaTime,0);
				
				if(leftHolder.transform.localEulerAngles.y >= 60f)
				{


				}
			}

			if (rightHolder.transform.localEulerAngles.y >=300 || rightHolder.transform.localEulerAngles.y < 1)
			{
				rightHolder.transform.Rotate(0,-20*Time.deltaTime,0);
				
			}


		}

		// While release is held, the left holder turns back while its angle is between 0 and 358,
		// and the right holder turns back while its angle is above 1.
		if(isReleasePress)
		{

			if(leftHolder.transform.localEulerAngles.y > 0)
			{
			if(leftHolder.transform.localEulerAngles.y < 358)
			{
				leftHolder.transform.Rotate(0,-20*Time.deltaTime,0);
			}
			}


			if (rightHolder.transform.localEulerAngles.y <= 360)
			{

				if(rightHolder.transform.localEulerAngles.y > 1)
				{
					rightHolder.transform.Rotate(0,20*Time.deltaTime,0);
				}
			}
		}
	}

	
	GameObject getWheel(int n)
	{
		return wheels[n].gameObject;
	}
	
	WheelCollider GetCollider(int n){
		
		return (WheelCollider)wheels[n].transform.gameObject.GetComponent ("WheelCollider");
	}

	public void applyBreak(){
		
		// For example, a mass of 2000 gives a brake torque of 100.
		brake  = (rigidbody.mass * 0.05f);
		
	}
	
	public void releaseBreak()
	{
		
		
		brake =  0;
		
		
	}

	IEnumerator Delay(){

		yield return new WaitForSeconds(1f);
		audio.clip = idle;
		audio.Play ();

	}

	void OnTriggerStay(Collider other)
	{

		// Trees are matched by the collider's name "tree". Parenting the tree makes it travel with
		// the vehicle, and Tree keeps it for the button handlers.
		if(other.collider.name == "tree")
		{
			if(isBtnPress)
			{
				other.transform.parent = this.gameObject.transform;
				Handheld.Vibrate ();
					Tree = other.gameObject;


			}
				
				 if(isReleasePress)
				{
					other.transform.parent = null;
				}

		}

	}

	public void onPointerDownCutBtn()
	{
		isBtnPress = true;
		// Acts only on a tree already parented by an earlier OnTriggerStay. It shows objective 1
		// and disables the tree's capsule collider.
		if (Tree != null && Tree.transform.IsChildOf (transform)) {
						objectives [1].SetActive (true);
		Tree.GetComponent<CapsuleCollider> ().enabled = false;
				}
	}

	public void onPointerUpCutBtn()
	{
		isBtnPress = false;
	}
	
	public void OnPointerDownReleaseBtn()
	{
		isReleasePress = true;
		// Restores the collider and makes the rigidbody non-kinematic so the tree falls. It tilts
		// the tree 2° on z, counts the drop and starts the timed check.
		if (Tree != null && Tree.transform.IsChildOf (transform)) {
			objectives [2].SetActive (true);
						count++;
			Tree.GetComponent<CapsuleCollider> ().enabled = true;
			Tree.GetComponent<Rigidbody> ().isKinematic = false;
						Tree.transform.localEulerAngles = new Vector3( Tree.transform.localEulerAngles.x,Tree.transform.localEulerAngles.y,2f);
			StartCoroutine("waitForTreeFall");
				}

	}
	
	public void OnPointerUpReleaseBtn()
	{
		isReleasePress = false;
	}
	
	public void help()
	{
				// Hides the help panel, shows the arrow buttons through hudScript, and shows
				// objective 0.
				helpBackground.SetActive (false);
				hudScript.arrowButton ();
		objectives [0].SetActive (true);
	}

	IEnumerator waitForTreeFall()
	{
		// Checked 8 s after a drop. A check that finds 6 or more drops pays 100, sets Level 1 and
		// pauses with timeScale 0, which holds the later checks until the dialogue's OK.
		yield return new WaitForSeconds (8f);

			if(count >= 6)
			{
				PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+100);
				PlayerPrefs.SetInt("Level",1);
			Time.timeScale = 0;
				landClearDialogue.SetActive(true);
			
			
	}
			// Tree is read after the 8 s wait, so this acts on the last tree picked up, which may
			// not be the one this check started for.
			Tree.GetComponent<Rigidbody> ().angularDrag = 7f;
			
	}
}
