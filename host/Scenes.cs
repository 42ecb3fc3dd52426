using System;
using UnityEngine;
using UnityStandIn;

// One builder a build index: each makes what that scene holds (shared/scenes.md), then Unity's serialization defaults.
public static partial class Scenes
{
	static void Add(int index, string name, Action builder)
	{
		Engine.RegisterScene(index, name, () =>
		{
			GameObject[] before = Engine.Roots();
			builder();
			foreach (GameObject r in Engine.Roots()) if (Array.IndexOf(before, r) < 0) Build.Wire(r);
		});
	}

	public static void Register()
	{
		Assets.Reset();
		Add(0, "Boot", Boot);
		Add(1, "MedjuScena", LoaderScene);
		Add(31, "Godine", Age);
	}
}
