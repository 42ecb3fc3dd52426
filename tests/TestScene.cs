using System;
using System.IO;
using UnityEngine;
using UnityStandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh on a data folder of its own.
public abstract class TestScene : IDisposable
{
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));

	protected TestScene() { Engine.Reset(DataDir); }

	public void Dispose()
	{
		Engine.LogHandler = (type, text) => Console.WriteLine(text);
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}

	// Restarts the game on the same data folder, as a second launch does.
	protected void Relaunch() { PlayerPrefs.Save(); Engine.Reset(DataDir); }
}
