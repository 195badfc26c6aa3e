using EVP;
using UnityEngine;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the player does, each through the example's scenes, frames and typed lines.
public class Jobs {
	/// <summary>
	/// These statics outlive each test; TiltControl starts true so that LevelChoiceWaitsTwoSeconds
	/// can see the menu turn it off.
	/// </summary>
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
	/// <summary>
	/// The first object with that name, or null, in which case Active throws.
	/// </summary>
	static GameObject Find(string name) => GameObject.scene.Find(o => o.name == name);
	static bool Active(string name) => Find(name).activeSelf;
	static string[] Screens => GoogleAnalytics.instance.screens.ToArray();
	static GameManger Game => (GameManger)Program.manager;
	static float Speed => Program.car.GetComponent<VehicleController>().speed;
	// A level with a second of fuel, run until the refill panel shows.
	static void RunDry(){
		// About 1.05 s of fuel, so the tank empties in the eleventh frame; the advert sequence
		// checked in EmptyTankRunsTheAdvertSequence is over by about 7.1 s, so after 8 s the
		// refill panel sits at its shown position.
		MenuManager.DynmcFuel = 1.05f;
		Program.Load("Level");
		Type("wait 8");
	}

	[Fact]
	public void MenuOpens(){
		Assert.Equal(new[] { "Menu" }, Screens);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(Active("quitPanel") || Active("GameControls"));
		// The value the menu leaves, which the level uses when no other fuel is set.
		Assert.Equal(30f, MenuManager.DynmcFuel);
		Assert.Equal(1, AdmobAd.instance.loaded);
	}
	[Fact]
	public void SteeringChoice(){
		Type("OpenControlsScreen");
		Assert.True(Active("GameControls") && !Active("mainpanel"));
		Type("MobileControls false");
		Assert.True(Active("BtnsInputControls"));
		// Reloading gives fresh objects, so the second choice is applied to the scene's starting
		// state.
		Program.Load("Menu");
		Type("MobileControls true");
		Assert.False(Active("BtnsInputControls"));
	}
	[Fact]
	public void EscapeLeavesTheControlsScreen(){
		// One more frame after Escape's own frame.
		Type("OpenControlsScreen", "Escape", "wait 0.1");
		Assert.True(Active("mainpanel"));
		Assert.False(Active("GameControls") || Active("quitPanel"));
	}
	[Fact]
	public void LevelChoiceWaitsTwoSeconds(){
		// With the line's own frame this makes 19 frames, or 1.9 s: the advert is already shown
		// but level 0 is still loaded; two more frames pass 2 s.
		Type("LoadLevel Level", "wait 1.8");
		Assert.Equal(1, AdmobAd.instance.shown);
		Assert.False(VehicleStandardInput.TiltControl);
		Assert.Equal(0, Application.loadedLevel);
		Type("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}
	[Fact]
	public void MenuQuitConfirmation(){
		Type("Escape");
		Assert.True(Active("quitPanel"));
		// The expected log shows that Escape presses add no entries, only BackToMain and
		// ExitTheGame.
		Type("Escape", "Escape", "BackToMain");
		Assert.False(Active("quitPanel"));
		Type("ExitTheGame");
		Assert.Equal(new[] { "Menu", "Quit No", "Quit Yes" }, Screens);
		Assert.True(Application.quitAsked);
	}
	[Fact]
	public void RateUs(){
		Type("OpenUrl menu-url");
		Assert.Equal("menu-url", Application.urlOpened);
		Program.Load("Level");
		Type("OpenUrl level-url");
		Assert.Equal("level-url", Application.urlOpened);
		Assert.Equal(new[] { "Menu", "Rate Us", "Rate us" }, Screens);
	}
	[Fact]
	public void LevelStartsWithTheMenusFuel(){
		MenuManager.DynmcFuel = 1.05f;
		Program.Load("Level");
		// A full gauge has scale 1, and the refill panel is parked at y -450.
		Assert.Equal(1f, Game.fuel.localScale.x);
		Assert.Equal(new Vector3(0, -450, 0), Game.FuelRefillPanel.transform.localPosition);
		Assert.False(Active("FuelEmpty"));
		// One load by the menu and one by the level.
		Assert.Equal(2, AdmobAd.instance.loaded);
		// Ten frames make 1.0 s, still under 1.05; one more frame empties the tank.
		Type("wait 1");
		Assert.False(GameManger.gameStop);
		Type("wait 0.1");
		Assert.True(GameManger.gameStop);
	}
	[Fact]
	public void NoStartingFuelFallsBackToThirtySeconds(){
		MenuManager.DynmcFuel = 0f;
		Program.Load("Level");
		Type("wait 15");
		// 15 of 30 seconds leaves half, compared to two decimal places.
		Assert.Equal(0.5f, Game.fuel.localScale.x, 2);
	}
	[Fact]
	public void SpeedDisplay(){
		Program.Load("Level");
		Type("speed -12.7");
		// A backward speed of 12.7 shows without a sign.
		Assert.Equal("24 Km/h", Game.SpeedTxt.text);
	}
	[Fact]
	public void FuelGaugeDrains(){
		// Starts in the menu rather than with Program.Load, so Game is read only after the typed
		// lines have run.
		Type("MobileControls false", "wait 15");
		Assert.Equal(0.5f, Game.fuel.localScale.x, 2);
	}
	[Fact]
	public void EmptyTankRunsTheAdvertSequence(){
		MenuManager.DynmcFuel = 1.05f;
		Program.Load("Level");
		// The speed set after the tank is empty is zeroed within that line's own frame.
		Type("wait 1.1", "speed 10");
		Assert.Equal(0f, Speed);
		Type("wait 1");
		Assert.Equal("Fuel Ends!", Game.FuelEndsText.text);
		Assert.False(Active("MainPanel"));
		Type("wait 2");
		Assert.Equal("Loading Advert", Game.FuelEndsText.text);
		Type("wait 2");
		Assert.True(AdmobAd.instance.shown > 0 && Active("FuelEmpty"));
		Type("wait 1");
		Assert.False(Active("FuelEmpty"));
		Assert.Equal(new Vector3(0, 0, 0), Game.FuelRefillPanel.transform.localPosition);
	}
	[Fact]
	public void RefillResumesDriving(){
		RunDry();
		Type("FuelRefillBtn");
		Assert.Equal(1, IAS_Manager.Instance.bannersReset);
		Assert.Equal("Refill", Screens[^1]);
		Assert.Equal(new Vector3(0, -450, 0), Game.FuelRefillPanel.transform.localPosition);
		Type("wait 2");
		Assert.True(Active("MainPanel") && Game.fuel.localScale.x >= 1f);
		var full = Game.fuel.localScale.x;
		Type("wait 1");
		Assert.True(Game.fuel.localScale.x < full);
		// The refilled tank runs dry again within this wait.
		Type("wait 127");
		Assert.True(Active("FuelEmpty") && !Active("MainPanel"));
	}
	[Fact]
	public void InGameQuitPanel(){
		Program.Load("Level");
		Type("speed 10", "Escape");
		Assert.Equal(0f, Speed);
		Assert.True(Active("quitPanel") && !Active("ControlsPanel") && !Active("OptionsPanel"));
		Type("BackToGame");
		Assert.True(!Active("quitPanel") && Active("ControlsPanel") && Active("OptionsPanel"));
		Type("QuitTheGame");
		// The level's entry carries a leading space, unlike the menu's.
		Assert.Equal(new[] { "Menu", " Quit No", "Quit Yes" }, Screens);
		Assert.True(Application.quitAsked);
	}
	[Fact]
	public void RestartKeepsAnEmptyTankAndLoadLevelChangesLevel(){
		RunDry();
		Type("RestartTheGame", "wait 1.5");
		Assert.True(Active("FuelEmpty"));
		// Unlike the menu's choice, this one loads within the line's single frame.
		Type("LoadLevel Menu");
		Assert.Equal(0, Application.loadedLevel);
	}
	[Fact]
	public void ResetTheCar(){
		Program.Load("Level");
		Type("speed 10", "ResetTheCar");
		Assert.Equal(0f, Speed);
		Assert.True(Program.car.GetComponent<VehicleDamage>().m_repairing);
	}
	[Fact]
	public void ChangeTheCameraView(){
		Program.Load("Level");
		// RestCamera advances the camera view by one.
		Type("RestCamera");
		Assert.Equal(1, Program.camera.GetComponent<VehicleCameraController>().view);
	}
	[Fact]
	public void PoliceSiren(){
		Program.Load("Level");
		Type("PoliceSiren");
		// The siren object starts active, so the first press hides it.
		Assert.False(Active("ObjectPoliceSiren"));
		Type("PoliceSiren");
		Assert.True(Active("ObjectPoliceSiren"));
	}
	[Fact]
	public void CameraChangeZone(){
		Program.Load("Level");
		Type("zone Enter");
		Assert.True(camChngerRight.CamChangerRight);
		// Reset so that Stay is seen setting the flag on its own.
		camChngerRight.CamChangerRight = false;
		Type("zone Stay");
		Assert.True(camChngerRight.CamChangerRight);
		Type("zone Exit");
		Assert.False(camChngerRight.CamChangerRight);
	}
	[Fact]
	public void HandlersWorkWithoutAnalytics(){
		// Kept so that its log can still be read after the handlers run with no analytics object.
		var analytics = GoogleAnalytics.instance;
		GoogleAnalytics.instance = null;
		Program.Load("Menu");
		Type("Escape", "BackToMain", "ExitTheGame");
		Assert.False(Active("quitPanel"));
		RunDry();
		Type("FuelRefillBtn", "Escape", "BackToGame", "OpenUrl level-url", "QuitTheGame");
		Assert.True(Active("OptionsPanel") && Application.quitAsked);
		// Only the entry logged when the menu first opened, before the instance was removed.
		Assert.Equal(new[] { "Menu" }, analytics.screens);
	}
}
