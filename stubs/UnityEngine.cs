// Stand-in for the Unity engine: the members the scripts use, the scene's objects, SendMessage, and frames
// with their coroutines and key. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){
		this.x = x;
		this.y = y;
		this.z = z;
	}
	public override string ToString(){
		return "(" + x + ", " + y + ", " + z + ")";
	}
}
public class Component {
	public GameObject gameObject;
	// An object tests true when it exists.
	public static implicit operator bool(Component component){
		return component != null;
	}
	public T GetComponent<T>(){
		return gameObject.GetComponent<T>();
	}
}
// A UI object's transform is its RectTransform; here every object's is.
public class Transform : Component {
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
}
public class RectTransform : Transform {
}
public class Rigidbody : Component {
	public Vector3 velocity;
}
public class Collider : Component {
}
public class MonoBehaviour : Component {
	List<IEnumerator> routines = new List<IEnumerator>();
	public static void print(object message){
		Console.WriteLine(message);
	}
	public void StartCoroutine(IEnumerator routine){
		if (routine.MoveNext()) {
			routines.Add(routine);
		}
	}
	internal void Resume(){
		foreach (var routine in routines.ToArray()) {
			var wait = routine.Current as WaitForSeconds;
			if (wait != null && (wait.seconds -= Time.deltaTime) > 0f) {
				continue;
			}
			if (!routine.MoveNext()) {
				routines.Remove(routine);
			}
		}
	}
}
public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds){
		this.seconds = seconds;
	}
}
public class GameObject {
	// The loaded scene's objects.
	public static List<GameObject> scene = new List<GameObject>();
	public string name;
	public string tag;
	public bool activeSelf = true;
	public Transform transform = new RectTransform();
	List<Component> components = new List<Component>();
	public GameObject(string name){
		this.name = name;
		scene.Add(this);
	}
	public T AddComponent<T>() where T : Component, new(){
		var component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}
	public T GetComponent<T>(){
		return components.OfType<T>().FirstOrDefault();
	}
	public void SetActive(bool value){
		activeSelf = value;
	}
	public static GameObject FindWithTag(string tag){
		return scene.Find(o => o.activeSelf && o.tag == tag);
	}
	// Calls the method, public or not, on each component, with its one argument if it takes one.
	public void SendMessage(string methodName, object value = null){
		foreach (var component in components.ToArray()) {
			var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				var parameters = method.GetParameters();
				method.Invoke(component, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
			}
		}
	}
	// One frame: Update on each active object, then the coroutines; a key counts for one frame.
	public static void Frame(float deltaTime){
		Time.deltaTime = deltaTime;
		foreach (var o in scene.ToArray()) {
			if (o.activeSelf) {
				o.SendMessage("Update");
			}
		}
		Input.key = KeyCode.None;
		foreach (var behaviour in scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray()) {
			behaviour.Resume();
		}
	}
}
public static class Time {
	public static float deltaTime;
}
public enum KeyCode {
	None,
	Escape
}
public static class Input {
	// Set by the host.
	public static KeyCode key;
	public static bool GetKeyDown(KeyCode code){
		return key == code;
	}
}
public static class Screen {
	public static int sleepTimeout;
}
public static class SleepTimeout {
	public const int NeverSleep = -1;
}
public static class Random {
}
// Records what the scripts ask; the host loads the level asked for, from the levels in build order.
public static class Application {
	public static List<string> levels = new List<string>();
	public static int loadedLevel;
	public static string levelAsked;
	public static string urlOpened;
	public static bool quitAsked;
	public static void LoadLevel(string name){
		levelAsked = name;
	}
	public static void LoadLevel(int index){
		levelAsked = levels[index];
	}
	public static void Quit(){
		quitAsked = true;
	}
	public static void OpenURL(string url){
		urlOpened = url;
	}
}
}
namespace UnityEngine.UI
{
public class Text : Component {
	public string text;
}
}
