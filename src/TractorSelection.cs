using UnityEngine;
using UnityEngine.UI;

public class TractorSelection : MonoBehaviour {

	public GameObject[] Tractors;

	public GameObject Tractor1Specs;
	public GameObject Tractor2Specs;
	public GameObject Tractor3Specs;
	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject unlockDialogue;
	public GameObject yesBtn;
	public GameObject noBtn;
	public GameObject BuyBtn;
	/// <summary>
	/// Resets the stored Tractor choice to 1, the first tractor, on every scene load, so Set always
	/// shows it with the left button hidden.
	/// </summary>
	void Start () {
	
		PlayerPrefs.SetInt ("Tractor", 1);
		Set ();
	}
	

	void Update () {
	}

	public void LeftButton()
	{
	}
	
	public void RightButton()
	{
	}

	public void NextButton()
	{


		Application.LoadLevel ("LevelSelection");
	}

	public void HomeButton()
	{
		Application.LoadLevel ("Main Menu");
	}

	public void BuyButton()
	{
		unlockDialogue.SetActive (true);
	}

	public void yesButton()
	{

	}

	public void noButton()
	{

	}

	public void Set()
	{
		if(PlayerPrefs.GetInt ("Tractor") == 1)
		{
			leftBtn.SetActive(false);
			Tractors [0].gameObject.SetActive (true);
		}
	
	}
}
