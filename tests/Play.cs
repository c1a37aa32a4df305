using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays typed commands through the example host, as a player would, and returns what it printed.
public class Play {

	// A fresh run from scene 0.
	public static string Run(params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Engine.quit = Engine.down = Engine.wasDown = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		JoystickEvent.isTruckDrive = false;
		GamePlayManager.admobCalledCount = 0;
		Host.Begin();
		return output + More(lines);
	}

	// The run goes on.
	public static string More(params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string line in lines)
			Host.Run(line);
		return output.ToString();
	}

	// A fresh run that opens the level scene after the settings.
	public static void Level(int scene, params string[] settings) {
		Run(settings.Concat(new string[] { "click ButtonPlay", "click OpenLevel " + scene }).ToArray());
	}

	// The level opened, with its OK pressed.
	public static void Started(int scene, params string[] settings) {
		Level(scene, settings);
		More("wait 1", "click ButtonStart");
	}

	public static GameObject Find(string name) {
		return Engine.objects.Find(g => g.name == name);
	}

	public static string Text(string name) {
		return Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	public static int Count(string output, string part) {
		return output.Split(part).Length - 1;
	}
}
