/*
 * Drives the main menu: Start hides the quit and controls panels and resets DynmcFuel to 30, which
 * GameManger reads as starting fuel. Escape backs out of the controls screen first, otherwise it
 * toggles the quit panel. LoadLevel shows an interstitial, then loads the scene after a two-second
 * coroutine wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace EVP
{
public class MenuManager : MonoBehaviour {

	bool PreClose;
	public GameObject quitPanel;
	/// <summary>
	/// Static, so the value outlives the scene load and GameManger can read it.
	/// </summary>
	public static float DynmcFuel;
	public GameObject GameControls;
	public GameObject mainpanel;
	bool MblCntrlScreen;
	#region Main Functions
	void Awake(){
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	void Start () {
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Menu");
			print ("Menu");
		}	
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        quitPanel.SetActive (false);
		DynmcFuel = 30f;
		GameControls.SetActive (false);
	}




	void Update () {
		// Re-applied every frame, so the controls panel follows MblCntrlScreen.
		if (MblCntrlScreen) {
			GameControls.SetActive (true);	
			mainpanel.SetActive (false);
		} else {
			GameControls.SetActive (false);		
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PreClosePanel ();
		}
	}
	void PreClosePanel(){
		if (MblCntrlScreen) {
			MblCntrlScreen = false;
			mainpanel.SetActive (true);
		} else {
			PreClose = !PreClose;
			if (PreClose) {
				quitPanel.SetActive (true);
			} else {
				quitPanel.SetActive (false);
			}
		}
	}
	#endregion

	#region Inherit functions

	public void LoadLevel(string LevelName){
		AdmobAd.Instance().ShowInterstitialAd();
		StartCoroutine(WaitAndLoad(2f,LevelName));
		// With TiltControl false, GameManger shows the on-screen buttons.
		VehicleStandardInput.TiltControl = false;
	}
	IEnumerator WaitAndLoad(float waitForSec, string LevelName) {
		yield return new WaitForSeconds(waitForSec);
		Application.LoadLevel(LevelName);
	} 
	public void BackToMain(){
		PreClosePanel();
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Quit No");
			print ("Quit No");
		}
	}
	public void ExitTheGame(){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Quit Yes");
			print ("Yes");
		}
		Application.Quit ();
	}
	public void OpenUrl(string Url){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Rate Us");
			print ("Rate Us");
		}	
		Application.OpenURL (Url);
	}
	public void OpenControlsScreen(){
		MblCntrlScreen = true;
	}
	public void MobileControls(bool tilt){
		VehicleStandardInput.TiltControl = tilt;
		// Loads "Level" at once, with no advert or delay.
		Application.LoadLevel ("Level");
	}
	#endregion
}
}
