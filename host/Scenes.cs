/*
 * Registers a builder for each build index with the engine. Add wraps every builder so that, after
 * it runs, Build.Wire gives Unity's serialization defaults to the root objects it created.
 * Register clears the shared asset cache first, then registers scenes and the resources they load;
 * the room and dress-up builders each serve two indices and are told which one they build.
 */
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
			// Roots that existed before the builder ran fail the IndexOf test, so only this
			// scene's new roots are wired.
			GameObject[] before = Engine.Roots();
			builder();
			foreach (GameObject r in Engine.Roots()) if (Array.IndexOf(before, r) < 0) Build.Wire(r);
		});
	}

	public static void Register()
	{
		Assets.Reset();
		Add(0, "Boot", BootWithSettings);
		Add(1, "MedjuScena", LoaderScene);
		Add(31, "Godine", Age);
		Add(21, "Manikir", NailSalon);
		Add(28, "Sminkanje", MakeUp);
		SalonPrefabs();
		Add(12, "Bojanka", Coloring);
		ColoringResources();
		Add(22, "Tutorijal", Tutorial);
		Add(4, "JellySmash", JellySmash);
		Add(7, "IksOks", TicTacToe);
		Add(8, "WatchOut", WatchOut);
		Add(10, "CatchTheFood", CatchTheFood);
		Add(11, "Jumping", Jumping);
		Add(13, "RedHands", RedHands);
		Add(40, "Samples", SamplesScene);
		Add(41, "TestiranjeModela", ModelTestLoader);
		Add(9, "Zmija", Snake);
		Add(14, "CatchTheKitty", Kitty);
		Add(20, "Violina", Violin);
		Add(2, "DnevnaSoba", () => LivingRoom(2));
		Add(24, "DnevnaSobaMala", () => LivingRoom(24));
		Add(15, "KuhinjaSoba", () => Kitchen(15));
		Add(25, "KuhinjaSobaMala", () => Kitchen(25));
		Add(16, "KupatiloSoba", () => Bathroom(16));
		Add(26, "KupatiloSobaMala", () => Bathroom(26));
		Add(17, "SpavacaSoba", () => Bedroom(17));
		Add(27, "SpavacaSobaMala", () => Bedroom(27));
		Add(18, "Tusiranje", Shower);
		Add(19, "PranjeZuba", Teeth);
		Add(3, "DressUp", () => DressUpScene(3));
		Add(23, "DressUpMali", () => DressUpScene(23));
	}
}
