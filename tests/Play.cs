using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Unity's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh device for each test: no objects, no saved progress, and the printed output kept.
/// The scenes are those of the start, played by the same typed lines.</summary>
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		Engine.Reset();
		FB.Reset();
		GoogleIAB.Reset();
		Game.Reset();
		Game.isReadyForAppStore = true;
		FaceBookLeaderBoard.playersList = null;
		Console.SetOut(output);
	}

	protected string Output => output.ToString();

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Host.Execute(line);
	}

	/// <summary>The game scene with the run started by a finger on the gas pedal, which is then lifted.</summary>
	protected static void StartRun()
	{
		Host.Start("Game");
		Run("tap 700 100", "lift");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
	protected static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.True(Engine.exceptions == 0, Output);
	}
}
