/*
 * Drives the level menu: only the button for the saved Level is bright and clickable, and the
 * other buttons are dimmed and disabled. Any enabled button shows the loading screen and, after 2
 * seconds, an interstitial ad, then loads the scene for the saved Level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public Button[] levelButtons;
	public GameObject loading;
	void Awake ()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);

	}
	void Start ()
	{
		GoogleAnalytics.instance.LogScreen ("Level Selection");
		setAllButtonsInActive ();
		// Level indexes levelButtons directly, so it must be between 0 and 6.
		levelButtons[(PlayerPrefs.GetInt("Level"))].image.color = new Color(1, 1, 1, 1);
		levelButtons[(PlayerPrefs.GetInt("Level"))].GetComponent<Button>().enabled=true;
	}

	public void setAllButtonsInActive ()
	{
		// The loop is fixed at 7, so levelButtons needs at least seven entries.
		for (int i=0; i<7; i++) {
			levelButtons [i].image.color = new Color (1, 1, 1, 0.5f);
			levelButtons [i].GetComponent<Button> ().enabled = false;
		}
	}

	public void cutTreesBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void cultivateBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void sowBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void waterBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void sprayBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void harvestBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void sellBtn ()
	{
		loading.SetActive (true);
		StartCoroutine ("wait");
	}

	public void BackButton ()
	{
		Application.LoadLevel ("Vehicle Selection");
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds (2);
		AdmobAd.Instance().ShowInterstitialAd();
		// The scene comes from the saved Level, not from which button was pressed. Level 2, for
		// example, loads "Level3".
		Application.LoadLevel ("Level" + (PlayerPrefs.GetInt ("Level") + 1));
		AdsHandler.Instance.LoadAd();
		StopCoroutine("wait");
	}
}
