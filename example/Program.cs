// The engine's part: builds the "Menu" and "Level" scenes, runs frames, passes on what the player types
// (see README.md) and prints what shows.
using System;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static MonoBehaviour manager;
	public static GameObject car;
	public static GameObject camera;
	public static GameObject zone;

	/// <summary>
	/// Shows the first scene, then, for each line read until input ends, runs it with Type and
	/// shows the state again.
	/// </summary>
	public static void Main(){
		Start();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Type(line);
			Show();
		}
	}
	// The levels in build order, and one analytics object kept across loads.
	public static void Start(){
		Application.levels = new[] { "Menu", "Level" }.ToList();
		// Load clears the scene list just after this, so this object gets no messages or frames;
		// only the static reference keeps it.
		GoogleAnalytics.instance = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		Load("Menu");
	}
	public static void Load(string level){
		// Cleared first so a request made by the old scene is not loaded again by the frame loop
		// in Type; the new scene's scripts may set it anew.
		Application.levelAsked = null;
		// The index in build order, so "Level" gives 1; Show prints the level's name through it.
		Application.loadedLevel = Application.levels.IndexOf(level);
		// Only the scene list is emptied: car, camera and zone keep pointing at the last level's
		// objects until a level is built again.
		GameObject.scene.Clear();
		if (level == "Menu") {
			manager = Build<MenuManager>();
		} else {
			manager = Build<GameManger>();
			// The scene hides the quit panel; GameManger.Start does not.
			((GameManger)manager).quitPanel.SetActive(false);
			car = new GameObject("car");
			car.tag = "Player";
			car.AddComponent<VehicleController>();
			car.AddComponent<Rigidbody>();
			car.AddComponent<VehicleDamage>();
			car.AddComponent<Collider>();
			camera = new GameObject("camera");
			camera.tag = "MainCamera";
			camera.AddComponent<VehicleCameraController>();
			zone = new GameObject("zone");
			zone.AddComponent<camChngerRight>();
		}
		// Each message reaches every object before the next message is sent, so all Awake calls
		// finish before any OnEnable or Start; ToArray keeps objects made during these calls out
		// of this round.
		foreach (var message in new[] { "Awake", "OnEnable", "Start" }) {
			foreach (var o in GameObject.scene.ToArray()) {
				o.SendMessage(message);
			}
		}
	}
	// The manager, and an object for each of its public fields.
	static T Build<T>() where T : MonoBehaviour, new(){
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		// DeclaredOnly takes the fields declared on T itself, not inherited ones.
		foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			var o = new GameObject(field.Name);
			// A GameObject field gets the object, a Text field a new Text component, and any other
			// type the object's transform, so such fields must accept a Transform.
			field.SetValue(script, field.FieldType == typeof(GameObject) ? o : field.FieldType == typeof(Text) ? o.AddComponent<Text>() : (object)o.transform);
		}
		return script;
	}
	public static void Type(string line){
		// At most two parts: "OpenUrl a b" gives the command "OpenUrl" and the argument "a b".
		var words = line.Split(' ', 2);
		// Every line runs at least one frame of 0.1 s.
		var frames = 1;
		switch (words[0]) {
		case "Escape":
			// Frame clears the key after Update, so it is seen for this line's one frame only.
			Input.key = KeyCode.Escape;
			break;
		case "wait":
			// Seconds times ten, rounded: "wait 1.8" runs 18 frames, and "wait 0.04" runs none.
			frames = (int)Math.Round(float.Parse(words[1]) * 10);
			break;
		case "speed":
			// Sets the z velocity that VehicleController.speed reads.
			car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, float.Parse(words[1]));
			break;
		case "zone":
			// "zone Enter" calls OnTriggerEnter on the zone's components with the car's collider.
			zone.SendMessage("OnTrigger" + words[1], car.GetComponent<Collider>());
			break;
		default:
			// Any other word is a method on the manager's object; SendMessage converts the
			// argument, so "MobileControls false" passes a bool.
			manager.gameObject.SendMessage(words[0], words.Length > 1 ? words[1] : null);
			break;
		}
		for (var i = 0; i < frames; i++) {
			GameObject.Frame(0.1f);
			// Checked after each frame, so a level asked for during a wait loads at once and the
			// remaining frames run in the new scene.
			if (Application.levelAsked != null) {
				Load(Application.levelAsked);
			}
		}
	}
	static void Show(){
		Console.WriteLine(Application.levels[Application.loadedLevel] + ", active: " + string.Join(", ", GameObject.scene.Where(o => o.activeSelf).Select(o => o.name)));
		foreach (var o in GameObject.scene.Where(o => o.GetComponent<Text>() != null)) {
			Console.WriteLine(o.name + ": " + o.GetComponent<Text>().text);
		}
		// Only the level's manager has the gauge, panel and car to report.
		var game = manager as GameManger;
		if (game != null) {
			Console.WriteLine("fuel gauge " + game.fuel.localScale.x.ToString("0.00") + ", refill panel " + game.FuelRefillPanel.transform.localPosition + ", speed " + car.GetComponent<VehicleController>().speed
				+ ", repairing " + car.GetComponent<VehicleDamage>().m_repairing + ", camera view " + camera.GetComponent<VehicleCameraController>().view + ", gameStop " + GameManger.gameStop);
		}
		Console.WriteLine("tilt " + VehicleStandardInput.TiltControl + ", interstitials " + AdmobAd.instance.loaded + " loaded " + AdmobAd.instance.shown + " shown, banners reset " + IAS_Manager.Instance.bannersReset
			+ ", zone " + camChngerRight.CamChangerRight + ", url " + Application.urlOpened + ", quit " + Application.quitAsked + ", logged: " + (GoogleAnalytics.instance ? string.Join(", ", GoogleAnalytics.instance.screens) : "-"));
	}
}
