// The start: builds the scene and runs the game's loop on commands typed one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".miner");
		Directory.CreateDirectory(folder);
		Scene scene = Scene.Build(folder);
		Loop.Step();
		Console.WriteLine(Status(scene));
		string line;
		while (!Loop.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			try
			{
				Console.WriteLine(Run(scene, words) ?? Status(scene));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("usage: wait S | touch X Y [X Y ...] | tilt X Y Z | back | press OBJECT METHOD | slide OBJECT VALUE | quit");
			}
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one command; returns a message instead of the status when it cannot.</summary>
	public static string Run(Scene scene, string[] words)
	{
		switch (words[0])
		{
			case "wait":
				Loop.Run(Number(words[1]));
				return null;
			case "touch":
				for (int i = 1; i + 1 < words.Length; i += 2)
				{
					Input.SetTouches(new Vector2(Number(words[i]), Number(words[i + 1])));
					Loop.Step();
				}
				Input.SetTouches();
				Loop.Step();
				return null;
			case "tilt":
				Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
				return null;
			case "back":
				Input.PressKey(KeyCode.Escape);
				Loop.Step();
				return null;
			case "press":
				return Press(words[1], words[2]);
			case "slide":
				GameObject go = GameObject.Find(words[1]);
				Slider slider = go == null ? null : go.GetComponent<Slider>();
				if (slider == null)
					return "no slider on an active object named " + words[1];
				slider.value = Number(words[2]);
				scene.onSlide[slider]();
				return null;
		}
		throw new FormatException();
	}

	/// <summary>The public method of a script on the active object, as the editor wires a button.</summary>
	public static string Press(string objectName, string method)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null)
			return "no active object named " + objectName;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
			if (m != null)
			{
				m.Invoke(script, null);
				return null;
			}
		}
		return objectName + " has no button for " + method;
	}

	static string Goal(string name, bool on, int progress, int target)
	{
		return on ? " " + name + " " + progress + "/" + target : "";
	}

	public static string Status(Scene scene)
	{
		string goals = Goal("time", Globals.G1Bool, Globals.G1Int, Globals.G1Goal) + Goal("xp", Globals.G2Bool, Globals.G2Int, Globals.G2Goal)
			+ Goal("coins", Globals.G3Bool, Globals.G3Int, Globals.G3Goal) + Goal("iron", Globals.G4Bool, Globals.G4Int, Globals.G4Goal)
			+ Goal("copper", Globals.G5Bool, Globals.G5Int, Globals.G5Goal) + Goal("silver", Globals.G6Bool, Globals.G6Int, Globals.G6Goal)
			+ Goal("gold", Globals.G7Bool, Globals.G7Int, Globals.G7Goal);
		List<GameObject> group = scene.player.GetComponent<SelectBalls>().selectedBalls;
		return "level " + Globals.level + (Globals.isPlaying ? " (playing)" : Globals.hasCompletedLevel ? " (complete)" : "")
			+ "  coins " + Globals.coins + "  picks " + Globals.pick + "  lunchboxes " + Globals.food
			+ "  ores: iron " + Globals.iron + " copper " + Globals.coper + " silver " + Globals.silver + " gold " + Globals.gold
			+ "\nscore " + Globals.Gamescore + "  time left " + Math.Max(Globals.GameTime, 0) + "  xp " + Globals.xp + "/" + Globals.xpGoal
			+ "  balls " + GameObject.FindGameObjectsWithTag("Ball").Length
			+ "\ngoals:" + (goals == "" ? " none" : goals)
			+ "\nselected " + (SelectBalls.SelectedBall ?? "-") + ", group " + group.Count
			+ "\ninstruction: " + scene.instructionText.GetComponent<Text>().text
			+ "\nopen: " + string.Join(", ", scene.panels.Where(p => p.activeSelf).Select(p => p.name))
			+ (scene.mapCamera.activeSelf ? ", map" : "") + "\n";
	}
}
