using System;
using UnityEngine;
using UnityStandIn;

// Starts the game on a data folder as the device does: scene 0, then the Android activity's calls into Komunikacija.
public static class Game
{
	public static string Language = "Engleski";

	public static void Launch(string dataDir)
	{
		Engine.Reset(dataDir);
		Statics.Reset();
		Scenes.Register();
		Engine.LoadSceneNow(0);
		Engine.Frame();
		GameObject k = GameObject.Find("Komunikacija");
		if (k != null)
		{
			k.SendMessage("PodesiJezik", Language);
			k.SendMessage("UpaliIgru", "pali");
			k.SendMessage("NemaPermisiju", "microphone");
		}
		Engine.Frames(3);
	}
}
