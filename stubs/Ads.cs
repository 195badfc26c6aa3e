// Stand-in for the advert, banner and analytics services: each keeps count of what was asked of it and
// shows nothing.
using System.Collections.Generic;
using UnityEngine;
public class AdmobAd {
	public static AdmobAd instance = new AdmobAd();
	public int loaded;
	public int shown;
	public static AdmobAd Instance(){
		return instance;
	}
	public void LoadInterstitialAd(bool value){
		loaded++;
	}
	public void ShowInterstitialAd(){
		shown++;
	}
}
public class IAS_Manager {
	public static IAS_Manager Instance = new IAS_Manager();
	public int bannersReset;
	public void ResetMainBanners(){
		bannersReset++;
	}
}
public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	public List<string> screens = new List<string>();
	public void LogScreen(string title){
		screens.Add(title);
	}
}
