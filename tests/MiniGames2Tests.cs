using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// Mini games, part 2 (scenes 4, 7, 8, 10, 11, 13) and the makers' screenshot key. Where a game's controller is not in
// src (the jumping level generator, the red hands' game, the games' pause and end), a rule test makes its calls.
public class MiniGames2Tests : TestScene
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so Assert.Null(Find(...)) below means "hidden or
	/// gone", and Get throws on a hidden one.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	// An object by its path from a root, active or not.
	static Transform Child(string path)
	{
		// Only the first '/' splits: "Platforme/HolderObicnePlatforme/ObicnaPlatforma" gives root
		// "Platforme" and the path "HolderObicnePlatforme/ObicnaPlatforma" for Transform.Find.
		string[] p = path.Split(new[] { '/' }, 2);
		// Several roots may share a name; the first one holding the path wins. First throws when
		// none does, so a wrong path fails here, not later on a null.
		return Engine.Roots().Where(r => r.name == p[0]).Select(r => p.Length == 1 ? r.transform : r.transform.Find(p[1])).First(t => t != null);
	}
	static Vector3 Pos(string name) { return Find(name).transform.position; }

	// ---------- Jumping (11) ----------

	[Fact]
	public void JumpingClimbsFallsOffersTheReviveAndKeepsTheScore()
	{
		Open(11);
		// Kept from before the run so the last check looks at this same object.
		Transform bottom = Child("Platforme/HolderObicnePlatforme/ObicnaPlatforma");
		Engine.Run(3.6f);
		Assert.InRange(Pos("kobeGlavni").y, 6f, 9f);               // bounces under the gap
		Player.Drag("PlatformaDetePomeranje", "kobeGlavni");        // the player puts the moving platform under the dog
		Engine.Run(8f);
		Assert.Equal("PlatformaDetePomeranje2", Child("Platforme/HolderPomeranjePlatforme/PomeranjePlatforma").GetChild(0).name);   // landed on
		Assert.Contains("UgasiSe", Child("Platforme/HolderNestajuKadSkocis").GetChild(0).GetComponent<Animator>().Triggers);   // vanishes when jumped on
		// Assert.Equal on sequences compares order too, so the switches must go 1, 2, 1, 0 in this
		// order.
		Assert.Equal(new[] { "Skocio na: 0", "Skocio na: 1", "StanjePrekidaci: 1", "StanjePrekidaci: 2", "StanjePrekidaci: 1", "StanjePrekidaci: 0" },
			Log.Where(l => l.StartsWith("Skocio na: ") || l.StartsWith("StanjePrekidaci: ")));   // the appearing ones take turns; the switches
		Assert.True(Pos("Main Camera").y > 20f);                     // the camera followed the dog up
		Assert.False(bottom.gameObject.activeSelf);                  // the first platform went out of view below and was put away
		Assert.True(Pudla.Mrtav);
		Assert.True(Find("ReviveEkranJump").activeSelf);
		// Cleared so the Contains below sees only what the YesDugme click asked for.
		AndroidJavaObject.Calls.Clear();
		Player.Click("YesDugme");                                    // asks for a video; none comes here
		Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("PustiVideoReklame(minigames)"));
		Assert.True(Find("ReviveEkranJump").activeSelf);
		Player.Click("NoDugme");
		Assert.Null(Find("ReviveEkranJump"));
		// No PoeniBroj was saved before this run, so its score is also the best one and is shown
		// and saved as such.
		int score = int.Parse(Get<TextMesh>("SkorTekst").text);
		Assert.InRange(score, 22, 28);
		Assert.Equal(score.ToString(), Get<TextMesh>("HighscoreTekst").text);
		Assert.Equal(score, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Contains("ScoreZaJump: " + score, Log);
	}

	// A rule test of the pools' placing: the level generator that asks it is not in src.
	[Fact]
	public void RuleJumpingPoolsPlaceWhatTheGeneratorAsks()
	{
		Open(11);
		// vanishing ones beside the column (1: this one vanishes once seen)
		Vector3 at = new Vector3(5, 6, 0);
		Transform nest = Child("Platforme/HolderNestajajuceplatforme");
		// The first call is expected to fill child 1 and the second child 2, so the order of these
		// two calls matters.
		nest.GetComponent<HolderNestajajuceplatforme>().NamestiNaPoziciji(at, 1);
		nest.GetComponent<HolderNestajajuceplatforme>().NamestiNaPoziciji(at + Vector3.up, 0);
		Engine.Run(6f);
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
		// That is 2% to 4% above the normal speed of 1.
		Assert.InRange(levoDesno.GetChild(0).GetComponent<Animator>().speed, 1.02f, 1.04f);
		Assert.Empty(Engine.Exceptions);
	}

	// A rule test: a moving platform the generator placed brings the next one when first landed on.
	[Fact]
	public void RuleJumpingMovedPlatformBringsTheNextOneAndTheHintOnlyOnce()
	{
		Open(11);
		Transform holder = Child("Platforme/HolderPomeranjePlatforme");
		// This placing fills child 1; landing on it is expected to bring child 2.
		holder.GetComponent<HolderPomeranjePlatforme>().NamestiNaPoziciji(new Vector3(0, 2, 0), 0);
		GameObject placed = holder.GetChild(1).gameObject;
		Assert.False(placed.transform.Find("Strelice").gameObject.activeSelf);
		placed.SendMessage("SkocioNaMene");
		Assert.Equal("PlatformaDetePomeranje2", placed.transform.GetChild(0).name);       // no more dragging once landed on
		GameObject next = holder.GetChild(2).gameObject;
		Assert.True(next.activeSelf);
		// x = -2 to three decimals.
		Assert.Equal(-2f, next.transform.position.x, 3);
		Assert.True(Find("TapMove").activeSelf);
		// The hint shows only while this key is unset; once saved it keeps the hint from coming
		// back.
		Assert.Equal("aaa", PlayerPrefs.GetString("TapMove"));
		// Hidden by hand, so the Null below proves the second landing did not show it again.
		Find("TapMove").SetActive(false);
		next.SendMessage("SkocioNaMene");
		Assert.Null(Find("TapMove"));
	}

	[Fact]
	public void JumpingVideoRevivesTheDogAndTheBestScoreStays()
	{
		// Far above the 22 to 28 a run reaches here, so the best score must not be overwritten.
		PlayerPrefs.SetInt("PoeniBroj", 500);
		Open(11);
		Engine.Run(3.6f);
		Player.Drag("PlatformaDetePomeranje", "kobeGlavni");
		Engine.Run(8f);                                              // the dog falls out of view after the last switch
		Assert.True(Find("ReviveEkranJump").activeSelf);
		// The argument matches the "minigames" the revive asked the video for.
		Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "minigames");   // the video network's "watched" callback
		Assert.False(Pudla.Mrtav);
		Assert.Null(Find("ReviveEkranJump"));
		// ScreenToWorldPoint(Vector3.zero) is the view's bottom-left corner; the revived dog
		// starts on that bottom edge.
		float bottom = Camera.main.ScreenToWorldPoint(Vector3.zero).y;
		Assert.Equal(bottom, Pos("kobeGlavni").y, 2);
		Engine.Frames(3);
		Assert.True(Pos("kobeGlavni").y > bottom);                   // jumps up again
		Engine.Run(3f);                                              // nothing under it: out of view again
		Assert.True(Find("ReviveEkranJump").activeSelf);
		// Escape on the revive dialog acts like NoDugme.
		Player.Key("Escape");                                        // back on the revive dialog ends the game
		Assert.Equal("500", Get<TextMesh>("HighscoreTekst").text);
		Assert.Equal(500, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Empty(Engine.Exceptions);
	}

	// A rule test of the two shakes (Jumping's and Red Hands'): what turns them on is not in src.
	[Fact]
	public void RuleShakesMoveTheCameraAndPutItBack()
	{
		Open(11);
		Vector3 cam = Pos("Main Camera");
		GameObject shake = Child("CameraShake").gameObject;
		shake.SetActive(true);
		Engine.Frame();
		Assert.NotEqual(cam, Pos("Main Camera"));
		// Turning it off puts the camera back at once, with no frame in between.
		shake.SetActive(false);
		Assert.Equal(cam, Pos("Main Camera"));

		Open(13);                                                    // this one turns itself off
		cam = Pos("Main Camera");
		shake = Child("CameraShake").gameObject;
		shake.SetActive(true);
		Engine.Frame();
		Assert.NotEqual(cam, Pos("Main Camera"));
		// Five frames are enough for this shake to finish and turn itself off.
		Engine.Frames(5);
		Assert.Equal(cam, Pos("Main Camera"));
		Assert.False(shake.activeSelf);
	}

	// ---------- Catch the Food (10) ----------

	[Fact]
	public void CatchTheFoodMonkeysMoveBetweenTheBorders()
	{
		Open(10);                                                     // kontrolaMajmuni starts the round
		Engine.Run(5f);
		float gore = Pos("MajmunGore").x, dole = Pos("MajmunDole").x;
		Assert.InRange(gore, 6.8f, 7.1f);                             // the first at the right border waits there
		Engine.Run(1f);
		Assert.Equal(gore, Pos("MajmunGore").x, 3);
		// MajmunDole goes on at about one unit a second while the other waits.
		Assert.Equal(dole + 1f, Pos("MajmunDole").x, 1);
		Engine.Run(4f);                                               // the other one reaches it: both go back left
		Assert.True(Pos("MajmunGore").x < gore - 1f);
		Assert.True(Pos("MajmunDole").x < gore);
		Assert.Empty(Engine.Exceptions);
	}

	// ---------- Red Hands (13) ----------

	[Fact]
	public void RedHandsTutorialClosesToTheMenu()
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
		// ZalepiLevo and ZalepiDesno sit on the view's left and right edges, whatever the screen's
		// width.
		Assert.Equal(Camera.main.ScreenToWorldPoint(Vector3.zero).x, Pos("ZalepiLevo").x, 3);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x, Pos("ZalepiDesno").x, 3);
	}

	// A rule test of the hands and counters: the red hands' game that calls them is not in src.
	[Fact]
	public void RuleRedHandsHandsAndCounters()
	{
		Open(13);
		// the top player attacks with hand 2, gets red, wins 3, has 2 minus marks
		izborRuke ruke = Get<izborRuke>("RukeGore");
		ruke.OdaberiRuku(2, 3);
		Transform r = Find("RukeGore").transform;
		Assert.Equal(new[] { false, false, true, false }, r.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray());
		// The hand is drawn at order 2 and its red child at 3, so the red shows above the hand.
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
		// Each call turns on its own mark and clears no other: after 1 then 3, Pobeda1 and Pobeda3
		// are on and Pobeda2 is off.
		Assert.Equal(new[] { "Pobeda1", "Pobeda3" }, Find("PobedeGore").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray());
		// A count past the marks clears them all.
		pobede.PodesiBrojPobeda(11);
		Assert.Equal(0, Find("PobedeGore").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		NegativniPoeni minus = Get<NegativniPoeni>("MinusGore");
		minus.PodesiNegativnePoene(2);
		Assert.Equal(new[] { false, true, false }, Find("MinusGore").transform.Cast<Transform>().Select(t => t.GetChild(0).gameObject.activeSelf).ToArray());
		minus.PodesiNegativnePoene(0);
		// GetComponentsInChildren counts only active objects, so 0 means every mark is hidden.
		Assert.Equal(0, Find("MinusGore").GetComponentsInChildren<SpriteRenderer>().Length);
	}

	// ---------- Watch Out (8) ----------

	static Transform[] Falling() { return Find("ObicniHolder").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray(); }

	[Fact]
	public void WatchOutDropsInTheLanesAndTheFallenGoBackToThePool()
	{
		Open(8);
		Engine.Run(2.5f);                                             // drops at 0.85 s, then every 0.8 s, one or two at a time
		Transform[] f = Falling();
		Assert.InRange(f.Length, 3, 6);
		// The view is split into 5 lanes. With left = -5, lane = 2 and the centres are -4, -2, 0,
		// 2, 4. A drop at x = 0 gives n = (0 + 5 - 1) / 2 = 2.
		float left = Camera.main.ScreenToWorldPoint(Vector3.zero).x, lane = -2 * left / 5;
		foreach (Transform t in f)
		{
			float n = (t.position.x - left - lane / 2) / lane;
			// n must be whole: every drop sits on a lane's centre.
			Assert.Equal(Mathf.Round(n), n, 3);
			Assert.InRange(Mathf.Round(n), 0, 4);
		}
		float[] y = f.Select(t => t.position.y).ToArray();
		Engine.Frame();
		Assert.All(f.Zip(y, (t, h) => t.position.y < h), Assert.True);    // they fall
		// 70 seconds reach the waves and the second round; a pool that ran out would throw, which
		// the last check catches.
		Engine.Run(70f);                                              // the waves and the second round: the pool never runs out
		Assert.True(PustajZombije.drugiKrug);
		float bottom = Camera.main.ScreenToWorldPoint(Vector3.zero).y;
		// Whatever is still active is at most one unit below the bottom edge.
		Assert.All(Falling(), t => Assert.True(t.position.y > bottom - 1f));   // those below the screen went back
		Assert.Empty(Engine.Exceptions);
	}

	// ---------- tic-tac-toe's message (7), Jelly Smash's HUD and sounds (4) ----------

	[Fact]
	public void TicTacToeMessageAndJellySmashMusic()
	{
		Open(7);
		Assert.Equal(new Vector3(-2.334f, 0.21f, 0), Find("PorukaX").transform.localPosition);   // single player
		Assert.Equal(new Vector3(-0.29f, -1.51f, 0), Child("PorukeIksOks/PorukaWon").localPosition);
		Engine.LoadSceneNow(4);
		// Two frames let the scene start its music.
		Engine.Frames(2);
		Assert.True(Get<AudioSource>("Zvuk5").isPlaying);           // the background music
	}

	// A rule test: the two-player tic-tac-toe and Jelly Smash's pause screen are opened by games not in src.
	[Fact]
	public void RuleTwoPlayerTicTacToeMessageAndSmashPauseScreen()
	{
		Open(7);
		// With the manager off and the messages turned off and on, they are placed again for two
		// players: 0.84 lower for PorukaX (0.21 to -0.63) and 1.06 lower for PorukaWon (-1.51 to
		// -2.57).
		Find("SinglePlayerManager").SetActive(false);                // two players: the game shows its messages again
		GameObject poruke = Find("PorukeIksOks");
		poruke.SetActive(false);
		poruke.SetActive(true);
		Assert.Equal(new Vector3(-2.334f, -0.63f, 0), Find("PorukaX").transform.localPosition);
		Assert.Equal(new Vector3(-0.29f, -2.57f, 0), Child("PorukeIksOks/PorukaWon").localPosition);

		Engine.LoadSceneNow(4);
		Engine.Frames(2);
		GameObject pauza = Child("HUD/PauzaEkran").gameObject;
		pauza.SetActive(true);                                        // no pause button under the pause screen
		Assert.Null(Find("PauzaDugme"));
		pauza.SetActive(false);
		Assert.NotNull(Find("PauzaDugme"));
	}

	// ---------- the makers' L-key screenshot ----------

	[Fact]
	public void LKeySavesAScreenshot()
	{
		Open(10);
		Player.Key("L");
		string[] shots = Directory.GetFiles(DataDir, "Screen*.png");
		// Exactly one file: DataDir must hold no earlier Screen*.png.
		Assert.Single(shots);
		// Only the start and the end are compared because the logged name comes from its own read
		// of the clock.
		Assert.Contains(Log, l => l.StartsWith(Path.Combine(DataDir, "Screen")) && l.EndsWith(".png"));   // (its clock may tick between)
	}
}
