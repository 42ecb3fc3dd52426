using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// The living room and the bedroom: touching the pet, the gift box and the chest, talking back, music and the piano,
// rock-paper-scissors, sleep.
public class LivingBedroomTests : TestScene
{
	// Counts how often the object it sits on is switched on.
	class Probe : MonoBehaviour { public int enabledTimes; void OnEnable() { enabledTimes++; } }

	// A later launch (age asked, tutorial seen, today's daily reward given) with the pet of SIZE, left asleep or not.
	void Home(int size, bool asleep = false)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", size);
		Prefs.SetString("OstavljenDaSpava", asleep ? "da" : "ne");
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		if (!Prefs.HasKey("brojKoina")) Prefs.SetInt("brojKoina", 500);
		Launch();
		Engine.Frames(2);
	}

	// Fun, hunger, toilet, sleep, health, as the game saved them a moment ago.
	static void Needs(int fun, int food, int toilet, int sleep, int health = 24)
	{
		Prefs.SetInt("EnergijaSobaIgra", fun);
		Prefs.SetInt("EnergijaKuhinja", food);
		Prefs.SetInt("EnergijaKupatilo", toilet);
		Prefs.SetInt("EnergijaSpavacaSoba", sleep);
		Prefs.SetInt("trenutnaVrednostCistoce", 25);
		Prefs.SetInt("trenutnaVrednostZdravlja", health);
		Prefs.SetInt("trenutnaVrednostCistoceZuba", 25);
		Prefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
	}

	static KontrolaEnergija Energy() { return GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>(); }
	static Animator Pet() { return GameObject.Find("PandaModel").GetComponent<Animator>(); }
	static int Anim(Animator pet) { return pet.GetInteger("BrojAnimacije"); }

	// Taps NAME and answers the animation the pet plays, then waits for it to end.
	static int Touch(Animator pet, string name)
	{
		Player.Click(name);
		Player.Wait(0.2f);
		int a = Anim(pet);
		Player.Wait(2.4f);
		return a;
	}

	[Fact]
	public void TouchingThePetPlaysItsReactionsStrokingRaisesItsFunAndTheEyesHypnotise()
	{
		Needs(50, 80, 50, 80);
		Home(5);
		Assert.Equal(2, Application.loadedLevel);
		Animator pet = Pet();
		Assert.Equal(1, Touch(pet, "GlavaKol"));
		Assert.Equal(7, Touch(pet, "UvoLevoKol"));
		Assert.Equal(6, Touch(pet, "UvoDesnoKol"));
		Assert.Contains(Touch(pet, "NogaLevaKol"), new[] { 12, 54 });
		Assert.Contains(Touch(pet, "NogaDesnaKol"), new[] { 10, 54 });
		Assert.Contains(Touch(pet, "RepKol"), new[] { 5, 74 });
		Assert.Contains(Touch(pet, "StomakKol"), new[] { 33, 69 });
		Player.Wait(0.5f);
		Assert.Contains(Anim(pet), new[] { 0, 18 });

		// Stroking the belly slowly for 9 seconds: the tickling plays, fun rises 3 a second, then it shows its love.
		int fun = Energy().VratiEnergijuDnevna();
		Player.Drag("StomakKol", "GlavaKol", 280);
		Assert.Contains("Poceo stomak ili glava mazenje", Log);
		Assert.InRange(Energy().VratiEnergijuDnevna(), fun + 21, fun + 30);
		Assert.Contains(Anim(pet), new[] { 13, 14 });
		Player.Wait(2.5f);

		// The eyes: the hypnosis; the camera flies into the pet's eyes, the HUD goes dark, then all comes back.
		Vector3 camera = Camera.main.transform.position;
		Assert.Equal(76, Touch(pet, "EyeLocator"));
		Assert.False(Active("HUDCamera"));
		Assert.True(GameObject.Find("Main Camera").GetComponent<MoveHipnotised>().moveToEyes);
		Player.Wait(5f);
		Assert.True(Active("HUDCamera"));
		Assert.Equal(camera, Camera.main.transform.position);
		Assert.False(Camera.main.GetComponent<MoveHipnotised>().moveToEyes);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SwipesOverTheBellyAndHeadAndTheTailTrick()
	{
		Needs(60, 80, 50, 80);
		Home(5);
		Animator pet = Pet();
		// a quick swipe across the belly, left then right; two taps on the tail then do its trick
		Player.Drag("StomakKol", "GameKonzola", 3);
		Assert.Equal(53, Anim(pet));
		Player.Wait(2.4f);
		Player.Drag("StomakKol", "Platno", 3);
		Assert.Equal(53, Anim(pet));
		Player.Wait(2.4f);
		Touch(pet, "RepKol");
		Assert.Equal(74, Touch(pet, "RepKol"));
		Assert.Contains("brojacSpecijalkaRep 4", Log);
		// the head swiped down, then up; a tap on the head, three times, and it falls over
		Player.Drag("GlavaKol", "NogaLevaKol");
		Assert.Equal(52, Anim(pet));
		Player.Wait(2.4f);
		Player.Drag("NogaLevaKol", "GlavaKol", 3);
		Player.Wait(2.4f);
		Player.Drag("GlavaKol", "UvoDesnoKol", 3);
		Player.Wait(0.2f);
		Assert.Equal(53, Anim(pet));
		Player.Wait(2.4f);
		Assert.Equal(1, Touch(pet, "GlavaKol"));
		Assert.Equal(1, Touch(pet, "GlavaKol"));
		Assert.Contains(Touch(pet, "GlavaKol"), new[] { 2, 3 });
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheMoodPicksTheIdleATiredPetIsNotTickledAndASickOneIgnoresTouches()
	{
		// (the room's first idle runs before the needs are read: the mood shows from the next one)
		Needs(60, 5, 50, 80);
		Home(5);
		Animator pet = Pet();
		Player.Wait(4.5f);
		Assert.Equal(23, Anim(pet));
		Assert.Equal(1, Touch(pet, "GlavaKol"));
		Player.Wait(0.5f);
		Assert.Contains(Anim(pet), new[] { 23, 24 });

		Needs(60, 80, 50, 5);
		Home(5);
		pet = Pet();
		Player.Wait(4.5f);
		Assert.Equal(21, Anim(pet));
		int fun = Energy().VratiEnergijuDnevna();
		Player.Drag("StomakKol", "GlavaKol", 90);
		Assert.Equal(fun, Energy().VratiEnergijuDnevna());
		Assert.DoesNotContain("Poceo stomak ili glava mazenje", Log);

		Needs(60, 80, 50, 80, 1);
		Home(5);
		pet = Pet();
		Player.Wait(4.5f);
		Assert.Equal(34, Anim(pet));
		Assert.True(GameObject.Find("Toplomer") != null);
		foreach (string k in new[] { "GlavaKol", "UvoLevoKol", "RepKol" }) Assert.Contains(Touch(pet, k), new[] { 34, 28 });
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheGiftGivesEvery12HoursAndSaysHowLongIsLeftTheChestAsksForAVideoAndGivesNothingWithoutOne()
	{
		Home(5);
		int coins = Prefs.GetInt("brojKoina");
		// the video chest: the watch-video dialog; no video here, so nothing is given and the chest goes away
		Assert.True(Active("KovcegCeoDugme"));
		Player.Click("KovcegCeoDugme");
		Assert.True(Active("WatchVideoForCoins"));
		Assert.Equal(1, Prefs.GetInt("numberOfShown"));
		Player.Wait(2.5f);
		Assert.False(Active("KovcegCeoDugme"));
		Assert.Equal(coins, Prefs.GetInt("brojKoina"));

		// the gift: the pet opens it, the reward dialog pays 100 coins, the countdown starts from 12 hours
		Assert.False(Active("PoklonVreme"));
		Player.Click("Animacija2Dugme");
		Player.Wait(0.1f);
		Assert.Equal(6, Anim(Pet()));
		Player.Wait(2.5f);
		Assert.True(Active("RewardDijalog"));
		Assert.Equal("+100", Text("RewardText"));
		Assert.Equal(coins + 100, Prefs.GetInt("brojKoina"));
		Assert.Equal(coins + 100, CoinsKontroler.brojKoina);
		Assert.Equal("11:59", Text("VremeText"));
		Player.Wait(4f);
		Player.Click("Animacija2Dugme");
		Player.Wait(3f);
		Assert.Equal(coins + 100, Prefs.GetInt("brojKoina"));

		// the next launch still counts down; 12 hours on, the second gift is the first special outfit
		Home(5);
		Player.Wait(1f);
		Assert.Equal("11:59", Text("VremeText"));
		Prefs.SetString("NovoVremeKlikaNaPoklon", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		Home(5);
		Assert.False(Active("PoklonVreme"));
		Player.Click("Animacija2Dugme");
		Player.Wait(2.5f);
		Assert.True(Active("RewardOdecaDijalog") && Active("Odeca0"));
		Assert.Equal("aaa", Prefs.GetString("UnlockedSpecialOutfit0"));
		Assert.Equal(2, Prefs.GetInt("brojDatihPoklona"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void GiftsFiveTenAndSeventeenAreOutfitsTheEighteenthIsTheLastAndAWatchedChestVideoPays()
	{
		int[] outfits = { 5, 10, 17 };
		for (int i = 0; i < outfits.Length; i++)
		{
			Prefs.SetInt("brojDatihPoklona", outfits[i]);
			Home(5);
			Player.Click("Animacija2Dugme");
			Player.Wait(2.5f);
			Assert.True(Active("Odeca" + (i + 1)));
			Assert.Equal("aaa", Prefs.GetString("UnlockedSpecialOutfit" + (i + 1)));
			Prefs.DeleteKey("NovoVremeKlikaNaPoklon");
		}
		Home(5);
		Assert.False(Active("Animacija2Dugme"));

		// with a video to be had (the ad service's answers, played by the test) the chest stays; the fourth tap plays
		// the video, and the watched video pays its coins; after two videos the chest is gone for the session
		Home(5);
		Komunikacija k = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		k.ProverioVideoReklame("ima");
		Player.Wait(2.5f);
		Assert.True(Active("KovcegCeoDugme"));
		for (int i = 0; i < 3; i++) { Player.Click("KovcegCeoDugme"); Player.Click("xDugmeWatchVideoForCoins"); }
		int coins = Prefs.GetInt("brojKoina");
		AndroidJavaObject.Calls.Clear();
		Player.Click("KovcegCeoDugme");
		Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("PustiVideoReklame"));
		k.OdgledaoVideoReklame("ostalo");
		Assert.Equal(coins + Komunikacija.dobitakVideo, Prefs.GetInt("brojKoina"));
		Assert.True(Active("KovcegCeoDugme"));
		k.OdgledaoVideoReklame("ostalo");
		Assert.False(Active("KovcegCeoDugme"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ThePetListensAfterItsIdleAndWithNoMicrophoneHearsNothing()
	{
		try
		{
			// the player granted the microphone: each standard idle switches the listener on; no device hears anything,
			// so it goes off again, and the pet never records (67) or talks back (66)
			AndroidJavaObject.Answers["CheckMicPermision"] = true;
			Needs(60, 80, 50, 80);
			Home(5);
			Animator pet = Pet();
			GameObject listener = GameObject.Find("Soba3D").transform.Find("SlusanjeIsmaranje").gameObject;
			Probe probe = listener.AddComponent<Probe>();
			HashSet<int> seen = new HashSet<int>();
			for (int i = 0; i < 400; i++) { Engine.Frame(); seen.Add(Anim(pet)); }
			Assert.True(probe.enabledTimes >= 2);
			Assert.False(listener.activeSelf);
			Assert.False(slusanjeIsmaranje.snima);
			Assert.Subset(new HashSet<int> { 0, 18 }, seen);
			Assert.Contains(AndroidJavaObject.Calls, c => c == "currentActivity.CheckMicPermision(aaa)");

			// permission refused (as the launch answered): the listener stays off
			AndroidJavaObject.Answers.Clear();
			Home(5);
			listener = GameObject.Find("Soba3D").transform.Find("SlusanjeIsmaranje").gameObject;
			probe = listener.AddComponent<Probe>();
			Player.Wait(10f);
			Assert.Equal(0, probe.enabledTimes);
			Assert.Empty(Engine.Exceptions);
		}
		finally { AndroidJavaObject.Answers.Clear(); }
	}

	[Fact]
	public void MusicPlaysStopsSkipsListsAndMutesListeningPaysAndThePianoPaysOnItsTimer()
	{
		Home(5);
		Animator pet = Pet();
		int coins = Prefs.GetInt("brojKoina");
		Player.Click("KlavirSobaDugme");
		Assert.True(Active("18SlusanjeMuzikeEkran"));
		Assert.False(Active("Soba3D"));
		AudioSource[] songs = GameObject.Find("Pesme").GetComponents<AudioSource>();
		int song = Array.FindIndex(songs, a => a.isPlaying);
		Assert.EndsWith(" " + (song + 1), Text("TrenutnaPesma"));
		Assert.InRange(Anim(pet), 52, 54);
		Player.Click("NextDugme");
		Assert.True(songs[(song + 1) % 5].isPlaying && !songs[song].isPlaying);
		Player.Click("PreviousDugme");
		Player.Click("PreviousDugme");
		Assert.EndsWith(" " + ((song + 4) % 5 + 1), Text("TrenutnaPesma"));
		Player.Click("StopDugme");
		Assert.DoesNotContain(songs, a => a.isPlaying);
		Assert.True(Active("PlayDugme") && !Active("StopDugme"));
		Player.Click("PlayDugme");
		Assert.True(songs[(song + 4) % 5].isPlaying && Active("StopDugme"));
		Player.Click("PlaylistDugme");
		Assert.True(GameObject.Find("Playlist").GetComponent<Animator>().GetBool("playlistPodignut"));
		Player.Click("PesmaDugme3");
		Assert.EndsWith(" 4", Text("TrenutnaPesma"));
		Assert.False(GameObject.Find("Playlist").GetComponent<Animator>().GetBool("playlistPodignut"));
		Player.Click("MuteDugme");
		Assert.Equal(2, Prefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Active("SoundOffIco"));
		Player.Click("MuteDugme");
		Assert.Equal(1, Prefs.GetInt("MuzikaOn"));
		// 5 coins every 15 seconds of listening
		Player.Wait(31f);
		Assert.Equal(coins + 10, Prefs.GetInt("brojKoina"));
		Assert.Equal(coins + 10, CoinsKontroler.brojKoina);
		Player.Click("BackDugme");
		Player.Wait(0.5f);
		Assert.True(Active("Soba3D"));

		// the piano from the mini-games list: 2 coins every 15 seconds, saved when it closes
		Player.Click("MiniGamesDugme");
		Player.Click("Igra15");
		Player.Wait(0.2f);
		Assert.True(Active("15KlavirSobaEkran"));
		Player.Wait(31f);
		Assert.Equal(coins + 14, CoinsKontroler.brojKoina);
		Player.Click("CloseSviranjeDuggme");
		Player.Wait(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(coins + 14, Prefs.GetInt("brojKoina"));

		// a stopped song does not go on to the next one when its time is up
		Home(5);
		Player.Click("KlavirSobaDugme");
		Player.Click("StopDugme");
		Player.Wait(161f);
		Assert.DoesNotContain(GameObject.Find("Pesme").GetComponents<AudioSource>(), a => a.isPlaying);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RockPaperScissorsPlaysARoundPerChoiceAndWinsAddFiveCoinsKeptAfterAReload()
	{
		Home(5);
		int coins = Prefs.GetInt("brojKoina");
		Player.Click("MiniGamesDugme");
		Player.Click("Igra12");
		Player.Wait(0.2f);
		Assert.True(Active("19PapirKamenMakazeEkran"));
		Player.Click("TutorialPKMDugme");
		Assert.False(Active("PKMTutorijal"));
		string[] choices = { "Papir", "Kamen", "Makaze" };
		int wins = 0, rounds = 0;
		while ((wins < 2 || rounds < 3) && rounds < 40)
		{
			int me = rounds % 3;
			Player.Click(choices[me] + "Dugme");
			Assert.True(Active("Igrac" + choices[me]) && !Active("PKMDugmici"));
			int pet = Array.FindIndex(choices, c => Active("Kuca" + c));
			bool win = (me == 0 && pet == 1) || (me == 1 && pet == 2) || (me == 2 && pet == 0);
			Player.Wait(2.1f);
			Assert.Equal(win, Active("Novcic"));
			Player.Wait(2.2f);
			Assert.True(Active("PKMDugmici") && !Active("Igrac" + choices[me]));
			if (win) wins++;
			rounds++;
			Assert.Equal(coins + 5 * wins, CoinsKontroler.brojKoina);
		}
		Assert.Equal(coins + 5 * wins, Prefs.GetInt("brojKoina"));
		Player.Click("ClosePKMDugme");
		Assert.True(Active("4MiniGamesEkran"));
		Home(5);
		Player.Wait(0.5f);
		Assert.Equal(coins + 5 * wins, CoinsKontroler.brojKoina);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheLampPutsThePetToSleepSleepFillsItsEnergyAndLeavingItAsleepOpensTheBedroomNextTime()
	{
		Needs(60, 80, 50, 50);
		Home(5);
		Player.Click("SpavacaSobaDugme");
		Player.Wait(0.5f);
		Assert.Equal(17, Application.loadedLevel);
		Animator pet = Pet();
		Player.Click("LampaCol");
		Assert.Equal(46, Anim(pet));
		Assert.True(SpavacaSoba.spavaAvatar && Active("ZvezdiceSpavanje"));
		Assert.Equal("da", Prefs.GetString("OstavljenDaSpava"));
		Player.Wait(2f);
		Assert.Equal(45, Anim(pet));
		// one point of sleep every 36 seconds
		int sleep = Energy().VratiEnergijuSpavaca();
		Player.Wait(37f);
		Assert.Equal(sleep + 1, Energy().VratiEnergijuSpavaca());
		// the lamp again wakes it, rested enough
		Player.Click("LampaCol");
		Assert.Equal(43, Anim(pet));
		Assert.False(SpavacaSoba.spavaAvatar);
		Assert.Equal("ne", Prefs.GetString("OstavljenDaSpava"));
		Player.Wait(2.5f);
		// asleep again, then the player quits: the next launch starts in the bedroom with the pet still asleep
		Player.Click("LampaCol");
		Player.Wait(2f);
		Player.Key("Escape");
		Player.Click("YesDugme");
		Assert.True(Engine.QuitRequested);
		Launch();
		Engine.Frames(2);
		Assert.Equal(17, Application.loadedLevel);
		Assert.True(SpavacaSoba.spavaAvatar);
		Assert.Equal(45, Anim(Pet()));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EnergyRestoreDrinksAPotionPaysWithCoinsOrAVideoAndRefusesWithoutEnoughCoins()
	{
		// a potion owned: the potion button drinks it, sleep is full, the sparkles fly to the bedroom button
		Needs(60, 80, 50, 30);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 1, 0 });
		Prefs.SetInt("brojKoina", 150);
		Home(5);
		Player.Click("SpavacaSobaDugme");
		Player.Wait(0.5f);
		Assert.Equal("1", Text("PotionText"));
		GameObject sparkles = GameObject.Find("HUD").transform.Find("EfekatPotionSpavanje").gameObject;
		Probe probe = sparkles.AddComponent<Probe>();
		Player.Click("PotionsDugme");
		Assert.Equal(100, Energy().VratiEnergijuSpavaca());
		Assert.Equal("0", Text("PotionText"));
		Player.Wait(1f);
		Assert.Equal(1, probe.enabledTimes);
		Assert.False(sparkles.activeSelf);
		// none left: the fridge screen
		Player.Click("PotionsDugme");
		Assert.True(GameObject.Find("KontrolaFullScreenEkrana").transform.GetChild(3).gameObject.activeSelf);

		// no video: the restore button takes 100 coins; with 50 left it opens the not-enough-coins dialog
		Needs(60, 80, 50, 30);
		Home(5, true);
		Assert.True(Active("CoinsIcon"));
		Player.Click("EnergyRestoreDugme");
		Assert.Equal(100, Energy().VratiEnergijuSpavaca());
		Assert.Equal(50, Prefs.GetInt("brojKoina"));
		Assert.False(SpavacaSoba.spavaAvatar);
		Assert.Equal(43, Anim(Pet()));
		Needs(60, 80, 50, 30);
		Home(5, true);
		Player.Click("LampaCol");
		Player.Click("EnergyRestoreDugme");
		Assert.True(Active("NotEnoughCoinsDijalog"));
		Assert.Equal(30, Energy().VratiEnergijuSpavaca());

		// a video to be had (the ad service's answers, played by the test): the video icon, and the watched video restores
		Komunikacija k = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		k.ProverioVideoReklame("ima");
		Player.Wait(1.6f);
		Assert.True(Active("VideoIcon") && !Active("CoinsIcon"));
		Player.Click("EnergyRestoreDugme");
		Assert.Equal(30, Energy().VratiEnergijuSpavaca());
		k.OdgledaoVideoReklame("ostalo");
		Assert.Equal(100, Energy().VratiEnergijuSpavaca());
		Assert.Equal(50, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}
}
