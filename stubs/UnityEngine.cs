// Stand-in for the Unity engine (namespace UnityEngine): only the members that the scripts call, written
// from how they call them. It draws nothing and simulates no physics; Engine.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		// Finds the component class by its name, in the engine or in the game's scripts.
		public Component AddComponent(string className) {
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type type = a.GetType("UnityEngine." + className) ?? a.GetType(className);
				if (type != null)
					return Add(type);
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			return (T)Add(typeof(T));
		}

		/// <summary>
		/// Only constructs and attaches the component: unlike Unity, Awake is not called and
		/// RequireComponent adds nothing.
		/// </summary>
		Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		// Calls the method after the given seconds of scaled time.
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new KeyValuePair<float, Action>(Time.timeSinceLevelLoad + time, delegate { Engine.Call(this, methodName); }));
		}

		// Runs the first step now and one step a frame after it.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.routines.Add(routine);
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion localRotation;

		/// <summary>
		/// Adds to the stored Euler values, which are never wrapped; Unity composes rotations and
		/// reports eulerAngles between 0 and 360.
		/// </summary>
		public void Rotate(float x, float y, float z) {
			Vector3 e = localRotation.eulerAngles;
			localRotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
		}
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyInterpolation interpolation;
	}

	// A rectangle, position ± size/2 in x and y, that Physics.Raycast can hit.
	public class Collider : Component {
		public Vector2 size;
	}

	public class WheelCollider : Collider {
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		/// <summary>
		/// Settable here; in Unity rpm is read-only and comes from the physics.
		/// </summary>
		public float rpm;
	}

	public struct WheelHit {
	}

	public class Collision {
		public Collider collider;
	}

	// Screen and world map 1:1.
	public class Camera : Behaviour {
		public Vector3 WorldToScreenPoint(Vector3 position) {
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return position;
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Ray ray = new Ray();
			ray.origin = position;
			return ray;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public override string ToString() {
			// Prints floats in full, where Unity rounds each to a fixed number of decimals.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Holds its Euler angles.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Hits the collider of an active object whose rectangle holds the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject g in Engine.objects) {
				Collider c = g.GetComponent<Collider>();
				if (g.activeSelf && c != null && Math.Abs(ray.origin.x - c.transform.position.x) * 2 < c.size.x
					&& Math.Abs(ray.origin.y - c.transform.position.y) * 2 < c.size.y) {
					hit.collider = c;
					return true;
				}
			}
			return false;
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280, where Unity reports the real screen width.
		/// </summary>
		public static int width = 1280;
	}

	// Kept in memory for the whole run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel;

		// Carried out at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.pending = index;
		}

		/// <summary>
		/// Ends the host on every platform, whereas Unity ignores Quit in the editor.
		/// </summary>
		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host set for this frame: a press is mouse button 0 on the editor platforms and touch 0 on
	// the others.
	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		static bool mouse { get { return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor; } }

		public static bool GetKeyDown(KeyCode key) {
			return key == Engine.key;
		}

		/// <summary>
		/// The button number is ignored, so every button reads as the host's single press; Unity
		/// tells buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) {
			return mouse && Engine.down;
		}

		public static bool GetMouseButtonDown(int button) {
			return mouse && Engine.down && !Engine.wasDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return mouse && !Engine.down && Engine.wasDown;
		}

		public static int touchCount { get { return !mouse && (Engine.down || Engine.wasDown) ? 1 : 0; } }

		/// <summary>
		/// The index is ignored; every touch is the host's single press.
		/// </summary>
		public static Touch GetTouch(int index) {
			Touch touch = new Touch();
			touch.position = new Vector2(mousePosition.x, mousePosition.y);
			touch.phase = !Engine.down ? TouchPhase.Ended : Engine.wasDown ? TouchPhase.Stationary : TouchPhase.Began;
			return touch;
		}
	}

	public class AudioClip : Object {
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;
		public bool loop;
		public float pitch = 1;
		float playAt = -1;

		public bool isPlaying { get { return clip != null && playAt >= 0 && Time.timeSinceLevelLoad >= playAt; } }

		public void PlayDelayed(float delay) {
			playAt = Time.timeSinceLevelLoad + delay;
		}

		public void Stop() {
			playAt = -1;
		}

		// No speaker here: the sound is a line naming the clip.
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Texture2D : Object {
	}

	public static class Resources {
		// The placeholder file whose path, less its extension, is path under Resources/ beside the program.
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(file);
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0)
				return null;
			Object loaded = (Object)Activator.CreateInstance(systemTypeInstance);
			loaded.name = Path.GetFileName(path);
			return loaded;
		}
	}
}
