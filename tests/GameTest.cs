using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: the game's statics as in a new process, its own save folder, the start's scene.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "miner-test-" + Guid.NewGuid().ToString("N"));
	protected Scene scene;

	protected GameTest()
	{
		Directory.CreateDirectory(folder);
		Build();
	}

	/// <summary>A new scene on the same save folder, as when the game starts again.</summary>
	protected void Build()
	{
		foreach (Type type in typeof(Globals).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// The values Globals' field initialisers give in a new process.
		Globals.levelDesign = -1;
		Globals.mapsPositions = new System.Collections.Generic.List<mapSpots>();
		Globals.SoundFx = Globals.Music = 1;
		Globals.ActiveSoundFX = Globals.ActiveMusic = true;
		UnityEngine.Random.InitState(7);
		scene = Scene.Build(folder);
	}

	public void Dispose()
	{
		Loop.Reset();
		Directory.Delete(folder, true);
	}

	protected static void Wait(double seconds) { Loop.Run(seconds); }

	protected void Do(string command)
	{
		Assert.Null(Program.Run(scene, command.Split(' ')));
	}

	protected static T Script<T>(string objectName) where T : class { return GameObject.Find(objectName).GetComponent<T>(); }

	/// <summary>Enters mine 1 as a new player does: the exchange's start grants its coins, then level 1 is bought.</summary>
	protected void StartLevelOne()
	{
		Wait(1.5);
		Do("press 1");
		Do("press ExchangeClose");
		Do("press 1");
	}

	protected void NotShown(string button)
	{
		Assert.Equal(button + " is not shown", Program.Run(scene, new[] { "press", button }));
	}

	/// <summary>A ball of the given colour placed on the board, as the spawner places one.</summary>
	protected GameObject Ball(int colour, float x, float y)
	{
		GameObject ball = UnityEngine.Object.Instantiate(scene.ballPrefabs[colour], new Vector3(x, y, 0), Quaternion.identity);
		ball.name = Scene.BallNames[colour];
		return ball;
	}

	/// <summary>n balls of one colour, eight a row from (2, -3) upward, inside the reveal area and clear of the spawn rows.</summary>
	protected GameObject[] Group(int colour, int n)
	{
		GameObject[] group = new GameObject[n];
		for (int i = 0; i < n; i++)
			group[i] = Ball(colour, 2 + i % 8, -3 + i / 8);
		return group;
	}

	protected void Tap(GameObject ball)
	{
		Vector3 at = ball.transform.position;
		Do("touch " + at.x.ToString(CultureInfo.InvariantCulture) + " " + at.y.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Taps the group's first ball, lets the selection spread, then taps a ball of another colour, which clears the group.</summary>
	protected void TapAndClear(GameObject[] group, int otherColour)
	{
		Tap(group[0]);
		Wait(0.4);
		Tap(Ball(otherColour, 20, -3));
	}

	/// <summary>The reward a cleared group left (a clone's name), taken off the board; null when none.</summary>
	protected static string Reward()
	{
		foreach (string name in new[] { "GoldCoin", "Iron", "Copper", "Silver", "Gold", "Bin" })
			if (GameObject.Find(name) is GameObject found)
			{
				UnityEngine.Object.Destroy(found);
				return name;
			}
		return null;
	}

	/// <summary>What the action prints, with the faults the loop logs.</summary>
	protected static string Captured(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out, errors = Console.Error;
		Console.SetOut(output);
		Console.SetError(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
			Console.SetError(errors);
		}
		return output.ToString();
	}
}
