// Stand-in for the Unity engine's player loop (no Unity class): the scene's objects, the frames, the scene
// loads through the builder that the host hands in, the input that the host sets and the contacts it starts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static Action<int> builder;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		// The press held this frame and the last; the key that went down for this frame.
		public static bool down, wasDown;
		public static KeyCode key;
		internal static int pending = -1;
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		static List<KeyValuePair<GameObject, Collision>> contacts = new List<KeyValuePair<GameObject, Collision>>();
		static double clock;

		// Drops the scene's objects and builds level's, whose behaviours start before the first frame.
		public static void Load(int level) {
			objects = new List<GameObject>();
			invokes.Clear();
			routines.Clear();
			contacts.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			clock = 0;
			builder(level);
			StartAll();
		}

		public static void Frame(double dt) {
			Time.deltaTime = (float)(dt * Time.timeScale);
			clock += dt * Time.timeScale;
			Time.timeSinceLevelLoad = (float)clock;
			StartAll();
			foreach (KeyValuePair<GameObject, Collision> contact in contacts.ToArray())
				Send(contact.Key, "OnCollisionStay", contact.Value);
			foreach (MonoBehaviour b in Behaviours())
				if (b.started)
					Call(b, "Update");
			foreach (KeyValuePair<float, Action> invoke in invokes.ToArray()) {
				if (invoke.Key <= Time.timeSinceLevelLoad) {
					invokes.Remove(invoke);
					invoke.Value();
				}
			}
			foreach (IEnumerator routine in routines.ToArray())
				if (!routine.MoveNext())
					routines.Remove(routine);
			wasDown = down;
			key = KeyCode.None;
			if (pending >= 0) {
				int level = pending;
				pending = -1;
				Load(level);
			}
		}

		// Starts or ends a contact between who and with: OnCollisionEnter now, OnCollisionStay every frame,
		// OnCollisionExit when it ends.
		public static void Contact(GameObject who, Collider with, bool start) {
			Collision collision = new Collision();
			collision.collider = with;
			contacts.RemoveAll(c => c.Key == who && c.Value.collider == with);
			if (start)
				contacts.Add(new KeyValuePair<GameObject, Collision>(who, collision));
			Send(who, start ? "OnCollisionEnter" : "OnCollisionExit", collision);
		}

		static void StartAll() {
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		// The enabled behaviours of active objects, each object checked when its turn comes.
		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject g in objects.ToArray())
				if (g.activeSelf)
					foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
						if (b.enabled)
							yield return b;
		}

		static void Send(GameObject who, string method, Collision collision) {
			foreach (MonoBehaviour b in who.GetComponents<MonoBehaviour>())
				Call(b, method, collision);
		}

		internal static void Call(MonoBehaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, args);
		}
	}
}
