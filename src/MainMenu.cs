/*
 * Prepares the main menu and routes the Play action: Awake preloads an interstitial ad and
 * guarantees a starting balance, and Play picks the first scene from saved preferences.
 */
using UnityEngine;
using System.Timers;

public class MainMenu : MonoBehaviour {

	void Awake () {
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		// A missing key reads as 0, so any balance below 100, including a new player's, is raised
		// to 100.
		if (PlayerPrefs.GetInt ("TotalEarning") < 100) {
						PlayerPrefs.SetInt ("TotalEarning", 100);
				}
		// Keeps the screen from sleeping during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start () {
	}

	public void Play () {

		// An unset FirstTime reads as 0, which resets the level and every vehicle to 1 and starts
		// at Level1.
		if(PlayerPrefs.GetInt("FirstTime") == 0){
			PlayerPrefs.SetInt("Level", 0);
			PlayerPrefs.SetInt("Tractor", 1);
			PlayerPrefs.SetInt("Harvester", 1);
			PlayerPrefs.SetInt("Cultivator", 1);
			PlayerPrefs.SetInt("SeedDrill", 1);
			PlayerPrefs.SetInt("WaterTanker", 1);
			PlayerPrefs.SetInt("Sprayer", 1);
			PlayerPrefs.SetInt("Trolley", 1);
			Application.LoadLevel("Level1");
		}else{
			Application.LoadLevel("Vehicle Selection");
		}

	}
}
