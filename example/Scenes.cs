// The example host's scenes: the objects that each level index stands for, built in code as the engine
// would load them from scene files, with blank placeholder sprites named after what they show.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scenes {

	/// <summary>
	/// Every index other than 0 and 1, negative ones included, builds the same gameplay level; the
	/// scene line printed first marks each build in the output.
	/// </summary>
	public static void Build(int level) {
		Console.WriteLine("scene " + level);
		if (level == 0)
			MainMenu();
		else if (level == 1)
			LevelSelection();
		else
			Level();
	}

	static void MainMenu() {
		MainMenuScript menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		// The three menu buttons start active and the exit dialog inactive.
		menu.hideAll = new GameObject[] { new GameObject("Btn_Play"), new GameObject("Btn_More"), new GameObject("Btn_Exit") };
		menu.exitDia = Inactive("ExitDialog");
	}

	static void LevelSelection() {
		Exc_LevelSelection selection = new GameObject("LevelSelection").AddComponent<Exc_LevelSelection>();
		// Matches the ten buttons made below.
		selection.totalLevels = 10;
		selection.loading = Inactive("Loading");
		selection.newImage = Art("unlocked");
		selection.levels = new Button[10];
		// Every button starts disabled with its own sprite named locked. Any button later enabled
		// or showing the shared unlocked sprite was changed by Exc_LevelSelection.
		for (int i = 0; i < selection.levels.Length; i++) {
			GameObject button = new GameObject("Level" + i);
			button.AddComponent<Image>().sprite = Art("locked");
			selection.levels[i] = button.AddComponent<Button>();
			selection.levels[i].enabled = false;
		}
	}

	static void Level() {
		GamePlayManager game = new GameObject("GamePlay").AddComponent<GamePlayManager>();
		game.gameTime = 60;
		game.dia_paused = Inactive("Dia_Paused");
		game.dia_failed = Inactive("Dia_Failed");
		game.dia_success = Inactive("Dia_Success");
		// The pause button starts hidden and is the only entry of hideAll.
		game.btn_paused = Inactive("Btn_Paused");
		game.btn_ok = Inactive("Btn_Ok");
		game.objective = Inactive("Objective");
		game.helpText = Label("HelpText");
		game.timeText = Label("TimeText");
		game.scoreText = Label("ScoreText");
		game.uiScore = Label("UiScore");
		game.totalScore = Label("TotalScore");
		game.totalTimeToComplete = Label("TotalTime");
		game.loading = Inactive("Loading");
		game.loadingImage = Inactive("LoadingImage");
		game.uiCamera = new GameObject("UiCamera");
		game.hideAll = new GameObject[] { game.btn_paused };
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		// All pads start at x 0 with a 100 by 100 collider. The tests find the driving pads at x
		// 1168, 928 and 1152 once the level is set up, while the horn stays at x 0.
		GameObject gas = Pad("GasPad", 100), brake = Pad("BreakPad", 100), gear = Pad("GearPad", 300);
		// Set before the trucks are built, since each truck takes this same Sprite object as its
		// forward gear.
		gear.AddComponent<SpriteRenderer>().sprite = Art("gear_forward");
		GameObject horn = Pad("Horn", 500);
		AudioClip hornSound = new AudioClip();
		hornSound.name = "horn";
		// Both trucks are built alike, share the pads, camera and horn clip, and start active.
		game.vehicleSelected = new GameObject[2];
		for (int i = 0; i < game.vehicleSelected.Length; i++) {
			GameObject truck = game.vehicleSelected[i] = new GameObject("Truck" + i);
			truck.AddComponent<Rigidbody>().mass = 1000;
			CarController car = truck.AddComponent<CarController>();
			car.enginePower = 15;
			car.gearForward = gear.GetComponent<SpriteRenderer>().sprite;
			car.gearReverse = Art("gear_reverse");
			car.hcamera = camera;
			car.GasPad = gas;
			car.BreakPad = brake;
			car.GearPad = gear;
			car.hornButton = horn;
			car.hornSound = hornSound;
			// The same centre goes to both CarController and CenterofMass.
			car.Center_of_Mass = new Vector3(0, -0.5f, 0);
			truck.AddComponent<CenterofMass>().center_of_mass = car.Center_of_Mass;
			// Part names join the truck and the part with a slash, such as Truck0/Wheel2; they are
			// separate objects, not children of the truck.
			car.wheels = Parts(truck, "Wheel", 4);
			foreach (Transform wheel in car.wheels)
				wheel.gameObject.AddComponent<WheelCollider>();
			car.frdisks = Parts(truck, "Disk", 2);
			car.tyre = Parts(truck, "Tyre", 4);
		}
	}

	// A pad at the left of the screen, at height y; CarController pins the driving pads to the right edge.
	static GameObject Pad(string name, float y) {
		GameObject pad = new GameObject(name);
		pad.transform.position = new Vector3(0, y, 0);
		// A press hits when it is within 50 of the centre on both axes. A press at (1168, 100) on
		// a gas pad at x 1168 hits, while a brake pad at 928 misses, since 240 × 2 is not under
		// 100.
		pad.AddComponent<Collider>().size = new Vector2(100, 100);
		return pad;
	}

	static Transform[] Parts(GameObject truck, string part, int count) {
		Transform[] parts = new Transform[count];
		for (int i = 0; i < count; i++)
			parts[i] = new GameObject(truck.name + "/" + part + i).transform;
		return parts;
	}

	static Text Label(string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	static GameObject Inactive(string name) {
		GameObject g = new GameObject(name);
		// Switched off right after it is made, so it starts hidden and Physics.Raycast ignores it.
		g.SetActive(false);
		return g;
	}

	static Sprite Art(string name) {
		// A blank sprite with only a name; tests and Show tell sprites apart by that name.
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}
}
