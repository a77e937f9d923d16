// The start: plays the host's part. It loads the welcome scene, clicks the start button as the
// player would, runs FlowerScene for a few seconds (plots restore from the PlayerPrefs save), saves
// PlayerPrefs and prints the scene's active objects.
using System;
using UnityEngine;

static class Program
{
	static int Main()
	{
		Scenes.Register();
		Application.LoadLevel("Welcome");
		Host.Run(1f);
		GameObject button = GameObject.Find("UI Root/StartButton");
		Console.WriteLine("== click " + button.name + " ==");
		Host.Click(button);
		while (Host.LoadedScene != "FlowerScene")
		{
			Host.Frame();
		}
		Host.Run(3f);
		PlayerPrefs.Save();
		Console.WriteLine("== active objects in " + Host.LoadedScene + " ==");
		foreach (string path in Host.ActiveObjects())
		{
			Console.WriteLine(path);
		}
		return 0;
	}
}
