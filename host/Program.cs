using System;
using System.IO;
using UnityEngine;
using UnityStandIn;

// The start: does Unity's part. Registers a builder for each build index, loads build index 0, plays the Android
// activity's launch calls and runs frames, reading the player's commands from a script file or standard input.
// --data DIR: the data folder (prefs and files, kept between runs); --lang NAME: the device's language (Engleski, Arapski).
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");
		string script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--lang" && i + 1 < args.Length) Game.Language = args[++i];
			else script = args[i];
		}
		Game.Launch(data);
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
			if (!Player.Command(line)) break;
		PlayerPrefs.Save();
		return 0;
	}
}
