/*
 * Runs the vehicle selection screen, including buying locked vehicles. Every frame, Update shows
 * the arrows that fit selectedVehicle's place in List. It calls setLocks, which uses the
 * Vehicle1..3 flags to choose between the buy and select buttons, and it refreshes the earnings
 * text. The arrows change the index and show one model with its specs. Next either stores the
 * choice and loads level selection, or, for a locked vehicle, slides in the unlock dialog.
 * yesButton buys the vehicle with TotalEarning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class VehicleSelection : MonoBehaviour {

	public Camera HudCamera;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject backButton;
	public GameObject selectButton;
	public Text totalEarningTxt;

	public GameObject unlockDialog;
	public GameObject unlockDialogYesButton;
	public GameObject unlockDialogNoButton;

	public GameObject insuficientCash;
	public GameObject OkButton;

	private bool isLocked;

	public GameObject buyBtn;
	public GameObject[] List;

	// Specifications
	public int Vehicle2Price;
	public int Vehicle3Price;

	public int selectedVehicle;
	public GameObject camera;

	public Transform[] Car_Specs;
	void Start () {

		// Every visit marks the first vehicle as owned and sets Level to 1.
		PlayerPrefs.SetInt ("Vehicle1",1);
		isLocked = false;
		totalEarningTxt.text = " $ "+ PlayerPrefs.GetInt("TotalEarning") +"";
	
		PlayerPrefs.SetInt ("Level", 1);
		// When the stored volume is 0, audio is muted for 2 s and then set back to 1.
		if(PlayerPrefs.GetInt("volume") == 0)
		{
			StartCoroutine("Delay");
		}
	}

	IEnumerator Delay()
	{
		AudioListener.volume = 0;

			yield return new WaitForSeconds(2f);

		AudioListener.volume = 1;
	}
	// Update is called once per frame
	void Update () {
		// With three entries, index 1 shows both arrows and index 0 hides the left one. With a
		// single entry, the last check wins, so left shows and right hides.
		setLeftRightButtons (selectedVehicle, 0, List.Length-1);

		// setLocks recomputes isLocked every frame, so NextButton sees the state of the index
		// currently shown.
		setLocks ();

		totalEarningTxt.text = " $ "+ PlayerPrefs.GetInt("TotalEarning") +"";

	}



	void setLeftRightButtons(int number,int min,int max)
	{

		if(number != min && number != max)
		{
			rightButton.SetActive(true);
			leftButton.SetActive(true);
		}

		if(number == min)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
		}

		if(number == max)
		{
			rightButton.SetActive(false);
			leftButton.SetActive(true);
		}
	}


	void showDialogs()
	{
		

		// The dialog slides in only when the vehicle is affordable and not yet owned; otherwise
		// Next does nothing. Index 1 uses Vehicle2Price and index 2 uses Vehicle3Price.
		if(selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price && PlayerPrefs.GetInt("Vehicle2") == 0)
		{

			iTween.MoveTo(unlockDialog, iTween.Hash(
				"y", -1f,
				"easeType", iTween.EaseType.easeOutBack,
				"loopType", iTween.LoopType.none,
				"time", 1.0f));
			return;
		}
		
		if(selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price && PlayerPrefs.GetInt("Vehicle3") == 0)
		{
			
			iTween.MoveTo(unlockDialog, iTween.Hash(
				"y", -1f,
				"easeType", iTween.EaseType.easeOutBack,
				"loopType", iTween.LoopType.none,
				"time", 1.0f));
			return;
		}
	}
	
	void unlockFunction()
	{
		
		if(selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle2Price)
		{
			// For example, earnings of 500 and a price of 300 leave 200, and Vehicle2 is marked
			// owned.
			PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")-Vehicle2Price);
			PlayerPrefs.SetInt ("Vehicle2", 1);
			isLocked = true;
			
		}else
			if(selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") <= Vehicle2Price)
			{
				
				// This shows the insufficient-cash panel, and OKButton hides it again.
				insuficientCash.SetActive(true);
				return;
			}
		
		if(selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") >= Vehicle3Price)
		{
			PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")-Vehicle3Price);
			PlayerPrefs.SetInt ("Vehicle3", 1);
			isLocked = true;
			
		}else
			if(selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") <= Vehicle3Price)
			{
				
				insuficientCash.SetActive(true);
				return;
			}
		
	}
	
	
	void setLocks()
	{

		// Each call starts from no buy button and unlocked, and selectButton is left as it was for
		// indexes above 2.
		buyBtn.SetActive (false);
		isLocked = false;
		if(selectedVehicle == 0)
		{
			if(PlayerPrefs.GetInt("Vehicle1") == 0)
			{
				buyBtn.SetActive (true);
				selectButton.SetActive (false);
				isLocked = true;
			}else
				if(PlayerPrefs.GetInt("Vehicle1") == 1)
				{
					buyBtn.SetActive (false);
					selectButton.SetActive (true);
					isLocked = false;
				}
		}
		
		
		if(selectedVehicle == 1)
		{
			if(PlayerPrefs.GetInt("Vehicle2") == 0)
			{
				buyBtn.SetActive (true);
				selectButton.SetActive (false);
				isLocked = true;
			}else
				if(PlayerPrefs.GetInt("Vehicle2") == 1)
				{
					buyBtn.SetActive (false);
					selectButton.SetActive (true);
					isLocked = false;
				}
		}
		
		if(selectedVehicle == 2)
		{
			if(PlayerPrefs.GetInt("Vehicle3") == 0)
			{
				buyBtn.SetActive (true);
				selectButton.SetActive (false);
				isLocked = true;
			}else
				if(PlayerPrefs.GetInt("Vehicle3") == 1)
				{
					buyBtn.SetActive (false);
					selectButton.SetActive (true);
					isLocked = false;
				}
		}
	}



	void setAllGameObjectFalse(GameObject[] mlist)
	{
		for(int i =0;i<mlist.Length;i++)
		{
			mlist[i].gameObject.SetActive (false);
			// Parks each model at a fixed local position. Car_Specs needs at least as many entries
			// as the list passed in.
			mlist[i].gameObject.transform.localPosition = new Vector3(204.34f,2.66f,258.26f);
			Car_Specs[i].gameObject.SetActive (false);
		}
	}
	void setGameObjectActive(GameObject[] mlist,int n)
	{
		Car_Specs [n].gameObject.SetActive (true);
		mlist[n].gameObject.SetActive (true);
	}

	public void LeftButton()
	{

		// There is no bounds check here, because setLeftRightButtons hides the arrow at each end
		// of List.
		selectedVehicle--;
		setAllGameObjectFalse (List);

		setGameObjectActive(List,selectedVehicle);
	}

	public void RightButton()
	{
		selectedVehicle++;
		setAllGameObjectFalse (List);
		setGameObjectActive(List,selectedVehicle);
	}

	public void NextButton()
	{

		if (isLocked) {
			showDialogs();
		} else {

			// Stored starting at 1, so index 0 is saved as 1.
			PlayerPrefs.SetInt ("Vehicle", (selectedVehicle + 1));
			Application.LoadLevel ("Level Selection");
		}
		
	}

	public void HomeButton()
	{
		Application.LoadLevel ("Main Menu");
	}

	public void BuyButton()
	{
		unlockDialog.SetActive (true);
	}

	public void yesButton()
	{
		
		unlockFunction ();
		// Update rewrites this text in its own " $ n" format on the next frame.
		totalEarningTxt.text = " "+ PlayerPrefs.GetInt("TotalEarning") +" $";
		unlockDialog.SetActive (false);
	}
	
	public void noButton()
	{
		
		unlockDialog.SetActive (false);
	}

	public void OKButton()
	{
		insuficientCash.SetActive (false);
	}
}
