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
		// What the editor or the phone sets.
		foreach (string setting in args.Skip(1))
		{
			if (setting == "drag")
				scene.player.GetComponent<SelectBalls>().oldSelection = true;
			else if (setting == "noads")
				UnityEngine.Advertisements.Advertisement.isSupported = false;
			else if (setting == "offline")
				scene.playGames.GetComponent<GooglePlayManager>().pingAddress = ""; // no address: no echo is sent
			else
				Console.WriteLine("unknown setting " + setting);
		}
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
				Console.WriteLine("usage: wait S | touch X Y [X Y ...] | tilt X Y Z | back | press BUTTON | slide SLIDER VALUE | page METHOD [WORD ...] | quit");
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
				if (!Buttons(scene).TryGetValue(words[1], out Action click))
					return words[1] + " is not shown";
				Handle(words[1], click);
				return null;
			case "slide":
				foreach (KeyValuePair<Slider, Action> slider in scene.onSlide)
					if (slider.Key.name == words[1] && slider.Key.gameObject.activeInHierarchy)
					{
						slider.Key.value = Number(words[2]);
						Handle(words[1], slider.Value);
						return null;
					}
				return words[1] + " is not shown";
			case "page":
				MethodInfo method = typeof(fireBaseExtern).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (method == null)
					return "fireBaseExtern has no method " + words[1];
				if (method.GetParameters().Length != words.Length - 2)
					return method.Name + " takes " + method.GetParameters().Length + " words";
				try
				{
					method.Invoke(scene.fireBase.GetComponent<fireBaseExtern>(), words.Skip(2).ToArray<object>());
				}
				catch (TargetInvocationException e)
				{
					Console.Error.WriteLine("fireBaseExtern." + method.Name + ": " + e.InnerException);
				}
				return null;
		}
		throw new FormatException();
	}

	/// <summary>Calls a handler as the engine does (a fault is printed and the game goes on), then runs one frame.</summary>
	static void Handle(string name, Action handler)
	{
		try
		{
			handler();
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(name + ": " + e);
		}
		Loop.Step();
	}

	static IEnumerable<MapSign> Signs()
	{
		for (int i = 1; i <= Globals.mapsPositions.Count; i++)
			if (GameObject.Find(i.ToString()) is GameObject sign)
				yield return sign.GetComponent<MapSign>();
	}

	/// <summary>The buttons that can be pressed now: the wired ones that are shown, and the mine signs whose plate takes clicks while the map shows.</summary>
	static Dictionary<string, Action> Buttons(Scene scene)
	{
		Dictionary<string, Action> shown = new Dictionary<string, Action>();
		foreach (KeyValuePair<GameObject, Action> button in scene.onClick)
			if (button.Key.activeInHierarchy)
				shown[button.Key.name] = button.Value;
		foreach (MapSign sign in Signs())
			if (scene.mapCamera.activeInHierarchy && sign.enterLevel.gameObject.activeInHierarchy && sign.plate.GetComponentInChildren<GraphicRaycaster>().enabled)
				shown[sign.name] = sign.clickToEnter;
		return shown;
	}

	/// <summary>What a tap at each spawn point of the layout hits, found as SelectBalls finds it.</summary>
	static string Board(Scene scene)
	{
		List<string> points = new List<string>();
		foreach (GameObject point in GameObject.FindGameObjectsWithTag("GenPoint"))
		{
			Vector3 at = point.transform.position;
			Ray ray = scene.mainCamera.GetComponent<Camera>().ScreenPointToRay(at);
			string hit = Physics.Raycast(ray, out RaycastHit found, 10, 1 << 9) ? found.collider.gameObject.name : "-";
			points.Add(at.x.ToString(CultureInfo.InvariantCulture) + "," + at.y.ToString(CultureInfo.InvariantCulture) + " " + hit);
		}
		return string.Join("  ", points);
	}

	static string SignState(MapSign sign)
	{
		Color shown = sign.enterLevel.GetComponent<Image>().color;
		return shown.Equals((Color)sign.canBuyColor) ? "can buy" : shown.Equals((Color)sign.canNotBuyColor) ? "too dear"
			: shown.Equals((Color)sign.hasPlayedLevelColor) ? "played" : shown.Equals((Color)sign.invisableColor) ? "hidden" : "-";
	}

	static string Colour(Color c)
	{
		return "(" + Math.Round(c.r * 255) + ", " + Math.Round(c.g * 255) + ", " + Math.Round(c.b * 255) + ")";
	}

	static string Sound(GameObject source)
	{
		AudioSource audio = source.GetComponent<AudioSource>();
		return source.name + " " + (audio.clip == null ? "-" : audio.clip.name) + " volume " + audio.volume.ToString(CultureInfo.InvariantCulture)
			+ (audio.isPlaying ? " playing" : " stopped") + (audio.mute ? " muted" : "");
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
		string buttons = string.Join(", ", Buttons(scene).Keys);
		return "level " + Globals.level + (Globals.isPlaying ? " (playing)" : Globals.hasCompletedLevel ? " (complete)" : "")
			+ "  coins " + Globals.coins + "  picks " + Globals.pick + "  lunchboxes " + Globals.food
			+ "  ores: iron " + Globals.iron + " copper " + Globals.coper + " silver " + Globals.silver + " gold " + Globals.gold
			+ "\nscore " + Globals.Gamescore + "  time left " + Math.Max(Globals.GameTime, 0) + "  xp " + Globals.xp + "/" + Globals.xpGoal
			+ "  balls " + GameObject.FindGameObjectsWithTag("Ball").Length
			+ "\ngoals:" + (goals == "" ? " none" : goals)
			+ "\nselected " + (SelectBalls.SelectedBall ?? "-") + ", group " + group.Count
			+ "\ninstruction: " + scene.instructionText.GetComponent<Text>().text
			+ "\nopen: " + string.Join(", ", scene.panels.Where(p => p.activeSelf).Select(p => p.name))
			+ (scene.mapCamera.activeSelf ? ", map" : "")
			+ (buttons != "" ? "\nbuttons: " + buttons : "")
			+ (Globals.isPlaying && scene.mainCamera.activeInHierarchy ? "\nboard: " + Board(scene) : "")
			+ (scene.mapCamera.activeInHierarchy ? "\nsigns: " + string.Join(", ", Signs().Select(s => s.levelTxt.text + " " + SignState(s))) : "")
			+ "\nview: camera " + scene.mainCamera.transform.position + " fov " + scene.mainCamera.GetComponent<Camera>().fieldOfView.ToString(CultureInfo.InvariantCulture)
			+ ", backdrop " + Colour(scene.background.GetComponent<MeshRenderer>().material.color)
			+ ", logo " + (scene.main.GetComponent<MainPanel>().LogoIm.sprite?.name ?? "-")
			+ "\nsound: " + Sound(scene.music) + ", " + Sound(scene.musicList) + "\n";
	}
}
