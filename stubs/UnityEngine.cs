// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), not Unity:
// the members the game's scripts call, plus the frame loop, scene loading and input that a host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only null is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		// Copies a prefab's components with their values into "<name>(Clone)" and runs their Awake.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject prefab = original as GameObject, copia = new GameObject(prefab.name + "(Clone)");
			copia.activeSelf = prefab.activeSelf;
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			// A shallow copy of the prefab's own components, with no children; Unity copies the
			// whole hierarchy with its serialized values.
			foreach (Component c in prefab.components.Where(c => !(c is Transform))) {
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = copia;
				copia.components.Add(n);
			}
			// Awake runs even for a hidden copy, while Unity waits until the object is first
			// shown.
			foreach (MonoBehaviour m in copia.components.OfType<MonoBehaviour>()) m.Tick(false);
			return copia as T;
		}
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true, kept;
		public Transform transform;
		public GameObject(string name = "GameObject") { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
		// A prefab: an asset, outside the scene.
		public static GameObject Prefab(string name) { GameObject g = new GameObject(name); scene.Remove(g); return g; }
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;
		/// <summary>
		/// Sets the flag only; Unity also calls OnEnable or OnDisable, and Awake on the first
		/// showing.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// A method that no component has is skipped silently, while Unity by default logs an
		/// error.
		/// </summary>
		public void SendMessage(string method, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) m.Message(method, value);
		}
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		public Quaternion rotation;
		public Transform parent;
		/// <summary>
		/// Adds the raw angles, so they can go negative or past 360; Unity keeps eulerAngles within
		/// 0 to 360.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class MonoBehaviour : Component {
		bool awoken, started;
		IEnumerator rutina;
		float hasta;
		List<(float, string)> llamadas = new List<(float, string)>();

		public void Invoke(string method, float time) { llamadas.Add((Time.time + time, method)); }

		public static void print(object message) { Debug.Log(message); }

		internal object Message(string method, object value) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Awake once; on a frame, Start once before the first Update (an IEnumerator Start runs as a coroutine).
		internal void Tick(bool frame) {
			if (!awoken) { awoken = true; Message("Awake", null); }
			if (!frame) return;
			if (!started) {
				started = true;
				rutina = Message("Start", null) as IEnumerator;
				if (rutina != null) Resume();
			}
			Message("Update", null);
			foreach (var l in llamadas.Where(l => Time.time >= l.Item1).ToList()) { llamadas.Remove(l); Message(l.Item2, null); }
			if (rutina != null && Time.time >= hasta) Resume();
		}

		void Resume() {
			if (rutina.MoveNext()) hasta = Time.time + ((rutina.Current as WaitForSeconds)?.seconds ?? 0);
			else rutina = null;
		}
	}

	// The host's frame loop.
	public static class Engine {
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in GameObject.scene.ToList())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					if (GameObject.scene.Contains(g) && g.activeInHierarchy) m.Tick(true);
			Input.released.Clear();
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public static class Random {
		static System.Random r = new System.Random();
		public static int Range(int min, int max) => r.Next(min, max);
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		// Orthographic: the screen's centre is the camera's position, its height 2 x orthographicSize units.
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float u = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * u, c.y + (p.y - Screen.height / 2f) * u, c.z + p.z);
		}
	}

	public static class Input {
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase { Moved, Stationary }

	public enum KeyCode { Escape }

	public enum SystemLanguage { Unknown, English, Spanish }

	public static class Application {
		public static string version = "", url;
		public static bool quit;
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;
		/// <summary>
		/// Records the address; Unity opens it in the browser or in the app registered for it.
		/// </summary>
		public static void OpenURL(string url) { Application.url = url; }
		public static void Quit() { quit = true; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, not saved to disk as Unity does.
		/// </summary>
		public static Dictionary<string, object> datos = new Dictionary<string, object>();
		public static int GetInt(string key, int value = 0) => datos.TryGetValue(key, out object v) ? (int)v : value;
		public static string GetString(string key, string value = "") => datos.TryGetValue(key, out object v) ? (string)v : value;
		public static void SetInt(string key, int value) { datos[key] = value; }
		public static void SetString(string key, string value) { datos[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine("    log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("    warning: " + message); }
	}

	public class UnityException : Exception { }

	public class AudioClip : Object { public float length; }

	public class AudioListener : Component {
		public static float volume = 1;
	}

	// Records what it plays and at what volume.
	public class AudioSource : Component {
		public float volume = 1;
		public bool mute;
		public List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip.name + " at " + volume * AudioListener.volume); }
	}

	public class Texture2D : Object { }
	public class Material : Object { }
	public class MeshRenderer : Component { public Material material; }
	public class Collider : Component { }

	public class LocalUser {
		public bool authenticated;
		public int signIns;
		public void Authenticate(Action<bool> done) { signIns++; authenticated = true; done(true); }
	}

	public static class Social {
		public static LocalUser localUser = new LocalUser();
		public static List<string> unlocked = new List<string>();
		public static void ReportProgress(string id, double progress, Action<bool> done) {
			if (progress >= 100) unlocked.Add(id);
			done(true);
		}
	}

	// A device that answers getLaunchIntentForPackage from the packages installed on it.
	public class AndroidJavaObject {
		public static List<string> installed = new List<string>();
		public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject();
		public T Call<T>(string method, params object[] args) =>
			method == "getLaunchIntentForPackage" && !installed.Contains(args[0]) ? default : (T)(object)new AndroidJavaObject();
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string name) { }
	}

	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class TextAreaAttribute : Attribute { public TextAreaAttribute(int min, int max) { } }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI {
	public class Toggle : Component { public bool isOn = true; }
	public class Text : Component { public string text = ""; }
	public class Image : Component { public float fillAmount; }
}

namespace UnityEngine.Networking { }

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
		public int buildIndex;
	}

	// The host gives the build list and builds each scene's objects when it loads.
	public static class SceneManager {
		public static string[] build;
		public static Action<string> builder;
		static Scene active;
		public static Scene GetActiveScene() => active;
		public static void LoadScene(int index) { LoadScene(build[index]); }
		/// <summary>
		/// Removes the old objects and builds the new scene at once; Unity completes a LoadScene on
		/// the next frame.
		/// </summary>
		public static void LoadScene(string name) {
			GameObject.scene.RemoveAll(g => !g.Kept);
			active = new Scene { name = name, buildIndex = Array.IndexOf(build, name) };
			builder(name);
		}
	}
}
