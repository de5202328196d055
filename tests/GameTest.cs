/*
 * Base for the scenario tests. Its constructor puts every static switch back (the engine, the
 * score, the ad result and the market), then starts the program at scene 0. Its helpers type
 * commands through Program.Command and read objects by name: their visibility, label text and
 * sprite names.
 */
using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Each test starts from a clean engine at the program's own start, scene 0.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		// Reset comes first because it clears objects and PlayerPrefs; Program.Start then queues
		// scene 0 and runs the frame that builds the splash.
		Engine.Reset();
		GameManager.Score = 0;
		Advertisement.Result = ShowResult.Finished;
		Market.paid = false;
		Program.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>The menu, after the splash.</summary>
	protected static void Menu() => Run("wait 4");

	/// <summary>The level, started from the menu.</summary>
	protected static void Play() => Run("wait 4", "press PlayButton loadNextLevel");

	protected static void Score(int clicks)
	{
		for (int i = 0; i < clicks; i++) Run("click DropZone");
		// Each click already runs one frame; the second of waiting after them lets any Invoke or
		// coroutine started by the clicks come due.
		Run("wait 1");
	}

	protected static GameObject Get(string name) => Program.Find(name);

	protected static bool Shown(string name) => Get(name).activeInHierarchy;

	protected static bool Shown(GameObject parent, string child) => parent.transform.Find(child).gameObject.activeInHierarchy;

	protected static bool Glows(string planet) => Shown(Get(planet), "Glow");

	protected static string Text(string name) => Get(name).GetComponent<Text>().text;

	protected static string Sprite(string name) => Get(name).GetComponent<Image>().sprite.name;

	protected static string Output(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Run(commands); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
