using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End screen that shows the result, saves earnings, unlocks the next level and may ask for a
/// rating.
/// </summary>
public class GameOver : MonoBehaviour
{
	public GameObject crash;
	public GameObject timeUp ;
	public GameObject levelComplete ;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading ;
	public Text earningTxt,timeTxt;
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	public int totalEarning;
	RaycastHit hit;
	Ray myRay;

	void Awake()
	{

	}

	
	// Use this for initialization
	void Start () {
		// set title as per the level complete ,crash , and time up
		if(PlayerPrefs.GetString("GameOver") == "TimeUp")
		{
			timeUp.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("GameOver") == "Crash")
		{
			crash.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("GameOver") == "LevelComplete")
		{	// enabling new level afterletvel is complete
			// Unlocks only when the finished level is the highest unlocked, so replaying earlier
			// levels unlocks nothing.
			if(PlayerPrefs.GetInt("UnlockedLevel")==PlayerPrefs.GetInt("Level")){
			
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			if(PlayerPrefs.GetInt("RateUs") == 0)
			{
				dialog.SetActive(true);
			}
			if (PlayerPrefs.GetInt("Level") < 22 ) {
				levelComplete.SetActive (true);
				nextButton.SetActive (true);
			}
			// Level 21 also passes the check above; this hides the Next button again for it.
			if (PlayerPrefs.GetInt("Level") == 21 ) {
				levelComplete.SetActive (true);
				nextButton.SetActive (false);
			}
		}
		//Loading previous stored amount in a variable
		totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
		
		//Setting  total amount in player pref
		PlayerPrefs.SetInt("TotalEarning",totalEarning);
		//Show Earn Money and time
		timeTxt.text = " "+PlayerPrefs.GetInt("Time") + " Sec";
		earningTxt.text = " $ "+PlayerPrefs.GetInt("Earning");
	}

	void Update()
	{


	}
	void loadLevel(){
		Application.LoadLevel("Level"+ (PlayerPrefs.GetInt("Level") + 1));
	}
	
	public void MenuButton()
	{
		// Restores time scale, since the level may have been paused with timeScale 0.
		Time.timeScale = 1;

		loading.SetActive(true);

		Application.LoadLevel("Main Menu");

	}
	
	public void NextButton()
	{
		Time.timeScale = 1;

		loading.SetActive(true);
		// Level is raised before loadLevel reads it to build the scene name, e.g. 3 becomes 4 and
		// loads "Level5".
		PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
		loadLevel ();

	}
	
	public void RestartButton()
	{
		Time.timeScale = 1;

		loading.SetActive(true);
		loadLevel ();

	}
	public void RateusYesBtn()
	{
		PlayerPrefs.SetInt("RateUs",1);
		Application.OpenURL("market://details?id=com.example.tractorfarmersimulator2016");
		dialog.SetActive(false);
    }

	public void RateusNoBtn()
	{
		dialog.SetActive(false);
		
	}
	
}
