// The example host's scenes: the objects that each level index stands for, built in code as the engine
// would load them from scene files, with blank placeholder sprites named after what they show.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scenes {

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
		menu.hideAll = new GameObject[] { new GameObject("Btn_Play"), new GameObject("Btn_More"), new GameObject("Btn_Exit") };
		menu.exitDia = Inactive("ExitDialog");
	}

	static void LevelSelection() {
		Exc_LevelSelection selection = new GameObject("LevelSelection").AddComponent<Exc_LevelSelection>();
		selection.totalLevels = 10;
		selection.loading = Inactive("Loading");
		selection.newImage = Art("unlocked");
		selection.levels = new Button[10];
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
		game.vehicleSelected = new GameObject[] { Truck(0), Truck(1) };
	}

	static GameObject Truck(int index) {
		GameObject truck = new GameObject("Truck" + index);
		truck.AddComponent<Rigidbody>().mass = 1000;
		return truck;
	}

	static Text Label(string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	static GameObject Inactive(string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static Sprite Art(string name) {
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}
}
