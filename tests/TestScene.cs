using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityStandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh on a data folder of its own, and keeps what the game logs.
public abstract class TestScene : IDisposable
{
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
	protected readonly List<string> Log = new List<string>();

	/// <summary>
	/// Engine and Statics are static, so each test resets them. The assembly setting runs tests one
	/// at a time for the same reason.
	/// </summary>
	protected TestScene()
	{
		// A fixed seed makes the game's random choices repeat between runs.
		Engine.RandomSeed = 1;
		AndroidJavaObject.Calls.Clear();
		AndroidJavaObject.Answers.Clear();
		GooglePlayGames.PlayGamesPlatform.Calls.Clear();
		Engine.Reset(DataDir);
		Statics.Reset();
		Engine.LogHandler = (type, text) => Log.Add(text);
	}

	public void Dispose()
	{
		// The handler is moved off Log first, so later engine output does not land in a finished
		// test's list.
		Engine.LogHandler = (type, text) => Console.WriteLine(text);
		// A folder that is still held open stays in the temp path instead of failing the test.
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}

	// Starts the game from build index 0, as the device does (a second call is the next launch).
	protected void Launch() { PlayerPrefs.Save(); Game.Launch(DataDir); }

	// Starts the game, then loads build index SCENE as the game's loaders do.
	protected void Open(int scene)
	{
		Launch();
		Engine.LoadSceneNow(scene);
		Engine.Frames(3);
	}

	// Whether an active object of that name is there, and the text of one.
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	// Restarts the engine on the same data folder without the game's start, for a scene a test builds itself.
	protected void Relaunch() { PlayerPrefs.Save(); Engine.Reset(DataDir); Statics.Reset(); }
}
