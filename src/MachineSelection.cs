/*
 * Drives a vehicle selection screen: the player picks a category with one of eight buttons, steps
 * through that category's vehicles with left and right arrows, buys locked ones from a stored
 * balance and marks one per category as the vehicle to use. All lasting state lives in
 * PlayerPrefs: "TotalEarning" holds the balance, keys such as "Tractor2" record ownership, and
 * keys such as "Tractor" hold the chosen vehicle number, which is the index plus one. The fields
 * machine and selectedVehicle carry the current category and index between the button handlers and
 * Update, which redraws the balance, price, arrows and Buy/Select buttons from them every frame. A
 * category handler sets machine so that the arrow handlers index the matching arrays. A purchase
 * runs BuyButton, then unlockDialogueYesBtn, then unlockFunction, and the next frame's setLocks
 * shows the result. NextButton shows the loading screen, and after two seconds an interstitial ad
 * is shown and the level selection scene is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Expects every inspector array to be filled. Tractors, harvesters and their icons and specs need
/// at least three entries each, the other five categories need at least two, and machineButtons
/// needs eight, because the reset helpers index these fixed counts.
/// </summary>
public class MachineSelection : MonoBehaviour 
{
		/// <summary>
		/// Buttons for machines
		/// </summary>
		public GameObject rightButton;

		public GameObject leftButton;
		/// <summary>
		/// setLocks shows Buy and Select as an exclusive pair, depending on whether the vehicle on
		/// show is owned.
		/// </summary>
		public GameObject buyBtn;
		public GameObject selectBtn;
		/// <summary>
		/// Current category key. Only the exact strings "tractor", "harvester", "cultivator",
		/// "seeddrill", "waterTanker", "sprayer", "trailer" and "treeCutter" are matched, so any
		/// change to a spelling must be made in every method that compares it.
		/// </summary>
		private string machine;
		/// <summary>
	/// Vehicle Unlocking Menu
		/// </summary>

		public GameObject unlockDialogue;
		/// <summary>
		/// Opened by unlockFunction when a purchase does not go through, and closed by
		/// insufficientCashOKBtn.
		/// </summary>
		public GameObject insufficientCashDialogue;

		/// <summary>
		/// Index into the current category's vehicle, icon and spec arrays. The category buttons
		/// reset it to 0 and the arrow handlers move it by one.
		/// </summary>
		public int selectedVehicle;

		/// <summary>
		/// Vehicle Unlocking Prices
		/// </summary>
		public int tractor2Price,tractor3Price,harvester2Price,harvester3Price,cultivator2Price,seeder2Price,waterTanker2Price,sprayer2Price,trailer2Price;

		/// <summary>
		/// Total Earning Text
		/// </summary>
		public Text totalEarning;

		/// <summary>
		/// Text for machine prices
		/// </summary>
		public Text machinePrices;

		/// <summary>
		/// Loading Screen
		/// </summary>
		public GameObject loading;

		/// <summary>
		/// Vehicle Selection
		/// </summary>
		public Button[] machineButtons;
		/// <summary>
		/// Vehicle models per category, parallel by index to the matching icon and spec arrays, so
		/// index 1 of tractors, tractorIcons and tractorSpecs all refer to the same vehicle.
		/// </summary>
		public GameObject[] tractors,harvesters,cultivaotrs,seeders,waterTankers,sprayers,trailers;
		public GameObject treeCutter;
		/// <summary>
		/// On each icon, child 0 is switched on to mark the chosen vehicle, and setLocks switches
		/// child 1 off once the vehicle is owned.
		/// </summary>
		public GameObject[] tractorIcons,harvesterIcons,cultivatorIcons,seederIcons,waterTankerIcons,sprayerIcons,trailerIcons;
		public GameObject treeCutterIcon;
		/// <summary>
		/// Spec panels, of which the helpers below keep only the current vehicle's panel visible.
		/// </summary>
		public GameObject[] tractorSpecs,harvesterSpecs,cultivatorSpecs,seederSpecs,waterTankerSpecs,sprayerSpecs,trailerSpecs;
		public GameObject treeCutterSpecs;


		void Awake()
		{

		// Requests an interstitial early so that one can be ready when the wait coroutine shows it
		// after NextButton.
		AdmobAd.Instance().LoadInterstitialAd(true);
		}
		void Start()
		{
			GoogleAnalytics.instance.LogScreen ("Vehicle Selection");
			// Marks the first vehicle of each category as owned on every scene start, so setLocks
			// never offers Buy at index 0. These ownership keys are spelled differently from the
			// selection keys below (for example "SeedDril1" against "SeedDrill" and "Trailer1"
			// against "Trolley"). setLocks and unlockFunction read these exact spellings.
			PlayerPrefs.SetInt ("Tractor1",1);
			PlayerPrefs.SetInt ("Harvester1",1);
			PlayerPrefs.SetInt ("Cultivator1",1);
			PlayerPrefs.SetInt ("SeedDril1",1);
			PlayerPrefs.SetInt ("waterTanker1",1);
			PlayerPrefs.SetInt ("Sprayer1",1);
			PlayerPrefs.SetInt ("Trailer1",1);

				// Resets every category's chosen vehicle to number 1 on each scene start,
				// overwriting any earlier choice. SelectButton later writes picks to these same
				// keys.
				PlayerPrefs.SetInt ("Tractor", 1);
				PlayerPrefs.SetInt ("Harvester", 1);
				PlayerPrefs.SetInt ("Cultivator", 1);
				PlayerPrefs.SetInt ("SeedDrill", 1);
				PlayerPrefs.SetInt ("WaterTanker", 1);
				PlayerPrefs.SetInt ("Sprayer", 1);
				PlayerPrefs.SetInt ("Trolley", 1);
		

			// Starts on the tractor category. selectedVehicle is not reset here.
			machine="tractor";	
		}
		void Update()
		{
		// The balance is read from PlayerPrefs again every frame, so a purchase made in
		// unlockFunction appears on the next frame with no extra call.
		totalEarning.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("TotalEarning");
		// Runs before the category blocks so that Buy and Select match the ownership of the
		// current index on every frame.
		setLocks();
			#region Tractor
		// Arrow visibility comes from the index and the array length. With three tractors and
		// selectedVehicle 2, max is 2, so Right hides and Left shows.
		if (machine == "tractor")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,tractors.Length - 1);

			// Index 0 always shows "00" because the first vehicle is owned from Start. Indexes 1
			// and 2 show tractor2Price and tractor3Price.
			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  tractor2Price;

			}
			if (selectedVehicle == 2 )
			{
				machinePrices.GetComponent<Text>().text = "" + tractor3Price;

			}

		}
			#endregion

		#region Harvester
		// Same three-vehicle layout as the tractors, with harvester2Price and harvester3Price at
		// indexes 1 and 2.
		if (machine == "harvester")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,harvesters.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  harvester2Price;

			}
			if (selectedVehicle == 2 )
			{
				machinePrices.GetComponent<Text>().text = "" + harvester3Price;

			}

		}
			#endregion

		#region Cultivator
		// Cultivators and the categories after them have two vehicles each, so only index 1 has a
		// price.
		if (machine == "cultivator")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,cultivaotrs.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  cultivator2Price;

			}

		}
			#endregion

		#region Seeder
		if (machine == "seeddrill")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,seeders.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  seeder2Price;

			}

		}
			#endregion

		#region waterTanker
		if (machine == "waterTanker")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,waterTankers.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  waterTanker2Price;

			}

		}
			#endregion

		#region Sprayer
		if (machine == "sprayer")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,sprayers.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  sprayer2Price;

			}

		}
			#endregion

		#region Trailer
		if (machine == "trailer")
		{
			// Vehicle Selection
			setLeftRightButtons(selectedVehicle,0,trailers.Length - 1);

			if (selectedVehicle == 0 )
			{
				machinePrices.GetComponent<Text>().text = "00" ;

			}
			if (selectedVehicle == 1 )
			{
				machinePrices.GetComponent<Text>().text = "" +  trailer2Price;

			}

		}
		#endregion

		#region treeCutter
		// The tree cutter is a single vehicle with no price, so both arrows are hidden and
		// machinePrices keeps whatever text the previous category left.
		if (machine == "treeCutter")
		{
			leftButton.SetActive(false);
			rightButton.SetActive(false);
		}
		#endregion
		}
		/// <summary>
		/// Stores the vehicle on show as the category's choice by writing selectedVehicle + 1 to
		/// the category key; for example, index 2 stores 3 under "Tractor". It then turns on child
		/// 0 only on that vehicle's icon. No ownership check is made here; Select is visible only
		/// when setLocks finds the vehicle owned. The tree cutter has no branch, so nothing is
		/// written for it.
		/// </summary>
		public void SelectButton()
		{
		#region Tractor
		if (machine == "tractor")
			{
					if(selectedVehicle==0)
					{
					PlayerPrefs.SetInt("Tractor",1);
					tractorIcons [0].transform.GetChild (0).gameObject.SetActive (true);
					tractorIcons [1].transform.GetChild (0).gameObject.SetActive (false);
					tractorIcons [2].transform.GetChild (0).gameObject.SetActive (false);
					}

					if(selectedVehicle==1)
					{
						PlayerPrefs.SetInt("Tractor",2);
						tractorIcons [0].transform.GetChild (0).gameObject.SetActive (false);
						tractorIcons [1].transform.GetChild (0).gameObject.SetActive (true);
						tractorIcons [2].transform.GetChild (0).gameObject.SetActive (false);
					}

					if(selectedVehicle==2)
					{
						PlayerPrefs.SetInt("Tractor",3);
						tractorIcons [0].transform.GetChild (0).gameObject.SetActive (false);
						tractorIcons [1].transform.GetChild (0).gameObject.SetActive (false);
						tractorIcons [2].transform.GetChild (0).gameObject.SetActive (true);
					}


			}
			#endregion

			#region Harvester
		if (machine == "harvester")
			{
			if(selectedVehicle==0)
			{
				PlayerPrefs.SetInt("Harvester",1);
				harvesterIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				harvesterIcons [1].transform.GetChild (0).gameObject.SetActive (false);
				harvesterIcons [2].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				PlayerPrefs.SetInt("Harvester",2);
				harvesterIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				harvesterIcons [1].transform.GetChild (0).gameObject.SetActive (true);
				harvesterIcons [2].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==2)
			{
				PlayerPrefs.SetInt("Harvester",3);
				harvesterIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				harvesterIcons [1].transform.GetChild (0).gameObject.SetActive (false);
				harvesterIcons [2].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion

			#region Cultivator
		if (machine == "cultivator")
			{
			
			if(selectedVehicle==0)
			{
				PlayerPrefs.SetInt("Cultivator",1);
				cultivatorIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				cultivatorIcons [1].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				PlayerPrefs.SetInt("Cultivator",2);
				cultivatorIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				cultivatorIcons [1].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion
		#region Seeder
		if (machine == "seeddrill")
			{
			if(selectedVehicle==0)
			{
				PlayerPrefs.SetInt("SeedDrill",1);
				seederIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				seederIcons [1].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				// The seeder choice is stored under "SeedDrill", while ownership is read from
				// "SeedDril1" and "SeedDril2".
				PlayerPrefs.SetInt("SeedDrill",2);
				seederIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				seederIcons [1].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion

		#region WaterTanker
		if (machine == "waterTanker")
			{
			if(selectedVehicle==0)
			{
				PlayerPrefs.SetInt("WaterTanker",1);
				waterTankerIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				waterTankerIcons [1].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				PlayerPrefs.SetInt("WaterTanker",2);
				waterTankerIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				waterTankerIcons [1].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion

		#region Sprayer
		if (machine == "sprayer")
			{
			
			if(selectedVehicle==0)
			{
				PlayerPrefs.SetInt("Sprayer",1);
				sprayerIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				sprayerIcons [1].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				PlayerPrefs.SetInt("Sprayer",2);
				sprayerIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				sprayerIcons [1].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion

		#region Trailer
		if (machine == "trailer")
			{
			
			if(selectedVehicle==0)
			{
				// The trailer choice is stored under "Trolley", the key Start also resets, not
				// under the "Trailer" ownership keys.
				PlayerPrefs.SetInt("Trolley",1);
				trailerIcons [0].transform.GetChild (0).gameObject.SetActive (true);
				trailerIcons [1].transform.GetChild (0).gameObject.SetActive (false);
			}
			
			if(selectedVehicle==1)
			{
				PlayerPrefs.SetInt("Trolley",2);
				trailerIcons [0].transform.GetChild (0).gameObject.SetActive (false);
				trailerIcons [1].transform.GetChild (0).gameObject.SetActive (true);
			}
			}
			#endregion
		}
		/// <summary>
		/// Opens the confirmation dialogue. Nothing is spent until unlockDialogueYesBtn runs.
		/// </summary>
		public void BuyButton ()
		{
		unlockDialogue.SetActive (true);
		}
		/// <summary>
		/// Closes the dialogue before unlockFunction runs, since unlockFunction may open the
		/// insufficient cash dialogue in its place.
		/// </summary>
		public void unlockDialogueYesBtn()
		{
		unlockDialogue.SetActive (false);
		unlockFunction ();
		}
		public void unlockDialogueNoBtn()
		{
		unlockDialogue.SetActive (false);
		}

		public void insufficientCashOKBtn()
		{
		insufficientCashDialogue.SetActive (false);
		}
	

		/// <summary>
		/// Steps back one vehicle, hides every model and spec panel, then shows only the new index
		/// for the current category. The index stays in range because Update hides the Left arrow
		/// at index 0; this method does not check it.
		/// </summary>
		public void leftBtn()
		{
		selectedVehicle--;
		setAllMachinesFalse ();
		setAllMachineSpecsInActive();
		if (machine == "tractor") {
			setMachineActive (tractors, selectedVehicle);
			setMachineSpecsActive (tractorSpecs, selectedVehicle);
		}
		if (machine == "harvester") {
			setMachineActive (harvesters, selectedVehicle);
			setMachineSpecsActive (harvesterSpecs, selectedVehicle);
		}
		if (machine == "cultivator") {
			setMachineActive (cultivaotrs, selectedVehicle);
			setMachineSpecsActive (cultivatorSpecs, selectedVehicle);
		}
		if (machine == "seeddrill") {
			setMachineActive (seeders, selectedVehicle);
			setMachineSpecsActive (seederSpecs, selectedVehicle);
		}
		if (machine == "waterTanker") {
			setMachineActive (waterTankers, selectedVehicle);
			setMachineSpecsActive (waterTankerSpecs, selectedVehicle);
		}
		if (machine == "sprayer") {
			setMachineActive (sprayers, selectedVehicle);
			setMachineSpecsActive (sprayerSpecs, selectedVehicle);
		}
		if (machine == "trailer") {
			setMachineActive (trailers, selectedVehicle);
			setMachineSpecsActive (trailerSpecs, selectedVehicle);
		}
		}


		/// <summary>
		/// Mirror of leftBtn that moves forward one vehicle. Update hides Right at the last index,
		/// which is index 1 for the two-cultivator list.
		/// </summary>
		public void rightBtn()
		{
		selectedVehicle++;
		setAllMachinesFalse ();
		setAllMachineSpecsInActive();
		if (machine == "tractor") {
			setMachineActive (tractors, selectedVehicle);
			setMachineSpecsActive (tractorSpecs, selectedVehicle);
		}
		if (machine == "harvester") {
			setMachineActive (harvesters, selectedVehicle);
			setMachineSpecsActive (harvesterSpecs, selectedVehicle);
		}
		if (machine == "cultivator") {
			setMachineActive (cultivaotrs, selectedVehicle);
			setMachineSpecsActive (cultivatorSpecs, selectedVehicle);
		}
		if (machine == "seeddrill") {
			setMachineActive (seeders, selectedVehicle);
			setMachineSpecsActive (seederSpecs, selectedVehicle);
		}
		if (machine == "waterTanker") {
			setMachineActive (waterTankers, selectedVehicle);
			setMachineSpecsActive (waterTankerSpecs, selectedVehicle);
		}
		if (machine == "sprayer") {
			setMachineActive (sprayers, selectedVehicle);
			setMachineSpecsActive (sprayerSpecs, selectedVehicle);
		}
		if (machine == "trailer") {
			setMachineActive (trailers, selectedVehicle);
			setMachineSpecsActive (trailerSpecs, selectedVehicle);
		}
		}
		/// <summary>
		/// Shows the loading overlay first so that it stays up during the two-second wait before
		/// the scene change.
		/// </summary>
		public void NextButton()
		{
		loading.SetActive (true);
		StartCoroutine ("wait");
		}
		/// <summary>
		/// Waits two seconds of scaled time, shows the preloaded interstitial, loads the "Level
		/// Selection" scene and asks AdsHandler to load an ad.
		/// </summary>
		IEnumerator wait()
		{
		yield return new WaitForSeconds(2);
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel ("Level Selection");
		AdsHandler.Instance.LoadAd();
		StopCoroutine ("wait");
		}

		/// <summary>
		/// Every category handler follows the same order. It sets machine and resets the index to
		/// 0, dims all eight buttons and hides every model, icon and spec. It then restores full
		/// alpha on its own button and shows model 0, spec 0 and all of its category's icons. Doing
		/// the hiding first leaves only one category on screen.
		/// </summary>
		public void TractorButton()
		{
		machine = "tractor";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();

		// machineButtons is indexed by category, from tractor at 0 to tree cutter at 7.
		machineButtons[0].image.color = new Color (1,1,1,1f);
		tractors[0].SetActive (true);
		tractorSpecs [0].SetActive (true);
		// Tractors and harvesters have three icons and the other categories have two, matching the
		// counts the reset helpers use.
		for (int i = 0; i < 3; i++) {
			tractorIcons [i].SetActive (true);
		}
		}
		public void HarvesterButton()
		{
		machine = "harvester";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();

		machineButtons[1].image.color = new Color (1,1,1,1);
		harvesters[0].SetActive (true);
		harvesterSpecs [0].SetActive (true);
		for (int i = 0; i < 3; i++) {
			harvesterIcons [i].SetActive (true);
		}
		}
		public void CultivatorButton()
		{
		machine = "cultivator";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();
		
		machineButtons[2].image.color = new Color (1,1,1,1);
		cultivaotrs[0].SetActive (true);
		cultivatorSpecs [0].SetActive (true);
		for (int i = 0; i < 2; i++) {
			cultivatorIcons [i].SetActive (true);
		}
		}
		public void SeederButton()
		{
		machine = "seeddrill";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();

		machineButtons[3].image.color = new Color (1,1,1,1);
		seeders[0].SetActive (true);
		seederSpecs [0].SetActive (true);
		for (int i = 0; i < 2; i++) {
			seederIcons [i].SetActive (true);
		}
		}
		public void WaterTankerButton()
		{
		machine = "waterTanker";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();
		
		machineButtons[4].image.color = new Color (1,1,1,1);
		waterTankers[0].SetActive (true);
		waterTankerSpecs [0].SetActive (true);
		for (int i = 0; i < 2; i++) {
			waterTankerIcons [i].SetActive (true);
		}
		}
		public void SprayerButton()
		{
		machine = "sprayer";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();

		machineButtons[5].image.color = new Color (1,1,1,1);
		sprayers[0].SetActive (true);
		sprayerSpecs [0].SetActive (true);
		for (int i = 0; i < 2; i++) {
			sprayerIcons [i].SetActive (true);
		}
		}
		public void TrailerButton()
		{
		machine = "trailer";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();

		machineButtons[6].image.color = new Color (1,1,1,1);
		trailers[0].SetActive (true);
		trailerSpecs [0].SetActive (true);
		for (int i = 0; i < 2; i++) {
			trailerIcons [i].SetActive (true);
		}
		}
	/// <summary>
	/// The tree cutter is a single object rather than an array, so it is shown directly, and Update
	/// keeps both arrows hidden.
	/// </summary>
	public void TreeCutterButton()
		{
		machine = "treeCutter";
		selectedVehicle = 0;
		setAllButtonsOpacity ();
		setAllMachinesFalse ();
		setAllMachineIconsfalse ();
		setAllMachineSpecsInActive();
		
		machineButtons[7].image.color = new Color (1,1,1,1);
		treeCutter.SetActive (true);
		treeCutterIcon.SetActive (true);
		treeCutterSpecs.SetActive (true);
		}
		/// <summary>
		/// Buys the vehicle on show if the balance covers its price, by subtracting the price from
		/// "TotalEarning" and setting that vehicle's ownership key to 1. For example, a balance of
		/// 5000 with tractor2Price 3000 and selectedVehicle 1 leaves 2000 and sets "Tractor2" to 1,
		/// and on the next frame setLocks swaps Buy for Select. A balance equal to the price is
		/// enough and leaves 0.
		/// </summary>
		void unlockFunction()
		{
			#region Tractor
			if (machine == "tractor")
			{
					//tractor2
					if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= tractor2Price)
					{
						PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - tractor2Price);
						PlayerPrefs.SetInt ("Tractor2", 1);
					}
					else if(selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") >= tractor3Price)
						{
						PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - tractor3Price);
						PlayerPrefs.SetInt ("Tractor3", 1);
					}
					else
						{
						// Reached when the balance is short, and also when selectedVehicle is
						// neither 1 nor 2.
						insufficientCashDialogue.SetActive(true);
					}
			}
			#endregion

			#region Harvester
			if (machine == "harvester")
			{
				//harvester2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= harvester2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - harvester2Price);
					PlayerPrefs.SetInt ("Harvester2", 1);
				}
				else if(selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") >= harvester3Price)
					{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - harvester3Price);
					PlayerPrefs.SetInt ("Harvester3", 1);
				}
				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion
		
			#region Cultivator
			if (machine == "cultivator")
			{
				//cultivator2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= cultivator2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - cultivator2Price);
					PlayerPrefs.SetInt ("Cultivator2", 1);
				}

				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion

			#region Seeder
			if (machine == "seeddrill")
			{
				//seeddrill2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= seeder2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - seeder2Price);
					// The ownership key here is "SeedDril2", the spelling setLocks reads.
					PlayerPrefs.SetInt ("SeedDril2", 1);
				}
				
				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion
			#region WaterTanker
			if (machine == "waterTanker")
			{
				//waterTanker2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= waterTanker2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - waterTanker2Price);
					// The ownership key "waterTanker2" starts with a lower-case w, matching the
					// spelling setLocks reads.
					PlayerPrefs.SetInt ("waterTanker2", 1);
				}
				
				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion
			#region Sprayer
			if (machine == "sprayer")
			{
				//sprayer2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= sprayer2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - sprayer2Price);
					PlayerPrefs.SetInt ("Sprayer2", 1);
				}
				
				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion
			#region Trailer
			if (machine == "trailer")
			{
				//trailer2
				if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") >= trailer2Price)
				{
					PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - trailer2Price);
					// The ownership key is "Trailer2", which is separate from the "Trolley"
					// selection key.
					PlayerPrefs.SetInt ("Trailer2", 1);
				}
				
				else
					{
					insufficientCashDialogue.SetActive(true);
				}
			}
			#endregion






		}
		/// <summary>
		/// Decides every frame whether the vehicle on show is owned. If its ownership key reads 0,
		/// which PlayerPrefs also returns for a key never set, Buy is shown and Select hidden;
		/// otherwise the reverse happens. On the owned path it also switches off child 1 on every
		/// owned icon of the category, not only the icon on show.
		/// </summary>
		void setLocks()
		{
		// Buy starts hidden on each frame, and the matching category block sets its final state.
		buyBtn.SetActive (false);
			#region Tractor
			if (machine == "tractor") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("Tractor1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("Tractor2") == 0) 
					|| (  selectedVehicle == 2 && PlayerPrefs.GetInt ("Tractor3") == 0 )) {

					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					// These run only on the owned path, so a newly bought icon is cleared on the
					// first frame its category shows an owned vehicle. Nothing in this method
					// turns child 1 back on.
					if (PlayerPrefs.GetInt ("Tractor2") == 1) {
						print ("coming"); 
						tractorIcons [1].transform.GetChild (1).gameObject.SetActive (false);
					}
					if (PlayerPrefs.GetInt ("Tractor3") == 1)
						tractorIcons [2].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion

			#region Harvester
			if (machine == "harvester") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("Harvester1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("Harvester2") == 0) 
					|| (  selectedVehicle == 2 && PlayerPrefs.GetInt ("Harvester3") == 0 )) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("Harvester2") == 1)
						harvesterIcons [1].transform.GetChild (1).gameObject.SetActive (false);
					if (PlayerPrefs.GetInt ("Harvester3") == 1)
						harvesterIcons [2].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion

			#region Cultivator
			if (machine == "cultivator") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("Cultivator1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("Cultivator2") == 0)) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("Cultivator2") == 1)
						cultivatorIcons [1].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion

			#region Seeder
			if (machine == "seeddrill") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("SeedDril1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("SeedDril2") == 0)) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("SeedDril2") == 1)
						seederIcons [1].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion

			#region WaterTanker
			if (machine == "waterTanker") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("waterTanker1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("waterTanker2") == 0)) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("waterTanker2") == 1)
						waterTankerIcons [1].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion

			#region Sprayer
			if (machine == "sprayer") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("Sprayer1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("Sprayer2") == 0)) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("Sprayer2") == 1)
						sprayerIcons [1].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
			#endregion
			
			#region Trailer
			if (machine == "trailer") 
			{
				if ((selectedVehicle == 0 && PlayerPrefs.GetInt ("Trailer1") == 0 ) || (selectedVehicle == 1 && PlayerPrefs.GetInt ("Trailer2") == 0)) {
					
					buyBtn.SetActive (true);
					selectBtn.SetActive (false);
				} else {
					buyBtn.SetActive (false);
					selectBtn.SetActive (true);
					if (PlayerPrefs.GetInt ("Trailer2") == 1)
						trailerIcons [1].transform.GetChild (1).gameObject.SetActive (false);
				}
			}
		#endregion
		#region treeCutter
		// The tree cutter has no ownership key, so Select is always offered.
		if (machine == "treeCutter") 
		{
				buyBtn.SetActive (false);
					selectBtn.SetActive (true);
				
		}
		#endregion
		}

		/// <summary>
		/// Dims all eight category buttons to half alpha. The category handler that calls it then
		/// restores alpha 1 on the chosen button.
		/// </summary>
		public void setAllButtonsOpacity()
		{
		for (int i = 0; i < 8; i++) {
			machineButtons[i].image.color = new Color (1,1,1,0.5f);
		}
		}
		/// <summary>
		/// Hides icons using fixed counts (three each for tractors and harvesters, two for the
		/// rest) rather than array lengths. Any shorter array throws IndexOutOfRangeException.
		/// </summary>
		public void setAllMachineIconsfalse()
		{
		for (int i = 0; i < 3; i++) 
			{
			tractorIcons [i].SetActive (false);
			harvesterIcons [i].SetActive (false);
			}
		for (int i = 0; i < 2; i++) 
			{
			cultivatorIcons [i].SetActive (false);
			seederIcons [i].SetActive (false);
			waterTankerIcons [i].SetActive (false);
			sprayerIcons [i].SetActive (false);
			trailerIcons [i].SetActive (false);
			}
		treeCutterIcon.SetActive (false);
		}
		/// <summary>
		/// Uses the same fixed counts as setAllMachineIconsfalse, so the model arrays must be at
		/// least that long.
		/// </summary>
		public void setAllMachinesFalse( )
		{
		for (int i = 0; i < 3; i++) {
			tractors [i].SetActive (false);
			harvesters[i].SetActive (false);
		}
		for (int i = 0; i < 2; i++) {
			cultivaotrs [i].SetActive (false);
			seeders [i].SetActive (false);
			waterTankers [i].SetActive (false);
			sprayers [i].SetActive (false);
			trailers [i].SetActive (false);
		}
		treeCutter.SetActive (false);
		}

		/// <summary>
		/// Shows list[n]. The value of n comes straight from selectedVehicle, so it must be within
		/// 0 to list.Length - 1.
		/// </summary>
		public void setMachineActive(GameObject[] list, int n)
		{
		list [n].gameObject.SetActive (true);
		}
		/// <summary>
		/// Hides all spec panels using the same fixed counts, before a single panel is switched
		/// back on.
		/// </summary>
		public void setAllMachineSpecsInActive()
		{
		for (int i = 0; i < 3; i++) {
			tractorSpecs [i].SetActive (false);
			harvesterSpecs[i].SetActive (false);
		}
		for (int i = 0; i < 2; i++) {
			cultivatorSpecs [i].SetActive (false);
			seederSpecs [i].SetActive (false);
			waterTankerSpecs [i].SetActive (false);
			sprayerSpecs[i].SetActive (false);
			trailerSpecs [i].SetActive (false);
		}
		treeCutterSpecs.SetActive (false);
		}
		public void setMachineSpecsActive(GameObject[] specsList, int n)
		{
		specsList [n].gameObject.SetActive (true);
		}
		/// <summary>
		/// Sets arrow visibility from where number sits between min and max. The checks run in
		/// order and later ones override earlier ones: with min 0 and max 2, number 1 shows both
		/// arrows, 0 hides Left and 2 hides Right. With a one-element list, min and max are both 0,
		/// so the last check wins and only Left stays visible.
		/// </summary>
		void setLeftRightButtons(int number , int min , int max)
		 {
			
			if(number!=min && number!=max)
			{
				rightButton.SetActive(true);
				leftButton.SetActive(true);
			}
			
			if(number==min  )
			{
				leftButton.SetActive(false);
				rightButton.SetActive(true);
			}
			if(number==max  )
			{
				rightButton.SetActive(false);
				leftButton.SetActive(true);
			}
		}
		
		
}
