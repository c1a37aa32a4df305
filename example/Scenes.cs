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
