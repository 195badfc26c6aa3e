/*
 * Runs the in-level HUD: each frame it drains a fuel timer, shows the player vehicle's speed and
 * toggles the quit panel on Escape. When the timer drops below zero, the static gameStop flag
 * freezes the player's rigidbody and starts adsTiming, which steps through "Fuel Ends!", loading
 * and showing an interstitial, then bringing up the refill panel. FuelRefillBtn sets RefillShow,
 * after which FuelFunction refills the timer and clears the stop state. Starting fuel comes from
 * MenuManager.DynmcFuel, or 30 s when that is zero or less. OnEnable must find objects tagged
 * Player and MainCamera before Update runs.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
namespace EVP
{
public class GameManger : MonoBehaviour {
	#region Variables
	VehicleCameraController CamController;
	GameObject target;
	public Text SpeedTxt;
	/// <summary>
	/// Remaining fuel in seconds; it falls by Time.deltaTime while gameStop is false.
	/// </summary>
	float GameTiming;
	public RectTransform fuel;
	/// <summary>
	/// Full-tank value and divisor for the fuel bar; FuelRefillBtn raises it to 120.
	/// </summary>
	float GameStartTime;

	bool preClose;
	public GameObject quitPanel;
	public GameObject ControlsPanel;
	public GameObject OptionsPanel;

	/// <summary>
	/// Static, so every instance shares one value; it is set when fuel runs out and cleared when a
	/// refill completes.
	/// </summary>
	public static bool gameStop;
	public GameObject MainPanel;
	public GameObject FuelRefillPanel;
	public GameObject FuelEmpty;
	public Text FuelEndsText;
	/// <summary>
	/// Seconds since the game stopped; each stage of the empty-tank sequence keys off a window of
	/// this value.
	/// </summary>
	float adsTiming;
	bool RefillShow;
	public GameObject ObjectPoliceSiren;
	bool siren;
	public GameObject BtnsInputControls;
	#endregion
	string SpeedTEXT;
	#region Main Functions
	void OnEnable(){
		target = GameObject.FindWithTag("Player");
		CamController = GameObject.FindWithTag("MainCamera").GetComponent<VehicleCameraController>();


	}
	void Start () 
	{

		siren = true;
		AdmobAd.Instance().LoadInterstitialAd(true); 
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (VehicleStandardInput.TiltControl){
			BtnsInputControls.SetActive (false);
		}else{
			BtnsInputControls.SetActive (true);
		}	
		// A y of -450 keeps the refill panel off screen until the 6 s stage moves it to 0.
		FuelRefillPanel.transform.localPosition = new Vector3 (0, -450, 0);
		FuelEmpty.SetActive (false);
		if (MenuManager.DynmcFuel <= 0f) {
			GameTiming = 30f;	
		}else{
			GameTiming = MenuManager.DynmcFuel;	
		}
		GameStartTime = GameTiming;
	}

	void Update () {
		FuelFunction ();
		// The cast applies to speed before doubling, so 12.7 becomes 12 and shows "24 Km/h".
		SpeedTEXT = ((int)target.GetComponent<VehicleController> ().speed*2).ToString()+" Km/h";
		// Reversing gives a negative speed, so the minus sign is stripped to show only magnitude.
		if (SpeedTEXT.Contains ("-")) {
			SpeedTEXT = SpeedTEXT.Replace ("-", string.Empty);
		}
		SpeedTxt.text = SpeedTEXT;
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PreClosePanel ();
		}

	}

	/// <summary>
	/// Each stage of the empty-tank sequence is gated by a one-second-or-wider window of adsTiming,
	/// and runs every frame inside that window; the advert is loaded and shown once, as 1 and 5 s pass.
	/// </summary>
	void FuelFunction(){




		/////////  Fuel Full Game Stop Code
		if (!gameStop) {
			GameTiming -= Time.deltaTime;	
		} else {
			// Zeroing velocity every stopped frame holds the car in place.
			target.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			adsTiming += Time.deltaTime;
		}
		if (GameTiming < 0f) {
			gameStop = true;	
		}
		if (adsTiming > 1f && adsTiming < 3f) {
			// True only on the frame where adsTiming crosses 1, so the advert loads once.
			if (adsTiming - Time.deltaTime <= 1f) {
				AdmobAd.Instance().LoadInterstitialAd(true);
			}
			FuelEmpty.SetActive (true);
			FuelEndsText.text = "Fuel Ends!";
			MainPanel.SetActive (false);
		}
		if(adsTiming > 3f && adsTiming < 5f){
			FuelEndsText.text = "Loading Advert";
		}
		if(adsTiming > 5f && adsTiming - Time.deltaTime <= 5f){
			AdmobAd.Instance().ShowInterstitialAd();
		}	
		if(adsTiming > 6f && adsTiming < 7f){
			FuelEmpty.SetActive (false);
			FuelRefillPanel.transform.localPosition = new Vector3 (0,0, 0);
		}

		if (RefillShow) {
			FuelRefillPanel.transform.localPosition = new Vector3 (0, -450, 0);
			// Refills at 60 fuel-seconds per second, so going from 0 to 120 takes about 2 s.
			GameTiming += 60f*Time.deltaTime;
			if (GameTiming >= GameStartTime) 
			{
				RefillShow = false;
				gameStop = false;
				MainPanel.SetActive(true);
				adsTiming = 0f;
			}
		}

		// The bar width is the fraction left, so 15 of 30 gives a scale of 0.5.
		fuel.localScale = new Vector3 (GameTiming/GameStartTime, 1, 1);
	}

	public void FuelRefillBtn(){
		IAS_Manager.Instance.ResetMainBanners();
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Refill");
			print ("Refill");
		}	
		GameStartTime = 120f;
		RefillShow = true;
	}
	void PreClosePanel(){
		// Each call flips the state, so the first Escape opens the quit panel and the next closes
		// it.
		preClose =! preClose;
		if (preClose) {
			target.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			quitPanel.SetActive (true);
			OptionsPanel.SetActive (false);
			ControlsPanel.SetActive (false);
		} else {
			quitPanel.SetActive (false);
			OptionsPanel.SetActive (true);
			ControlsPanel.SetActive (true);
		}

	}
	#endregion

	#region Inherit Functions
	public void RestartTheGame(){
		Application.LoadLevel (Application.loadedLevel);
	}
	public void ResetTheCar(){
		target.GetComponent<VehicleController> ().ResetVehicle ();
		target.GetComponent<VehicleDamage> ().ProcessRepair ();
		target.GetComponent<VehicleDamage> ().m_repairing = true;
	}
	public void BackToGame(){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (" Quit No");
			print ("No");
		}	
		// Because PreClosePanel toggles, this closes the quit panel only while it is open.
		PreClosePanel ();
	}
	public void QuitTheGame(){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Quit Yes");
			print ("Yes");
		}
		Application.Quit ();
	}
	public void OpenUrl(string Url){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Rate us");
			print ("Rate Us");
		}	
		Application.OpenURL (Url);
	}
	public void RestCamera(){
		CamController.ChangeCamView ();	
	}
	public void RaceBrake(int Power){
		
	}
	public void PoliceSiren(){
		// Start sets siren to true, so the first call hides the siren object.
		siren =! siren;
		if (siren) {
			ObjectPoliceSiren.SetActive (true);
		}
		if (!siren) {
			ObjectPoliceSiren.SetActive (false);
		}
	}
	public void LoadLevel(string LevelName){
		Application.LoadLevel (LevelName);

	}
	#endregion
}
}
