using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// Mini games, part 2 (scenes 4, 7, 8, 10, 11, 13) and the makers' screenshot key. The games' controllers are not in
// src: where a test sets their flags or makes their calls, it does so as that controller would.
public class MiniGames2Tests : TestScene
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	// An object by its path from a root, active or not.
	static Transform Child(string path)
	{
		string[] p = path.Split(new[] { '/' }, 2);
		return Engine.Roots().Where(r => r.name == p[0]).Select(r => p.Length == 1 ? r.transform : r.transform.Find(p[1])).First(t => t != null);
	}
	static Vector3 Pos(string name) { return Find(name).transform.position; }

	// ---------- Jumping (11) ----------

	[Fact]
	public void JumpingClimbsFallsOffersTheReviveAndKeepsTheScore()
	{
		Open(11);
		Transform bottom = Child("Platforme/HolderObicnePlatforme/ObicnaPlatforma");
		Engine.Run(3.6f);
		Assert.InRange(Pos("kobeGlavni").y, 6f, 9f);               // bounces under the gap
		Player.Drag("PlatformaDetePomeranje", "kobeGlavni");        // the player puts the moving platform under the dog
		Engine.Run(8f);
		Assert.Equal("PlatformaDetePomeranje2", Child("Platforme/HolderPomeranjePlatforme/PomeranjePlatforma").GetChild(0).name);   // landed on
		Assert.True(Pos("Main Camera").y > 20f);                     // the camera followed the dog up
		Assert.False(bottom.gameObject.activeSelf);                  // the first platform went out of view below and was put away
		Assert.True(Pudla.Mrtav);
		Assert.True(Find("ReviveEkranJump").activeSelf);
		AndroidJavaObject.Calls.Clear();
		Player.Click("YesDugme");                                    // asks for a video; none comes here
		Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("PustiVideoReklame(minigames)"));
		Assert.True(Find("ReviveEkranJump").activeSelf);
		Player.Click("NoDugme");
		Assert.Null(Find("ReviveEkranJump"));
		int score = int.Parse(Get<TextMesh>("SkorTekst").text);
		Assert.InRange(score, 22, 28);
		Assert.Equal(score.ToString(), Get<TextMesh>("HighscoreTekst").text);
		Assert.Equal(score, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Contains("ScoreZaJump: " + score, Log);
	}

	[Fact]
	public void JumpingPlatformKindsDoWhatTheySay()
	{
		Open(11);
		// what the level generator asks of the pools, beside the column: vanishing ones (1: this one vanishes once seen)
		Vector3 at = new Vector3(5, 6, 0);
		Transform nest = Child("Platforme/HolderNestajajuceplatforme");
		nest.GetComponent<HolderNestajajuceplatforme>().NamestiNaPoziciji(at, 1);
		nest.GetComponent<HolderNestajajuceplatforme>().NamestiNaPoziciji(at + Vector3.up, 0);

		// vanishing when jumped on: the dog's landing starts its animation, whose end event puts it away
		Engine.Run(2f);
		GameObject kad = Child("Platforme/HolderNestajuKadSkocis").GetChild(0).gameObject;
		Assert.Contains("UgasiSe", kad.GetComponent<Animator>().Triggers);
		kad.SendMessage("Nestajem");
		Assert.False(kad.activeSelf);

		Engine.Run(4f);
		Assert.Contains("UgasiSe", nest.GetChild(1).GetComponent<Animator>().Triggers);
		Assert.DoesNotContain("UgasiSe", nest.GetChild(2).GetComponent<Animator>().Triggers);

		// a spring, an exact helper (21 + its index), nothing extra (-1); a moving platform gets a little faster
		HolderObicnePlatforme obicne = Child("Platforme/HolderObicnePlatforme").GetComponent<HolderObicnePlatforme>();
		obicne.NamestiNaPoziciji(at, -2);
		obicne.NamestiNaPoziciji(at + Vector3.up, 23);
		obicne.NamestiNaPoziciji(at + Vector3.up * 2, -1);
		Transform feder = Child("PomociIMonsteri/Federi").GetChild(0), monster = Child("PomociIMonsteri/Monsteri").GetChild(0);
		Assert.Equal(at, feder.position);
		Assert.Equal(at + Vector3.up, monster.position);
		Assert.Equal(2, Child("PomociIMonsteri").GetComponentsInChildren<Platt>().Length);
		Assert.Contains(Child("Platforme/HolderObicnePlatforme").Cast<Transform>(), t => t.gameObject.activeSelf && t.position == at + Vector3.up * 2);
		Transform levoDesno = Child("Platforme/HolderLevoDesno2Platforme");
		levoDesno.GetComponent<HolderLevoDesno2Platforme>().NamestiNaPoziciji(at, 0);
		Assert.InRange(levoDesno.GetChild(0).GetComponent<Animator>().speed, 1.02f, 1.04f);

		// appearing: jumping on one hides it and shows the next (the last wraps to the first)
		Transform poj = Child("Platforme/HolderPojavljivanjePlatforme");
		poj.GetChild(0).gameObject.SendMessage("SkocioNaMene");
		Assert.False(poj.GetChild(0).gameObject.activeSelf);
		Assert.True(poj.GetChild(1).gameObject.activeSelf);
		poj.GetChild(1).gameObject.SendMessage("SkocioNaMene");
		Assert.True(poj.GetChild(0).gameObject.activeSelf);

		// switches: each landing moves the state 0,1,2,1,0,1 and all switches to their positions for it
		HolderPrekidaciPlatforme.StanjePrekidaci = 0;
		Transform sw = Child("Platforme/HolderPrekidaciPlatforme");
		int[] states = new int[5];
		for (int i = 0; i < 5; i++) { sw.GetChild(0).gameObject.SendMessage("PromeniStanje"); states[i] = HolderPrekidaciPlatforme.StanjePrekidaci; }
		Assert.Equal(new[] { 1, 2, 1, 0, 1 }, states);
		Engine.Frames(20);
		Assert.Equal(0f, sw.GetChild(1).position.x, 3);               // the opposite switch came into the column
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void JumpingMovedPlatformBringsTheNextOneAndTheHintOnlyOnce()
	{
		Open(11);
		Transform holder = Child("Platforme/HolderPomeranjePlatforme");
		holder.GetComponent<HolderPomeranjePlatforme>().NamestiNaPoziciji(new Vector3(0, 2, 0), 0);
		GameObject placed = holder.GetChild(1).gameObject;
		Assert.False(placed.transform.Find("Strelice").gameObject.activeSelf);
		placed.SendMessage("SkocioNaMene");
		Assert.Equal("PlatformaDetePomeranje2", placed.transform.GetChild(0).name);       // no more dragging once landed on
		GameObject next = holder.GetChild(2).gameObject;
		Assert.True(next.activeSelf);
		Assert.Equal(-2f, next.transform.position.x, 3);
		Assert.True(Find("TapMove").activeSelf);
		Assert.Equal("aaa", PlayerPrefs.GetString("TapMove"));
		Find("TapMove").SetActive(false);
		next.SendMessage("SkocioNaMene");
		Assert.Null(Find("TapMove"));
	}

	[Fact]
	public void JumpingVideoRevivesTheDogAndTheBestScoreStays()
	{
		PlayerPrefs.SetInt("PoeniBroj", 500);
		Open(11);
		Engine.Run(6f);                                              // no drag: the dog stays under the gap
		Find("kobeGlavni").transform.position = new Vector3(0, -20, 0);
		Engine.Frames(2);
		Assert.True(Find("ReviveEkranJump").activeSelf);
		Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "minigames");   // the video network's "watched" callback
		Assert.False(Pudla.Mrtav);
		Assert.Null(Find("ReviveEkranJump"));
		float bottom = Camera.main.ScreenToWorldPoint(Vector3.zero).y;
		Assert.Equal(bottom, Pos("kobeGlavni").y, 2);
		Engine.Frames(3);
		Assert.True(Pos("kobeGlavni").y > bottom);                   // jumps up again

		// a shake moves the camera; its end puts the camera back
		Vector3 cam = Pos("Main Camera");
		GameObject shake = Child("CameraShake").gameObject;
		shake.SetActive(true);
		Engine.Frame();
		Assert.NotEqual(cam, Pos("Main Camera"));
		shake.SetActive(false);
		Assert.Equal(cam, Pos("Main Camera"));

		Find("kobeGlavni").transform.position = new Vector3(0, -40, 0);
		Engine.Frames(2);
		Player.Key("Escape");                                        // back on the revive dialog ends the game
		Assert.Equal("500", Get<TextMesh>("HighscoreTekst").text);
		Assert.Equal(500, PlayerPrefs.GetInt("PoeniBroj"));
	}

	// ---------- Catch the Food (10) ----------

	static void MonkeyFlags(bool play)
	{
		kontrolaMajmuni.gamePlay = kontrolaMajmuni.KretanjeMajmuna = play;
		kontrolaMajmuni.pauza = kontrolaMajmuni.zastaniStartStop = kontrolaMajmuni.krajIgre = kontrolaMajmuni.animacijaZaKrajIgre = kontrolaMajmuni.prviUdario = false;
	}

	[Fact]
	public void CatchTheFoodMonkeysMoveBetweenTheBordersAsTheFlagsSay()
	{
		Open(10);
		Engine.Run(1f);
		Assert.Equal(2f, Pos("MajmunGore").x, 3);                    // no game yet
		MonkeyFlags(true);                                            // the game starts
		Engine.Run(5.5f);
		float gore = Pos("MajmunGore").x, dole = Pos("MajmunDole").x;
		Assert.InRange(gore, 6.8f, 7.1f);                             // the first at the right border waits there
		Engine.Run(1f);
		Assert.Equal(gore, Pos("MajmunGore").x, 3);
		Assert.Equal(dole + 1f, Pos("MajmunDole").x, 1);
		Engine.Run(4f);                                               // the other one reaches it: both go back left
		Assert.True(Pos("MajmunGore").x < gore - 1f);
		Assert.True(Pos("MajmunDole").x < gore);
		kontrolaMajmuni.pauza = true;
		gore = Pos("MajmunGore").x;
		Engine.Run(1f);
		Assert.Equal(gore, Pos("MajmunGore").x, 3);
		kontrolaMajmuni.pauza = false;
		Find("MajmunDole").SendMessage("PodesiBrzinuDole", "smanji");  // the smaller, faster bottom monkey
		Assert.Equal(0.9f, Get<BoxCollider2D>("MajmunDole").size.x, 3);
		dole = Pos("MajmunDole").x;
		Engine.Run(1f);
		Assert.Equal(dole - 1.159f, Pos("MajmunDole").x, 1);
		kontrolaMajmuni.krajIgre = kontrolaMajmuni.animacijaZaKrajIgre = true;   // the end: they run off
		gore = Pos("MajmunGore").x;
		Engine.Run(0.5f);
		Assert.Equal(gore - 3f, Pos("MajmunGore").x, 1);
		MonkeyFlags(false);
	}

	// ---------- Red Hands (13) ----------

	[Fact]
	public void RedHandsTutorialHandsCountersAndShake()
	{
		Open(13);
		Assert.True(Find("Normal").activeSelf);
		Assert.Null(Find("Arab"));
		Assert.True(Get<AudioSource>("Zvuk2").isPlaying);           // the tutorial's loop
		Assert.Equal("Text 36", Get<TextMesh>("Tekst0").text);
		Assert.Equal(10, Get<MeshRenderer>("Tekst0").sortingOrder);
		Player.Click("xDugmeTutEkran");
		Assert.True(Find("MeniEkran").activeSelf);
		Assert.Null(Find("TutorijalEkranRedHands"));
		Assert.True(Get<AudioSource>("Zvuk1").isPlaying);

		// the game's controller: the top player attacks with hand 2, gets red, wins 3, has 2 minus marks
		izborRuke ruke = Get<izborRuke>("RukeGore");
		ruke.OdaberiRuku(2, 3);
		Transform r = Find("RukeGore").transform;
		Assert.Equal(new[] { false, false, true, false }, r.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray());
		Assert.Equal(2, r.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(3, r.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Contains(" Ruka Gore Napada ", Log);
		ruke.CrveniloGore(2);
		ruke.CrveniloGore(2);
		Assert.Equal(0.2f, r.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().color.a, 3);
		ruke.ResetujCrvenilo();
		Assert.Equal(0f, r.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().color.a);
		BrojPobeda pobede = Get<BrojPobeda>("PobedeGore");
		pobede.PodesiBrojPobeda(1);
		pobede.PodesiBrojPobeda(3);
		Assert.Equal(new[] { "Pobeda1", "Pobeda3" }, Find("PobedeGore").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray());
		pobede.PodesiBrojPobeda(11);
		Assert.Equal(0, Find("PobedeGore").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		NegativniPoeni minus = Get<NegativniPoeni>("MinusGore");
		minus.PodesiNegativnePoene(2);
		Assert.Equal(new[] { false, true, false }, Find("MinusGore").transform.Cast<Transform>().Select(t => t.GetChild(0).gameObject.activeSelf).ToArray());
		minus.PodesiNegativnePoene(0);
		Assert.Equal(0, Find("MinusGore").GetComponentsInChildren<SpriteRenderer>().Length);

		// the shake moves the camera and puts it back, then the shake turns itself off
		Vector3 cam = Pos("Main Camera");
		GameObject shake = Child("CameraShake").gameObject;
		shake.SetActive(true);
		Engine.Frame();
		Assert.NotEqual(cam, Pos("Main Camera"));
		Engine.Frames(5);
		Assert.Equal(cam, Pos("Main Camera"));
		Assert.False(shake.activeSelf);
		Assert.Equal(Camera.main.ScreenToWorldPoint(Vector3.zero).x, Pos("ZalepiLevo").x, 3);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x, Pos("ZalepiDesno").x, 3);
	}

	// ---------- Watch Out (8) ----------

	static Transform[] Falling() { return Find("ObicniHolder").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray(); }

	[Fact]
	public void WatchOutDropsInTheLanesUntilTheGameEnds()
	{
		Open(8);
		Engine.Run(2.5f);                                             // drops at 0.85 s, then every 0.8 s, one or two at a time
		Transform[] f = Falling();
		Assert.InRange(f.Length, 3, 6);
		float left = Camera.main.ScreenToWorldPoint(Vector3.zero).x, lane = -2 * left / 5;
		foreach (Transform t in f)
		{
			float n = (t.position.x - left - lane / 2) / lane;
			Assert.Equal(Mathf.Round(n), n, 3);
			Assert.InRange(Mathf.Round(n), 0, 4);
			Assert.Equal(6f, t.position.y, 3);
		}
		PustajZombije z = Get<PustajZombije>("PustajZombije");
		glavnaKontrola.upaljenaPauza = true;                          // paused: the waves' clock stops
		float timer = z.timer;
		Engine.Run(1f);
		Assert.Equal(timer, z.timer);
		glavnaKontrola.upaljenaPauza = false;
		glavnaKontrola.KrajIgre = true;                               // the end: the next drop is the last
		Engine.Run(1f);
		int last = Falling().Length;
		Engine.Run(2f);
		Assert.Equal(last, Falling().Length);
		Assert.False(z.IsInvoking("Baci"));
		glavnaKontrola.KrajIgre = false;                              // revived: the spawner goes on
		z.NastaviSaPustanjem();
		Engine.Run(1f);
		Assert.True(Falling().Length > last);
		Assert.Empty(Engine.Exceptions);
	}

	// ---------- tic-tac-toe's message (7), Jelly Smash's HUD and sounds (4) ----------

	[Fact]
	public void TicTacToeMessageAndJellySmashHudAndSounds()
	{
		Open(7);
		Assert.Equal(new Vector3(-2.334f, 0.21f, 0), Find("PorukaX").transform.localPosition);   // single player
		Assert.Equal(new Vector3(-0.29f, -1.51f, 0), Child("PorukeIksOks/PorukaWon").localPosition);
		Find("SinglePlayerManager").SetActive(false);                // two players: the game shows its messages again
		GameObject poruke = Find("PorukeIksOks");
		poruke.SetActive(false);
		poruke.SetActive(true);
		Assert.Equal(new Vector3(-2.334f, -0.63f, 0), Find("PorukaX").transform.localPosition);
		Assert.Equal(new Vector3(-0.29f, -2.57f, 0), Child("PorukeIksOks/PorukaWon").localPosition);

		Engine.LoadSceneNow(4);
		Engine.Frames(2);
		Assert.True(Get<AudioSource>("Zvuk5").isPlaying);           // the background music
		GameObject pauza = Child("HUD/PauzaEkran").gameObject;
		pauza.SetActive(true);                                        // the game opens its pause screen: no pause button under it
		Assert.Null(Find("PauzaDugme"));
		pauza.SetActive(false);
		Assert.NotNull(Find("PauzaDugme"));
		KontrolaZvukaSmash zvuk = Get<KontrolaZvukaSmash>("KontrolaZvukaSmash");
		zvuk.PauzirajPozadinskuMuziku();
		Assert.False(Get<AudioSource>("Zvuk5").isPlaying);
		zvuk.PustiZvuk(3);
		zvuk.PustiLoop(6);
		Assert.True(Get<AudioSource>("Zvuk3").isPlaying && Get<AudioSource>("Zvuk6").isPlaying);
		zvuk.ZaustaviLoop(6);
		Assert.False(Get<AudioSource>("Zvuk6").isPlaying);
		zvuk.ZaustaviZvuk();
		Assert.DoesNotContain(Find("KontrolaZvukaSmash").GetComponentsInChildren<AudioSource>(), a => a.isPlaying);
	}

	// ---------- the makers' L-key screenshot ----------

	[Fact]
	public void LKeySavesAScreenshot()
	{
		Open(10);
		Player.Key("L");
		string[] shots = Directory.GetFiles(DataDir, "Screen*.png");
		Assert.Single(shots);
		Assert.Contains(Log, l => l.StartsWith(Path.Combine(DataDir, "Screen")) && l.EndsWith(".png"));   // (its clock may tick between)
		Texture2D shot = new Texture2D(2, 2);
		Assert.True(shot.LoadImage(File.ReadAllBytes(shots[0])));
		Assert.Equal(Screen.width * 3, shot.width);                 // three times the screen, for the store
	}
}
