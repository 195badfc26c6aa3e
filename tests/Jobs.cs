using EVP;
using UnityEngine;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of ../shared/jobs.md, each through the example's scenes, frames and typed lines.
public class Jobs {
	public Jobs(){
		AdmobAd.instance = new AdmobAd();
		IAS_Manager.Instance = new IAS_Manager();
		GameManger.gameStop = false;
		VehicleStandardInput.TiltControl = true;
		Application.quitAsked = false;
		Screen.sleepTimeout = 0;
		Program.Start();
	}
	static void Type(params string[] lines){
		foreach (var line in lines) {
			Program.Type(line);
		}
	}
	static GameObject Find(string name) => GameObject.scene.Find(o => o.name == name);
	static bool Active(string name) => Find(name).activeSelf;
	static string[] Screens => GoogleAnalytics.instance.screens.ToArray();

	[Fact]
	public void MenuOpens(){
		Assert.Equal(new[] { "Menu" }, Screens);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(Active("quitPanel") || Active("GameControls"));
		Assert.Equal(30f, MenuManager.DynmcFuel);
		Assert.Equal(1, AdmobAd.instance.loaded);
	}
	[Fact]
	public void SteeringChoice(){
		Type("OpenControlsScreen");
		Assert.True(Active("GameControls") && !Active("mainpanel"));
		Type("MobileControls false");
		Assert.True(Active("BtnsInputControls"));
		Program.Load("Menu");
		Type("MobileControls true");
		Assert.False(Active("BtnsInputControls"));
	}
	[Fact]
	public void EscapeLeavesTheControlsScreen(){
		Type("OpenControlsScreen", "Escape", "wait 0.1");
		Assert.True(Active("mainpanel"));
		Assert.False(Active("GameControls") || Active("quitPanel"));
	}
}
