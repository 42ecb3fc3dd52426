/*
 * Builds three mini-game scenes (Snake, Catch the Kitty and the violin) by creating GameObjects in
 * code and filling the fields of the game's own components with references to them. The small
 * helpers above the games supply cameras, sound banks, text rows and a shared palette. Snake and
 * the violin each register a prefab factory with Engine.RegisterPrefab and then load that same
 * path through Resources.Load, so the registration has to come first. Catch the Kitty builds its
 * kitten pools, the two rows of coloured fields and its level list, and hands the same pools to
 * several controllers. Each scene ends by moving its HUD roots to HudLayer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandIn;
using static Build;

// Mini games, part 1: Snake (9), Catch the Kitty (14) and the violin (20).
public static partial class Scenes
{
	/// <summary>
	/// Both cameras are created, but only the orthographic HUD camera is returned, because every
	/// mini game below wires only that one into its scripts.
	/// </summary>
	static Camera MiniCameras()
	{
		Camera("Main Camera", true);
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		return hud;
	}

	/// <summary>
	/// Adds COUNT AudioSource components to the one GameObject and returns them in the order added.
	/// Zero gives an empty array. The games ask for 6, 13, 3 and 16.
	/// </summary>
	static AudioSource[] MiniSounds(GameObject g, int count)
	{
		AudioSource[] a = new AudioSource[count];
		for (int i = 0; i < count; i++) a[i] = g.Add<AudioSource>();
		return a;
	}

	/// <summary>
	/// Children are named NAME plus their index, so a count of 11 gives "TekstZmija0" through
	/// "TekstZmija10", in array order.
	/// </summary>
	static TextMesh[] MiniTexts(GameObject parent, string name, int count)
	{
		TextMesh[] t = new TextMesh[count];
		for (int i = 0; i < count; i++) t[i] = Text(name + i, parent);
		return t;
	}

	/// <summary>
	/// Ten colours. Snake's cells take all ten plus white at index 10. Catch the Kitty picks only
	/// by world % 8 and (world + 3) % 8, so it uses the first eight.
	/// </summary>
	static readonly Color[] MiniColors = {
		new Color(0.95f, 0.3f, 0.3f), new Color(0.3f, 0.5f, 0.95f), new Color(1f, 0.85f, 0.2f), new Color(0.65f, 0.35f, 0.9f), new Color(0.35f, 0.85f, 0.4f),
		new Color(1f, 0.55f, 0.15f), new Color(1f, 0.5f, 0.75f), new Color(0.3f, 0.85f, 0.9f), new Color(0.6f, 0.4f, 0.25f), new Color(0.7f, 0.7f, 0.7f) };

	// ---------- 9: Snake ----------

	// A board cell's pieces, in ParceTableExpert.UkljuciDeo's order (Deca[0..38]).
	static string[] SnakePieces()
	{
		// The list is built as 4 straight, 4 corner, 4 eaten, 4 eaten corner, 4 head, 4 eaten head
		// and 4 tail pieces, then 1 food and 10 specials: 39 names for Deca[0..38]. Inserting or
		// reordering a group shifts every later index.
		string[] dirs = { "Desno", "Levo", "Gore", "Dole" };
		List<string> l = new List<string>();
		foreach (string d in dirs) l.Add("Normalno" + d);
		for (int i = 1; i <= 4; i++) l.Add("Krivina" + i);
		foreach (string d in dirs) l.Add("Pojedeno" + d);
		for (int i = 1; i <= 4; i++) l.Add("PojedenoKrivina" + i);
		foreach (string d in dirs) l.Add("Glava" + d);
		foreach (string d in dirs) l.Add("GlavaPojedeno" + d);
		foreach (string d in dirs) l.Add("Rep" + d);
		l.Add("Hrana");
		// The specials alternate per number: HranaSpec1Levo, HranaSpec1Desno, HranaSpec2Levo, and
		// so on up to HranaSpec5Desno at index 38.
		for (int i = 1; i <= 5; i++) { l.Add("HranaSpec" + i + "Levo"); l.Add("HranaSpec" + i + "Desno"); }
		return l.ToArray();
	}

	// The board cell prefab: every piece off; ten snake colours and white (10) for head, tail and specials.
	static GameObject SnakeCell()
	{
		// The factory behind the registered prefab path. Every piece starts inactive and gets a
		// SpriteRenderer, so the cell shows nothing until its script switches a piece on.
		GameObject g = Obj("ParceTable");
		ParceTableExpert p = g.Add<ParceTableExpert>();
		string[] pieces = SnakePieces();
		p.Deca = new GameObject[pieces.Length];
		for (int i = 0; i < pieces.Length; i++) { p.Deca[i] = Obj(pieces[i], g, false); p.Deca[i].Add<SpriteRenderer>(); }
		// Eleven colours: the ten of MiniColors at 0-9 and white appended at index 10.
		p.bojeSve = MiniColors.Concat(new[] { Color.white }).ToArray();
		return g;
	}

	static void Snake()
	{
		Camera hud = MiniCameras();
		Engine.RegisterPrefab("MiniIgrice/Zmija/ParceTable", SnakeCell);

		GameObject zvuci = Obj("ZvuciSveZmija");
		zvuci.Add<ZvuciSveZmija>().zvuciSvi = MiniSounds(zvuci, 6);
		Obj("KomunikacijaZmija").Add<KomunikacijaZmija>();
		// The music holder and both of its children start inactive. Each child has its own
		// AudioSource; only the holder is passed on, to tok.Muzika.
		GameObject muzikaObj = Obj("Muzika", null, false);
		Muzika muzika = muzikaObj.Add<Muzika>();
		muzika.dete1 = Obj("Muzika1", muzikaObj, false);
		muzika.dete2 = Obj("Muzika2", muzikaObj, false);
		muzika.dete1.Add<AudioSource>();
		muzika.dete2.Add<AudioSource>();
		GameObject tema = Obj("Tema0", null, false);
		tema.Add<SpriteRenderer>();
		GameObject tabla = Obj("Tabla");

		// The HUD: score, coins, the special food's steps, the pause button on the left edge.
		GameObject ceoHud = Obj("HUDZmija");
		// The third argument gives both counters "0" as their starting text. The coins text is
		// later handed to the matrix as trenutanbrojCoina.
		TextMesh score = Text("ScoreText", ceoHud, "0");
		score.gameObject.At(-1f, 4.5f);
		TextMesh coins = Text("CoinsText", ceoHud, "0");
		coins.gameObject.At(1f, 4.5f);
		GameObject levo = Obj("LevoDugmici", ceoHud).At(0f, 4.5f);
		Button("PauzaDugme", levo).At(0.5f, 0f);
		// DugmiciLevo gets the HUD camera, the one that renders the pause button placed inside its
		// holder.
		levo.Add<DugmiciLevo>().HUDCamera = hud;
		GameObject spec = Obj("Specijalke", ceoHud).At(3f, 4.5f);
		SpecijalkeTreca specijalke = spec.Add<SpecijalkeTreca>();
		specijalke.pozadina = Obj("SpecijalkaPozadina", spec, false);
		// Five special-food slots under one background. They all start off.
		specijalke.Deca = new GameObject[5];
		for (int i = 0; i < 5; i++) specijalke.Deca[i] = Obj("Specijalka" + i, spec, false);
		TextMesh vremeSpec = Text("VremeSpecijalke", spec);

		// The controls, by the saved type (tipKontrola): 0 arrow buttons, 1 swipe, 2 tap beside the head.
		GameObject kontrole = Obj("KontroleZmija");
		// The left and right arrows sit together at the bottom left, and up and down are stacked
		// at the right edge.
		GameObject strelice = Obj("Strelice", kontrole, false);
		Button("Levo", strelice).At(-5f, -3.5f);
		Button("Desno", strelice).At(-3f, -3.5f);
		Button("Gore", strelice).At(4f, -2.8f);
		Button("Dole", strelice).At(4f, -4.2f);
		GameObject svajp = Obj("Svajp", kontrole, false);
		GameObject random = Obj("TapPored", kontrole, false);
		kontrole.Add<Upravljanjekontrola>().tipoviKontrola = new[] { strelice, svajp, random };

		// The intro panel's collider is widened to 17 by 9 units, the same size as Catch the
		// Kitty's play-field background.
		GameObject objasnjenje = Button("ObjasnjenjePocetak", null);
		objasnjenje.GetComponent<BoxCollider>().size = new Vector3(17f, 9f, 0.1f);
		GameObject gameplay = Obj("GameplayPocetak", null, false);
		GameObject odbrojavanje = Obj("Odbrojavanje", null, false);
		// The countdown has an Animator next to its Odbrojavanje script. The matrix starts it
		// through odbrojavanjeGame.
		odbrojavanje.Add<Animator>();
		odbrojavanje.Add<Odbrojavanje>();

		// Screens: 0 the revive offer, 1 the game over; the pause dialog.
		GameObject ekraniObj = Obj("EkraniZmija");
		KontrolaEkranaZmija ekrani = ekraniObj.Add<KontrolaEkranaZmija>();
		GameObject revive = Obj("ReviveEkran", ekraniObj, false);
		Button("NoDugme", revive).At(-1.5f, -1f);
		Button("YesDugme", revive).At(1.5f, -1f);
		ReviveEkran reviveEkran = revive.Add<ReviveEkran>();
		reviveEkran.HudCamera = hud;
		reviveEkran.ceoHUD = ceoHud;
		GameObject kraj = Obj("KrajEkran", ekraniObj, false);
		ekrani.Ekrani = new[] { revive, kraj };
		GameObject dijaloziObj = Obj("DijaloziZmija");
		KontrolaDijalogaZmija dijalozi = dijaloziObj.Add<KontrolaDijalogaZmija>();
		GameObject pauza = Obj("PauzaDijalog", dijaloziObj, false);
		Button("NastaviDugme", pauza);
		dijalozi.dijaloziSvi = new[] { pauza };

		GameObject matrica = Obj("KontrolaMatrice");
		// The board controller collects the board holder, the loaded cell prefab, the intro and
		// gameplay panels, the special-food HUD, the score text and the countdown.
		KontrolaMatriceExpert k = matrica.Add<KontrolaMatriceExpert>();
		k.drzacTable = tabla.transform;
		k.svajpObjekat = svajp;
		k.randomObjekat = random;
		k.HudCamera = hud;
		k.parceTablePrefab = Resources.Load<GameObject>("MiniIgrice/Zmija/ParceTable");
		k.trenutanbrojCoina = coins;
		k.objasnjenjePocetak = objasnjenje;
		k.gameplayPocetak = gameplay;
		k.kontrolaSpec = specijalke;
		k.vremeSpec = vremeSpec;
		k.scoreText = score;
		k.odbrojavanjeGame = odbrojavanje;
		// The board is 20 cells wide and 22 high, built under Tabla from the cell prefab.
		k.sirinaMatrice = 20;
		k.visinaMatrice = 22;

		// The pause script is added only here, after the matrix controller exists, because it
		// needs that controller as kontrolaExpert.
		PauzaDijalogZmija pauzaDijalog = pauza.Add<PauzaDijalogZmija>();
		pauzaDijalog.HudCamera = hud;
		pauzaDijalog.dijalozi = dijalozi;
		pauzaDijalog.kontrolaExpert = k;

		// The flow script holds every part of the round: theme, controls, screens, dialogs, the
		// board controller, the music and the whole HUD.
		KontrolaProtokaKrozEkraneZmija tok = Obj("KontrolaProtokaKrozEkraneZmija").Add<KontrolaProtokaKrozEkraneZmija>();
		tok.teme = new[] { tema };
		tok.kontroleSve = kontrole;
		tok.ekrani = ekrani;
		tok.dijalozi = dijalozi;
		tok.kontrolaExpert = k;
		tok.Muzika = muzikaObj;
		tok.ceoHUD = ceoHud;
		// The three result texts are children of the game-over screen, so they show only when that
		// screen does.
		tok.brojOsvojenihCoina = Text("BrojOsvojenihCoina", kraj);
		tok.brojOsvojenihPoena = Text("BrojOsvojenihPoena", kraj);
		tok.highscorePoena = Text("HighscorePoena", kraj);

		GameObject tekstovi = Obj("TekstoviZmija");
		// Eleven text rows under one holder, handed to xmlSnake in index order.
		tekstovi.Add<xmlSnake>().Tekstovi = MiniTexts(tekstovi, "TekstZmija", 11);
		GameObject zvezdice = Obj("ZvezdiceEfekat");
		zvezdice.Add<ParticleSystem>();
		zvezdice.Add<MeshRenderer>();
		LayerForParticle layer = zvezdice.Add<LayerForParticle>();
		layer.layer = "Efekti";
		// The star effect is given the sorting layer name "Efekti" and the number 5 through
		// LayerForParticle.
		layer.red_broj = 5;

		// Only these five roots move to the HUD layer. The board, the music, the theme, the board
		// controller and the star effect are left out.
		foreach (GameObject g in new[] { ceoHud, kontrole, objasnjenje, ekraniObj, dijaloziObj }) SetLayer(g, HudLayer);
	}

	// ---------- 14: Catch the Kitty ----------

	static readonly int[][] KittyLayouts = { new[] { 6, 6 }, new[] { 4, 4, 4 }, new[] { 3, 3, 3, 3 }, new[] { 2, 2, 2, 2, 2, 2 }, new[] { 4, 8 }, new[] { 8, 4 }, new[] { 3, 6, 3 }, new[] { 12 } };
	/// <summary>
	/// The order is colour 1 in sizes 1-3, then colour 2 in sizes 1-3. A pool index p therefore has
	/// size p % 3 + 1 and is colour 1 when p &lt; 3, and the pools array below keeps this order.
	/// </summary>
	public static readonly string[] KittyDrops = { "Color1Drop", "Color1DropSize2", "Color1DropSize3", "Color2Drop", "Color2DropSize2", "Color2DropSize3" };
	/// <summary>
	/// Each name starts with its own index. The code below uses 3 (revive), 9 (endless game over)
	/// and 10 (pause) by position.
	/// </summary>
	public static readonly string[] KittyDialogs = { "0Dialog", "1LowMemoryDialog", "2Dialog", "3ReviveDialogChickenLevel", "4Dialog", "5GameOverDialogTimeLevel",
		"6GameOverDialogChickenLevel", "7LevelClearedDialogTimeLevel", "8LevelClearedDialogChickenLevel", "9GameOverDialogEndless", "10PauseDialog" };

	// The 40 levels (8 worlds of 5): in each world levels 3 and 5 are timed, the others count caught kittens.
	static List<LevelConfiguration> KittyLevels()
	{
		List<LevelConfiguration> levels = new List<LevelConfiguration>();
		// Each of the 40 levels gets world = i / 5 and level = i % 5. For example i = 13 gives
		// "3-4" with layout (2 + 3) % 8 = {8, 4}, counting type, numberToReach 36, timeToLast 20,
		// startingSpeed 44 and difficulty 14.
		for (int i = 0; i < 40; i++)
		{
			int world = i / 5, level = i % 5;
			// Every layout adds up to 12 columns, the number of fields made for each colour, so
			// any layout fills the row.
			int[] layout = KittyLayouts[(world + level) % KittyLayouts.Length];
			// The second colour is always three steps past the first (mod 8), and the second
			// kitten type three past the first (mod 7), so the two never match.
			levels.Add(new LevelConfiguration
			{
				nameOfLevel = (world + 1) + "-" + (level + 1),
				levelConfig = layout,
				levelConfigYpositions = layout.Select(x => -3.5f).ToArray(),
				firstColor = MiniColors[world % 8],
				secondColor = MiniColors[(world + 3) % 8],
				firstChicken = (TypeOfChicken)(world % 7),
				secondChicken = (TypeOfChicken)((world + 3) % 7),
				background = (TypeOfBackground)(world % 8),
				type = level == 2 || level == 4 ? TypeOfLevel.TimedLevel : TypeOfLevel.NormalCounting,
				timeToLast = 10 + 5 * world,
				numberToReach = 10 + 2 * i,
				startingSpeed = 40 + 2 * world,
				maxSpeed = 80,
				speedStep = 10,
				difficulty = 1 + i
			});
		}
		return levels;
	}

	// A falling kitten: its box is as wide as the columns it covers, less a margin; a kinematic body so fields hear it.
	static void KittyDrop(string name, GameObject pool, int size)
	{
		// A drop starts inactive inside its pool. Its box is 0.4 wide per column less 0.1: 0.3 for
		// size 1, 0.7 for size 2 and 1.1 for size 3.
		GameObject d = Obj(name, pool, false);
		d.Add<SpriteRenderer>();
		BoxCollider box = d.Add<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.4f * size - 0.1f, 0.3f, 1f);
		d.Add<Rigidbody>().isKinematic = true;
		d.Add<DropScript>();
		GameObject macka = Obj("Macka", d);
		ChickenScript c = macka.Add<ChickenScript>();
		c.fallingPart = Obj("MackaPada", macka);
		c.standingPart = Obj("MackaStoji", macka, false);
		SpriteRenderer telo = Obj("Telo", c.fallingPart).Add<SpriteRenderer>();
		// The shine sits under the body sprite and carries ChildOfChicken.
		Obj("Odsjaj", telo.gameObject).Add<SpriteRenderer>().gameObject.Add<ChildOfChicken>();
		// The falling body and the standing body are tinted together as coloringParts, while the
		// shadow alone goes into darkColoringParts.
		c.coloringParts = new[] { telo, Obj("TeloStoji", c.standingPart).Add<SpriteRenderer>() };
		c.darkColoringParts = new[] { Obj("Senka", c.fallingPart).Add<SpriteRenderer>() };
	}

	// A field of one colour under one column: child 0 its background, then the cubes ColorFieldPainting shows.
	static Transform KittyField(string name, GameObject parent, bool color1, Transform[] pools, SoundControl sound)
	{
		// Fields start inactive. Each trigger box is 0.38 by 0.4, just under the 0.4-per-column
		// drop width.
		GameObject f = Obj(name, parent, false);
		f.Add<Animator>();
		BoxCollider box = f.Add<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.38f, 0.4f, 1f);
		Obj("PoljePozadina", f).Add<SpriteRenderer>();
		ColorFieldPainting painting = f.Add<ColorFieldPainting>();
		painting.cubesAll = new GameObject[6];
		for (int i = 0; i < 6; i++) { painting.cubesAll[i] = Obj("Kocka" + i, f); painting.cubesAll[i].Add<SpriteRenderer>(); }
		FieldScript field = f.Add<FieldScript>();
		field.isColor1Field = color1;
		// The six pools are mapped in KittyDrops order, the same way FallingControll and
		// ActiveObjectsHolder get them.
		field.sizeOneObjectsColor1 = pools[0];
		field.sizeTwoObjectsColor1 = pools[1];
		field.sizeThreeObjectsColor1 = pools[2];
		field.sizeOneObjectsColor2 = pools[3];
		field.sizeTwoObjectsColor2 = pools[4];
		field.sizeThreeObjectsColor2 = pools[5];
		field.soundCtrl = sound;
		return f.transform;
	}

	static void Kitty()
	{
		Camera hud = MiniCameras();
		// PermanentStuff is created first, ahead of the sounds and the play field.
		Obj("PermanentStuff").Add<PermanentStuff>();
		GameObject zvuci = Obj("ZvuciCatch");
		SoundControl sound = zvuci.Add<SoundControl>();
		sound.Sounds = MiniSounds(zvuci, 13);

		// The play field: a tap on it (on no button) switches the colours of the fields below.
		GameObject pozadina = Button("Pozadina", null).At(0f, 0f, 5f);
		pozadina.GetComponent<BoxCollider>().size = new Vector3(17f, 9f, 0.1f);

		// The kittens waiting in six pools (colour 1 and 2, sizes 1 to 3), and the holder of those falling.
		Transform[] pools = new Transform[6];
		DropObjectsPool[] poolScripts = new DropObjectsPool[6];
		// Six pools of six inactive drops each, parked at y = 20: 36 kittens in all. poolScripts
		// is kept in parallel, so poolScripts[p] belongs to pools[p].
		for (int p = 0; p < 6; p++)
		{
			GameObject pool = Obj("Pool" + KittyDrops[p]).At(0f, 20f);
			poolScripts[p] = pool.Add<DropObjectsPool>();
			pools[p] = pool.transform;
			// The size argument comes from the pool index. For example p = 4 gives 4 % 3 + 1 = 2,
			// a size-2 drop in the "Color2DropSize2" pool.
			for (int i = 0; i < 6; i++) KittyDrop(KittyDrops[p], pool, p % 3 + 1);
		}
		GameObject fallingObj = Obj("FallingControll", null, false);
		FallingControll falling = fallingObj.Add<FallingControll>();
		falling.sizeOneObjectsColor1 = pools[0];
		falling.sizeTwoObjectsColor1 = pools[1];
		falling.sizeThreeObjectsColor1 = pools[2];
		falling.sizeOneObjectsColor2 = pools[3];
		falling.sizeTwoObjectsColor2 = pools[4];
		falling.sizeThreeObjectsColor2 = pools[5];
		falling.widthOfPlayField = 4.83f;
		GameObject activeObj = Obj("ActiveFallingObjects");
		ActiveObjectsHolder active = activeObj.Add<ActiveObjectsHolder>();
		active.sizeOneObjectsColor1 = pools[0];
		active.sizeTwoObjectsColor1 = pools[1];
		active.sizeThreeObjectsColor1 = pools[2];
		active.sizeOneObjectsColor2 = pools[3];
		active.sizeTwoObjectsColor2 = pools[4];
		active.sizeThreeObjectsColor2 = pools[5];
		active.fallControll = falling;
		// FallingControll and ActiveObjectsHolder reference each other: the holder gets the
		// controller, and the controller gets the holder's transform.
		falling.activeFallingObjects = activeObj.transform;

		GameObject polja = Obj("Polja");
		Transform[] fields1 = new Transform[12], fields2 = new Transform[12];
		// Both rows are made in one loop, so fields1[i] and fields2[i] are the colour 1 and colour
		// 2 fields of the same column.
		for (int i = 0; i < 12; i++)
		{
			fields1[i] = KittyField("Polje1_" + i, polja, true, pools, sound);
			fields2[i] = KittyField("Polje2_" + i, polja, false, pools, sound);
		}

		// The HUD: pause, the caught count (counting and endless levels) or the time left (timed levels).
		GameObject hudObj = Obj("HUDCatch");
		Button("PauseButton", hudObj).At(-7.5f, 4.3f);
		GameObject chickenHud = Obj("ChickenHUD", hudObj, false);
		TextMesh caught = Text("NumberOfCaughtText", chickenHud);
		// Both HUD texts get TextLayerChicken with sorting order 10.
		caught.gameObject.Add<TextLayerChicken>().sortingOrder = 10;
		GameObject timedHud = Obj("TimedHUD", hudObj, false);
		TextMesh time = Text("TimeElapsedText", timedHud);
		time.gameObject.Add<TextLayerChicken>().sortingOrder = 10;

		// The dialogs, by DialogsControl index.
		GameObject dialogsObj = Obj("DialogsControl");
		DialogsControl dialogs = dialogsObj.Add<DialogsControl>();
		// ToArray runs the Select once, so each dialog object is created a single time, in
		// KittyDialogs order.
		dialogs.dialogs = KittyDialogs.Select(n => Obj(n, dialogsObj, false)).ToArray();
		dialogs.rectScrol = new UnityEngine.UI.ScrollRect[0];
		// The endless game-over dialog (index 9) is the one that receives the last-score,
		// high-score and coins texts.
		GameObject gameOver = dialogs.dialogs[9];

		GameObject mainObj = Obj("MainControll");
		MainController main = mainObj.Add<MainController>();
		main.HudCamera = hud;
		main.soundCtrl = sound;
		// MainController gets the 40 generated levels, the play-field width, both field rows, all
		// six pool scripts and the dialogs.
		main.levels = KittyLevels();
		main.fallControll = falling;
		main.testRevive = false;
		main.numberOfCaughtText = caught;
		main.timeElapsedText = time;
		// The preview list and the scroll-rect list are both empty arrays.
		main.previewElements = new GameObject[0];
		main.activeHolder = active;
		main.timedHUD = timedHud;
		main.chickenHUD = chickenHud;
		main.widthOfPlayField = 4.83f;
		main.color1DownObjects = fields1;
		main.color2DownObjects = fields2;
		main.size1Color1Pool = poolScripts[0];
		main.size2Color1Pool = poolScripts[1];
		main.size3Color1Pool = poolScripts[2];
		main.size1Color2Pool = poolScripts[3];
		main.size2Color2Pool = poolScripts[4];
		main.size3Color2Pool = poolScripts[5];
		main.gameDialogs = dialogs;
		main.lastScoreTXT = Text("LastScoreText", gameOver);
		main.highScoreTXT = Text("HighScoreText", gameOver);
		main.CoinsScoreTXT = Text("CoinsScoreText", gameOver);
		main.hud = hudObj;
		main.levelClearedEffect = Obj("LevelClearedEffect", null, false);
		main.tutorialMessage = Obj("TutorialMessage", null, false);
		main.nameOfLevelMessage = Obj("NameOfLevelMessage", null, false);
		main.textLevelName = Text("TextLevelName", main.nameOfLevelMessage);
		main.waveObject = Obj("Wave", null, false);
		Text("WaveText", main.waveObject);
		main.countingGame = Obj("CountingGame", null, false);

		// Index 3 is the revive dialog. It gets No and Yes buttons and a ReviveDialog wired to the
		// dialogs, the main controller and the sounds.
		GameObject revive = dialogs.dialogs[3];
		Button("NoDugme", revive).At(-1.5f, -1f);
		Button("YesDugme", revive).At(1.5f, -1f);
		ReviveDialog reviveDialog = revive.Add<ReviveDialog>();
		reviveDialog.HudCamera = hud;
		reviveDialog.dialogCon = dialogs;
		reviveDialog.mainControll = main;
		reviveDialog.soundCtrl = sound;
		// Index 10 is the pause dialog, given a single ContinueButton.
		PauseDialog pause = dialogs.dialogs[10].Add<PauseDialog>();
		Button("ContinueButton", pause.gameObject);
		pause.HudCamera = hud;
		pause.mainControll = main;

		GameObject tekstovi = Obj("TekstoviCatch");
		xmlParserCatchTheChicken xml = tekstovi.Add<xmlParserCatchTheChicken>();
		// Thirteen text rows, also handed to MainController as xmlParser.
		xml.Tekstovi = MiniTexts(tekstovi, "TekstCatch", 13);
		main.xmlParser = xml;

		// Only the background, the HUD and the dialogs go to the HUD layer. The pools, fields and
		// controllers stay where Obj made them.
		foreach (GameObject g in new[] { pozadina, hudObj, dialogsObj }) SetLayer(g, HudLayer);
	}

	// ---------- 20: the violin ----------

	static GameObject ViolinStars()
	{
		GameObject g = Obj("ZvezdiceEfekat");
		g.Add<ParticleSystem>();
		return g;
	}

	static void Violin()
	{
		Camera hud = MiniCameras();
		Engine.RegisterPrefab("MiniIgrice/Violina/ZvezdiceEfekat", ViolinStars);
		GameObject kontrole = Obj("KontroleViolina");
		KontrolaZvuka zvuk = Obj("SoundController", kontrole).Add<KontrolaZvuka>();
		zvuk.zvuciImplementirani = true;
		// Three sounds go to KontrolaZvuka, and the room and player scripts use that controller as
		// kojiZvuk.
		zvuk.Zvuci = MiniSounds(zvuk.gameObject, 3);
		CoinsKontroler coins = Obj("CoinsKontroler", kontrole).Add<CoinsKontroler>();
		DressUpLocalization dressLocalization = Obj("DressUpLocalization", kontrole).Add<DressUpLocalization>();
		// The rooms' flow script, turned off (its Start belongs to a room): here only its way back to the living room is used.
		KontrolaProtokaKrozEkrane protok = Obj("KontrolaProtoka", kontrole).Add<KontrolaProtokaKrozEkrane>();
		protok.enabled = false;
		protok.loader = Loader(null, false).gameObject;

		// ViolinaSoba (the parent that is paid through DodajNovcice) holds the violin and its HUD.
		GameObject soba = Obj("ViolinaSoba");
		// The coin object starts inactive, with an image child, and the star effect comes from the
		// registered prefab.
		SviranjeKlaviraSoba klavir = soba.Add<SviranjeKlaviraSoba>();
		klavir.kojiZvuk = zvuk;
		klavir.novcic = Obj("Novcic", soba, false);
		Obj("NovcicSlika", klavir.novcic);
		klavir.zvezdiceEfekat = Resources.Load<GameObject>("MiniIgrice/Violina/ZvezdiceEfekat");

		GameObject sviranje = Obj("SviranjeSoba", soba);
		SviranjeSoba s = sviranje.Add<SviranjeSoba>();
		s.tipSviranja = TipSviranja.soba;
		s.HudCamera = hud;
		s.kojiZvuk = zvuk;
		s.kontrolaProtokaKrozEkrane = protok;
		// The mixer and the gradient are created fresh and empty.
		s.mixer = new AudioMixer();
		s.gradientPar = new Gradient();
		// Four string animators, one per string of the note grid.
		s.ziceAnimatori = new Animator[4];
		for (int i = 0; i < 4; i++) s.ziceAnimatori[i] = Obj("Zica" + i, sviranje).Add<Animator>();
		s.parLevo = Obj("ParLevo", sviranje).Add<ParticleSystem>();
		s.parDesno = Obj("ParDesno", sviranje).Add<ParticleSystem>();
		s.HolderPiano = Obj("HolderViolina", sviranje).transform;
		// Both pet animators start inactive.
		s.AvatarAnimMali = Obj("PandaMala", sviranje, false).Add<Animator>();
		s.AvatarAnimVeliki = Obj("PandaVelika", sviranje, false).Add<Animator>();
		// Sixteen note sounds, as many as the note buttons made below.
		s.Note = MiniSounds(Obj("NoteZvuci", sviranje), 16);
		s.greskaGame = Obj("GreskaGame", sviranje, false);
		s.pogodakGame = Obj("PogodakGame", sviranje, false);

		// Sixteen notes: four strings (x) of four places (y); each lights its own effect when the pet plays it.
		GameObject note = Obj("Note", sviranje);
		s.efektiNote = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			// Column i % 4 sets x = -3 + 2 * column, and row i / 4 sets y = 2 - 1.2 * row. For
			// example i = 6 gives x = 1, y = 0.8. Button names count from 1, so efektiNote[5] is
			// under Nota6.
			GameObject n = Button("Nota" + (i + 1), note).At(-3f + 2f * (i % 4), 2f - 1.2f * (i / 4));
			s.efektiNote[i] = Obj("EfekatNota" + (i + 1), n, false);
		}

		GameObject hudObj = Obj("ViolinaHUD", soba);
		// The whole HUD is given to the player as UgasiObjekat.
		s.UgasiObjekat = hudObj;
		Button("CloseSviranjeDuggme", hudObj).At(-7.5f, 4.3f);
		Button("ScreenshotDugme", hudObj).At(-6.5f, 4.3f);
		Button("PonoviDugme", hudObj).At(6.5f, -4f);
		// The coins holder sits top right with five inactive graphics. Its text is also the only
		// one CoinsKontroler updates.
		GameObject holder = Button("CoinsHolderDugme", hudObj).At(6.5f, 4.3f);
		CoinsHolderDugme coinsHolder = holder.Add<CoinsHolderDugme>();
		coinsHolder.brojCoinaTxt = Text("CoinsText", holder);
		coinsHolder.grafika1 = Obj("Grafika1", holder, false);
		coinsHolder.grafika2 = Obj("Grafika2", holder, false);
		coinsHolder.grafika3 = Obj("Grafika3", holder, false);
		coinsHolder.grafika4 = Obj("Grafika4", holder, false);
		coinsHolder.grafika5 = Obj("Grafika5", holder, false);
		coins.brojCoinaTextovi = new[] { coinsHolder.brojCoinaTxt };

		// The share screen that the screenshot opens, with the picture taken.
		s.shareSlikeEkran = Obj("ShareSlikeEkran", null, false);
		s.slika = Obj("SlikaShare", s.shareSlikeEkran);
		// A shader-less material named SlikanaSlika1 is both stored on the player and set on the
		// share picture's MeshRenderer.
		s.SlikanaSlika1 = new Material((Shader)null) { name = "SlikanaSlika1" };
		s.slika.Add<MeshRenderer>().material = s.SlikanaSlika1;
		ShareButtons(s.shareSlikeEkran, hud, soba);

		// The Easter-egg screen starts inactive with its close and dress-up buttons. Its
		// EggsCollectedEkran uses the disabled flow script, the sounds, the HUD camera and the
		// localization made above.
		s.eggEkran = Obj("EggsCollectedEkran", null, false);
		Button("xDugmeCollected", s.eggEkran);
		Button("GoToDressUp", s.eggEkran);
		EggsCollectedEkran eggs = s.eggEkran.Add<EggsCollectedEkran>();
		eggs.kontrolaProtoka = protok;
		eggs.kojiZvuk = zvuk;
		eggs.HudCamera = hud;
		eggs.dressLocalization = dressLocalization;

		// Moving the room moves everything under it, so the violin, its notes and its HUD all go
		// to the HUD layer along with the two screens.
		foreach (GameObject g in new[] { soba, s.shareSlikeEkran, s.eggEkran }) SetLayer(g, HudLayer);
	}
}
