using System;
using System.IO;
using UnityEngine;
using Xunit;

// Unity's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh device for each test: no objects, no saved progress, and the printed output kept.</summary>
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
		Console.SetOut(output);
	}

	protected string Output => output.ToString();

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.True(Engine.exceptions == 0, Output);
	}
}
