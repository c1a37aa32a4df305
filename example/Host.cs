// The example host: plays the engine's part for the game's scripts. It loads scene 0 first, runs frames
// through the engine stand-in and passes the commands typed on standard input (see the README).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host {

	/// <summary>
	/// Length of every frame the host runs, in seconds; wait turns its seconds into a count of
	/// these frames.
	/// </summary>
	const double frameTime = 0.02;

	public static void Main(string[] args) {
		Begin();
		string line;
		// Reads commands until standard input ends or Engine.quit is set, which the stub
		// Application.Quit does.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				// A malformed command is reported and the loop goes on. Examples are a missing
				// word (IndexOutOfRangeException), a number or word that will not parse
				// (FormatException) or no active truck (InvalidOperationException). Callers of Run
				// itself get the exception instead.
				Run(line);
			} catch (SystemException) {
				Console.WriteLine("not a command here: " + line);
			}
		}
	}

	public static void Begin() {
		// Scenes.Build is installed before the first Load, which opens scene 0.
		Engine.builder = Scenes.Build;
		Engine.Load(0);
	}

	public static void Run(string line) {
		// Repeated spaces are dropped, so word[0] is the command and a blank line falls to the
		// default case.
		string[] word = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (word.Length > 0 ? word[0] : "") {
		case "click":
			Click(word);
			break;
		case "key":
			// Escape is the only key the host can send; any other word throws, and Main reports
			// it.
			if (word[1] != "escape")
				throw new FormatException();
			Engine.key = KeyCode.Escape;
			break;
		case "press":
			// Sets the pointer and holds it down; the stub Input reads Engine.down, so the
			// following frame sees a mouse press or a touch depending on the platform.
			Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
			Engine.down = true;
			break;
		case "release":
			Engine.down = false;
			break;
		// The setting-only commands platform, tilt, pref, speed and show return before the frame
		// at the end; every other command runs one frame after its change.
		case "platform":
			if (word[1] != "android" && word[1] != "editor")
				throw new FormatException();
			Application.platform = word[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
			return;
		case "tilt":
			// Only the x axis of the tilt is set.
			Input.acceleration = new Vector3(float.Parse(word[1]), 0, 0);
			return;
		case "pref":
			PlayerPrefs.SetInt(word[1], int.Parse(word[2]));
			return;
		case "speed":
			// Changes the velocity without a frame, so it is first seen by the next command's
			// frame.
			Truck().rigidbody.velocity = new Vector3(float.Parse(word[1]), 0, 0);
			return;
		case "enter":
		case "exit":
			// The third word is the zone's tag; exit finds the zone that enter made, since Zone
			// keeps what it creates.
			Engine.Contact(Truck(), Zone(word[1]), word[0] == "enter");
			break;
		case "wait":
			// The loop runs n − 1 frames and the frame after the switch makes n. So wait 1 gives
			// 50 frames, wait 0.02 gives one, and even wait 0 still runs one.
			for (int n = (int)Math.Round(float.Parse(word[1]) / frameTime); n > 1; n--)
				Engine.Frame(frameTime);
			break;
		case "show":
			Show();
			return;
		default:
			Console.WriteLine("not a command: " + line);
			return;
		}
		Engine.Frame(frameTime);
	}

	// A button press: the public method on the behaviour of the scene that has it, as the button's OnClick.
	static void Click(string[] word) {
		// Objects are searched in Engine.objects order, and the first active behaviour with a
		// public method of that name wins. No Button is looked at, so whether a button is enabled
		// makes no difference here.
		foreach (GameObject g in Engine.objects) {
			if (!g.activeSelf)
				continue;
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) {
				MethodInfo method = b.GetType().GetMethod(word[1]);
				if (method != null) {
					int number;
					// A third word is passed as an int if it parses, else as a bool. So click
					// OpenLevel 4 passes 4, click Pause true passes true, and any other word
					// throws FormatException.
					object arg = word.Length < 3 ? null : int.TryParse(word[2], out number) ? (object)number : bool.Parse(word[2]);
					method.Invoke(b, arg == null ? null : new object[] { arg });
					return;
				}
			}
		}
		Console.WriteLine("no behaviour of this scene has " + word[1]);
	}

	// The active truck: the active object with a Rigidbody.
	static GameObject Truck() {
		// Both trucks of a level have a Rigidbody, so the first active one in creation order is
		// taken.
		GameObject truck = Engine.objects.Find(g => g.activeSelf && g.rigidbody != null);
		if (truck == null)
			throw new InvalidOperationException("no truck in this scene");
		return truck;
	}

	// The scene's collider tagged tag, or a new one out of the pads' way.
	static Collider Zone(string tag) {
		// Inactive objects count here, unlike in Truck and Click.
		GameObject zone = Engine.objects.Find(g => g.tag == tag && g.GetComponent<Collider>() != null);
		if (zone == null) {
			// The new zone's collider has zero size, so Physics.Raycast's strict test never hits
			// it. It joins Engine.objects when made, so later calls with this tag find it again.
			zone = new GameObject("Zone " + tag);
			zone.tag = tag;
			zone.AddComponent<Collider>();
		}
		return zone.GetComponent<Collider>();
	}

	static void Show() {
		// Prints one line per object in creation order, inactive ones included, with each
		// component in the order it was added.
		foreach (GameObject g in Engine.objects) {
			string line = g.name + (g.activeSelf ? " active" : " inactive");
			foreach (Component c in g.GetComponents<Component>()) {
				if (c is Text)
					line += " text \"" + ((Text)c).text + "\"";
				if (c is Image)
					line += " sprite " + Name(((Image)c).sprite);
				if (c is SpriteRenderer)
					line += " sprite " + Name(((SpriteRenderer)c).sprite);
				if (c is Button)
					line += ((Button)c).enabled ? " enabled" : " not enabled";
				// Wheel colliders are Colliders too; they print their torques and steering below
				// instead of a position.
				if (c is Collider && !(c is WheelCollider))
					line += " at " + c.transform.position;
				if (c is Rigidbody)
					line += " centre of mass " + ((Rigidbody)c).centerOfMass;
				if (c is WheelCollider)
					line += " motor " + ((WheelCollider)c).motorTorque + " brake " + ((WheelCollider)c).brakeTorque + " steer " + ((WheelCollider)c).steerAngle;
				if (c is AudioSource)
					line += (((AudioSource)c).isPlaying ? " playing" : " not playing") + " pitch " + ((AudioSource)c).pitch;
			}
			Console.WriteLine(line);
		}
	}

	static string Name(Sprite sprite) {
		return sprite == null ? "none" : sprite.name;
	}
}
