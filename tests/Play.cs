using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays typed commands through the example host from a fresh run and returns what it printed.
public class Play {

	public static string Run(params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Engine.quit = Engine.down = Engine.wasDown = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		JoystickEvent.isTruckDrive = false;
		GamePlayManager.admobCalledCount = 0;
		Host.Begin();
		foreach (string line in lines)
			Host.Run(line);
		return output.ToString();
	}

	public static GameObject Find(string name) {
		return Engine.objects.Find(g => g.name == name);
	}

	public static int Count(string output, string part) {
		return output.Split(part).Length - 1;
	}
}
