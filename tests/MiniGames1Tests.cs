using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// Snake (9), Catch the Kitty (14) and the violin (20), played through the host's builders and the touch screen.
public class MiniGames1Tests : TestScene
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this also means "is active".
	/// </summary>
	static bool On(string name) { return GameObject.Find(name) != null; }

	// ---------- Snake: the player watches the head and the food ----------

	// The board's cells (children of "Tabla"); a cell shows one piece: 16-23 the head, 28 the food (SnakePieces' order).
	Transform[] cells;
	TextMesh score, coins;

	void SnakeOpen()
	{
		Open(9);
		cells = GameObject.Find("Tabla").transform.Cast<Transform>().ToArray();
		score = GameObject.Find("ScoreText").GetComponent<TextMesh>();
		coins = GameObject.Find("CoinsText").GetComponent<TextMesh>();
	}

	Transform Piece(int from, int to)
	{
		// Returns the first active piece in from..to across all cells, or null. SnakeHead then
		// throws once no head is shown.
		foreach (Transform c in cells) for (int i = from; i <= to; i++) if (c.GetChild(i).gameObject.activeSelf) return c.GetChild(i);
		return null;
	}

	Transform SnakeHead() { return Piece(16, 23); }

	/// <summary>
	/// GlavaPojedeno is removed first. Removing Glava first would leave Pojedeno in front of the
	/// direction.
	/// </summary>
	string SnakeDirection() { return SnakeHead().name.Replace("GlavaPojedeno", "").Replace("Glava", ""); }

	// The snake's pieces on the board (head, body, tail), food left out.
	int SnakeLength() { return cells.Count(c => c.Cast<Transform>().Take(28).Any(p => p.gameObject.activeSelf)); }

	static readonly Dictionary<string, string> Keys = new Dictionary<string, string> { { "Gore", "UpArrow" }, { "Dole", "DownArrow" }, { "Levo", "LeftArrow" }, { "Desno", "RightArrow" } };
	/// <summary>
	/// Both inputs are used: buttons for the first food, arrow keys for the second.
	/// </summary>
	static void Steer(string dir, bool buttons) { if (buttons) Player.Click(dir); else Player.Key(Keys[dir]); }

	// Goes along to the food's row, then turns toward it, until the score changes.
	void SnakeEat(bool buttons)
	{
		string before = score.text;
		// Capped at 900 frames. The loop ends as soon as the score text changes.
		for (int f = 0; f < 900 && score.text == before; f++)
		{
			Vector3 head = SnakeHead().position, food = Piece(28, 28).position;
			string dir = SnakeDirection();
			float dy = food.y - head.y;
			if (dir == "Desno" || dir == "Levo")
			{
				// While moving sideways, it turns only up or down, so it never reverses onto
				// itself. 0.1 allows for float positions.
				if (Mathf.Abs(dy) > 0.1f) Steer(dy > 0 ? "Gore" : "Dole", buttons); else Engine.Frame();
			}
			else if (Mathf.Abs(dy) < 0.1f) Steer(food.x > head.x ? "Desno" : "Levo", buttons);
			else Engine.Frame();
		}
	}

	// Three quick turns that bring the head back onto its own body.
	void SnakeBite()
	{
		string dir = SnakeDirection();
		// Three 90° turns make a U, so the third turn leads into the body just behind the head.
		string[] turns = dir == "Desno" ? new[] { "Gore", "Levo", "Dole" } : dir == "Levo" ? new[] { "Gore", "Desno", "Dole" }
			: dir == "Gore" ? new[] { "Desno", "Dole", "Levo" } : new[] { "Desno", "Gore", "Levo" };
		foreach (string t in turns) Steer(t, false);
	}

	[Fact]
	public void SnakeStartsOnTheCountdownEatsGrowsPausesAndEndsOnItself()
	{
		SnakeOpen();
		Player.Click("ObjasnjenjePocetak");
		Assert.True(On("Odbrojavanje") && On("GameplayPocetak") && !On("ObjasnjenjePocetak"));
		Vector3 start = SnakeHead().position;
		Player.Wait(0.5f);
		// During the countdown the head has not moved after 0.5 s; by 1.5 s it has.
		Assert.Equal(start, SnakeHead().position);
		Player.Wait(1f);
		Assert.NotEqual(start, SnakeHead().position);

		int length = SnakeLength();
		SnakeEat(true);
		// Each food gives 5 points and 1 coin.
		Assert.Equal("5", Text("ScoreText"));
		Assert.Equal("1", Text("CoinsText"));
		SnakeEat(false);
		Assert.Equal("10", Text("ScoreText"));
		Assert.Equal("2", Text("CoinsText"));
		Assert.Equal(length + 2, SnakeLength());

		Player.Click("PauzaDugme");
		Assert.True(On("PauzaDijalog"));
		Vector3 paused = SnakeHead().position;
		Player.Wait(2f);
		Assert.Equal(paused, SnakeHead().position);
		Player.Click("NastaviDugme");
		Assert.False(On("PauzaDijalog"));
		Player.Wait(1.6f);
		Assert.NotEqual(paused, SnakeHead().position);

		SnakeBite();
		Player.Wait(1f);
		Assert.True(On("KrajEkran"));
		Assert.False(On("ReviveEkran") || On("HUDZmija"));
		Assert.Equal(coins.text, Text("BrojOsvojenihCoina"));
		Assert.Equal(score.text, Text("BrojOsvojenihPoena"));
		Assert.Equal(score.text, Text("HighscorePoena"));
		// The coins won are added to a starting balance of 500.
		Assert.Equal(500 + int.Parse(coins.text), PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(int.Parse(score.text), PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SnakeWrapsAtTheEdgesAndOffersOneReviveOnlyWithAVideo()
	{
		PlayerPrefs.SetInt("highscoreZmija", 40);
		SnakeOpen();
		Player.Click("ObjasnjenjePocetak");
		Player.Wait(1.5f);
		float x = SnakeHead().position.x;
		// Wrapping shows as a jump back of more than 2 units in x, not a death. Capped at 300
		// frames.
		for (int f = 0; f < 300 && SnakeHead().position.x >= x; f++) Engine.Frame();
		Assert.True(SnakeHead().position.x < x - 2f);
		Assert.False(On("KrajEkran"));

		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		SnakeBite();
		Player.Wait(1f);
		Assert.True(On("ReviveEkran"));
		Assert.False(On("KrajEkran") || On("HUDZmija"));
		Player.Click("YesDugme");
		// Yes only asks for the video; the screen stays until the watched message.
		Assert.True(On("ReviveEkran"));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Player.Wait(3f);
		Assert.False(On("ReviveEkran"));
		Assert.True(On("HUDZmija"));
		Vector3 back = SnakeHead().position;
		Player.Wait(0.5f);
		Assert.NotEqual(back, SnakeHead().position);

		// The revive is spent, so this bite ends the game.
		SnakeBite();
		Player.Wait(1f);
		Assert.True(On("KrajEkran"));
		Assert.False(On("ReviveEkran"));
		// The score stays below the preset 40, which is kept.
		Assert.Equal("40", Text("HighscorePoena"));
		Assert.Equal(40, PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Empty(Engine.Exceptions);
	}

	// ---------- Catch the Kitty: the player taps the play field so that each kitten lands on its colour ----------

	static IEnumerable<Transform> Kittens()
	{
		// Every child needs a BoxCollider, or GetComponent returns null and this throws.
		return GameObject.Find("ActiveFallingObjects").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.GetComponent<BoxCollider>().enabled);
	}

	static bool OverOwnColour(Transform kitten)
	{
		// Fields at x 50 or beyond are left out, and the nearest remaining field in x is used.
		// First throws if none remain.
		Transform field = GameObject.Find("Polja").transform.Cast<Transform>().Where(f => f.gameObject.activeSelf && f.position.x < 50f)
			.OrderBy(f => Mathf.Abs(f.position.x - kitten.position.x)).First();
		return field.name.StartsWith("Polje1") == kitten.name.StartsWith("Color1");
	}

	// One moment of play: when the next kitten is near the fields, tap if it would land on the other colour
	// (or, with WRONG, on its own).
	static void KittyFrame(bool wrong)
	{
		Transform next = Kittens().OrderBy(t => t.position.y).FirstOrDefault();
		if (next != null && next.position.y < -1.5f && OverOwnColour(next) == wrong) { Player.Press(GameObject.Find("Pozadina")); Player.Release(); }
		else Engine.Frame();
	}

	// Opens Catch the Kitty on LEVEL, as the level map would; the map is not in src, so only the levels' rule test does.
	void KittyOpenLevel(int level)
	{
		Launch();
		// The statics are set before the load so the scene reads them when it starts.
		MainController.s_isEndlessLevel = false;
		MainController.s_activeLevel = level;
		Engine.LoadSceneNow(14);
		Engine.Frames(3);
	}

	/// <summary>
	/// s_numberOfCaughtElements is static. The 6000-frame cap ends a run that stops catching.
	/// </summary>
	static void KittyCatch(int count) { for (int f = 0; f < 6000 && MainController.s_numberOfCaughtElements < count; f++) KittyFrame(false); }

	static void KittyMiss()
	{
		MainController main = GameObject.Find("MainControll").GetComponent<MainController>();
		// Plays wrong until the round leaves Active. The 1.5 s wait lets the dialog appear.
		for (int f = 0; f < 3000 && main.currentStateofGame == StateOfTheGame.Active; f++) KittyFrame(true);
		Player.Wait(1.5f);
	}

	[Fact]
	public void KittiesCaughtOnTheirColourCountAndAWrongOneEndsTheEndlessRound()
	{
		Open(14);
		Player.Wait(2f);
		Assert.True(On("ChickenHUD"));
		Assert.True(On("Polje1_0") && On("Polje2_0"));
		KittyCatch(6);
		TextMesh caught = GameObject.Find("NumberOfCaughtText").GetComponent<TextMesh>();
		Assert.Equal("6", caught.text);

		KittyMiss();
		int score = MainController.s_numberOfCaughtElements;
		Assert.Equal(score.ToString(), caught.text);
		Assert.True(On("9GameOverDialogEndless"));
		Assert.False(On("HUDCatch") || On("3ReviveDialogChickenLevel"));
		// The last score carries a PT suffix, and one coin is paid per kitten.
		Assert.Equal(score + "PT", Text("LastScoreText"));
		Assert.Equal(score.ToString(), Text("CoinsScoreText"));
		Assert.Equal(score, PlayerPrefs.GetInt("ScoreChicken"));
		Assert.Equal(500 + score, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	// A rule test of MainController's levels: nothing in src opens a level (the level map is not there).
	[Fact]
	public void RuleKittyCountingAndTimedLevelsEndAsTheirTypeSays()
	{
		// Level 1-1 counts to 10: a wrong kitten before that is a game over, after it the level is cleared.
		KittyOpenLevel(0);
		Player.Wait(2f);
		KittyCatch(3);
		Assert.Equal("3/10", Text("NumberOfCaughtText"));
		KittyMiss();
		Assert.True(On("6GameOverDialogChickenLevel"));
		Assert.False(PlayerPrefs.HasKey("ProgressWorld1"));

		KittyOpenLevel(0);
		Player.Wait(2f);
		KittyCatch(10);
		Assert.True(On("LevelClearedEffect"));
		KittyMiss();
		Assert.True(On("8LevelClearedDialogChickenLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("ProgressWorld1"));

		// Level 1-3 lasts 10 seconds: the time runs down on the HUD; a wrong kitten after it clears the level.
		KittyOpenLevel(2);
		Assert.True(On("TimedHUD") && !On("ChickenHUD"));
		// Plays until the timer goes below zero, capped at 900 frames.
		for (int f = 0; f < 900 && MainController.s_secondsLeft >= 0; f++) KittyFrame(false);
		Player.Wait(0.2f);
		Assert.Equal("0.0", Text("TimeElapsedText"));
		Assert.True(On("LevelClearedEffect"));
		KittyMiss();
		Assert.True(On("7LevelClearedDialogTimeLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("ProgressWorld1"));
		Assert.Equal(2, PlayerPrefs.GetInt("TopLevel"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void KittyReviveNeedsAVideoAndPauseStopsTheFallUntilContinue()
	{
		// With a video to watch, the first wrong kitten offers the revive; watching it plays the round on.
		Open(14);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Wait(2f);
		KittyCatch(2);
		KittyMiss();
		Assert.True(On("3ReviveDialogChickenLevel"));
		Assert.False(On("9GameOverDialogEndless"));
		Player.Click("YesDugme");
		Assert.True(On("3ReviveDialogChickenLevel"));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.False(On("3ReviveDialogChickenLevel"));
		Player.Wait(2f);
		// Counts on from the catches made before the revive.
		KittyCatch(MainController.s_numberOfCaughtElements + 2);

		Player.Click("PauseButton");
		Assert.True(On("10PauseDialog"));
		Assert.False(On("FallingControll"));
		Vector3[] where = Kittens().Select(k => k.position).ToArray();
		Player.Wait(1f);
		Assert.Equal(where, Kittens().Select(k => k.position).ToArray());
		Player.Click("ContinueButton");                                 // counted back in, then the kittens fall on
		Assert.False(On("10PauseDialog"));
		Player.Wait(3f);
		// At 3 s after Continue the kittens are still held; by 3.5 s they move.
		Assert.Equal(where, Kittens().Select(k => k.position).ToArray());
		Player.Wait(0.5f);
		Assert.True(On("FallingControll"));
		Assert.NotEqual(where, Kittens().Select(k => k.position).ToArray());

		// Declining the offer is the game over.
		Open(14);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Wait(2f);
		KittyCatch(1);
		KittyMiss();
		Assert.True(On("3ReviveDialogChickenLevel"));
		Player.Click("NoDugme");
		Assert.True(On("9GameOverDialogEndless"));
		Assert.Empty(Engine.Exceptions);
	}

	// ---------- The violin ----------

	// The notes the violin plays (the player hears them; the game logs each one).
	List<int> Heard(float seconds)
	{
		// Only log lines written during this wait are read.
		int from = Log.Count;
		Player.Wait(seconds);
		// "Nota je: " is 9 characters, so the note number starts at index 9.
		return Log.Skip(from).Where(l => l.StartsWith("Nota je: ")).Select(l => int.Parse(l.Substring(9))).ToList();
	}

	[Fact]
	public void ViolinPlaysFreelyThenPaysForARepeatedSequenceAndTakesAScreenshot()
	{
		Open(20);
		SviranjeSoba violin = GameObject.Find("SviranjeSoba").GetComponent<SviranjeSoba>();
		Player.Click("Nota6");
		Assert.Contains("Nota je: 6", Log);
		Assert.Single(violin.Note, n => n.isPlaying);
		Assert.False(On("GreskaGame"));
		int coins = CoinsKontroler.brojKoina;

		Player.Click("PonoviDugme");
		List<int> sequence = Heard(4f);
		Assert.Equal(2, sequence.Count);
		Assert.True(On("EfekatNota" + sequence[0]));
		foreach (int n in sequence) Player.Click("Nota" + n);
		Player.Wait(1f);
		Assert.True(On("PogodakGame"));
		Assert.Equal(coins + 2, CoinsKontroler.brojKoina);

		sequence = Heard(5f);
		Assert.Equal(3, sequence.Count);
		// The result is always a different note from 1 to 16. For example, 16 gives 1 and 5 gives
		// 6.
		Player.Click("Nota" + (sequence[0] % 16 + 1));
		Assert.True(On("GreskaGame"));
		// After the mistake, the same three-note sequence plays again.
		Assert.Equal(3, Heard(5f).Count);

		Player.Click("ScreenshotDugme");
		Player.Wait(1f);
		string photo = Path.Combine(DataDir, "EmmaTheCat", "Photo01.png");
		Assert.True(File.Exists(photo));
		// The photo counter starts at 1 with Photo01.
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(On("ShareSlikeEkran"));
		Assert.False(On("ViolinaSoba"));
		Assert.Equal(CoinsKontroler.brojKoina, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}
}
