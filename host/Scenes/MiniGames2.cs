using UnityEngine;
using static Build;

// Mini games, part 2: Jelly Smash's HUD and sounds (4), tic-tac-toe's message (7), Watch Out (8), Catch the Food (10),
// Jumping (11), Red Hands (13); and the samples scene (40) for the scripts no game scene holds. The games' controllers
// (but Catch the Food's) are not in src: each scene holds what its scripts look up and the objects those controllers
// would drive.
public static partial class Scenes
{
	// The 2D camera of a mini game (it sees everything but the HUD), with the makers' L-key screenshot; the HUD camera.
	static Camera MiniCamera2()
	{
		Camera c = Camera("Main Camera", true);
		c.orthographic = true;
		c.gameObject.Add<ScreenShot>();
		return c;
	}

	static Camera MiniHud2()
	{
		Camera c = Camera("HUDCamera", false);
		c.orthographic = true;
		return c;
	}

	static AudioSource[] Sounds2(GameObject parent, int n)
	{
		AudioSource[] s = new AudioSource[n];
		for (int i = 0; i < n; i++) s[i] = Obj("Zvuk" + i, parent).Add<AudioSource>();
		return s;
	}

	// ---------- 4: Jelly Smash (the game itself is not in src) ----------
	static void JellySmash()
	{
		MiniCamera2();
		MiniHud2();
		GameObject zvuk = Obj("KontrolaZvukaSmash");
		KontrolaZvukaSmash k = zvuk.Add<KontrolaZvukaSmash>();
		k.Zvuci = Sounds2(zvuk, 7);
		k.Zvuci[5].loop = true;
		GameObject hud = Obj("HUD");
		GameObject pauza = Button("PauzaDugme", hud);
		foreach (string ekran in new[] { "PauzaEkran", "KrajEkran" })
			Obj(ekran, hud, false).Add<GasiHUDSmash>().hudPauza = pauza;
		SetLayer(hud, HudLayer);
	}

	// ---------- 7: tic-tac-toe (a single-player game with X to play, as the game's menu starts it) ----------
	static void TicTacToe()
	{
		MiniCamera2();
		MiniHud2();
		GameObject single = Obj("SinglePlayerManager");
		GameObject ekran = Obj("PorukeIksOks");
		GameObject x = Obj("PorukaX", ekran), y = Obj("PorukaY", ekran, false), won = Obj("PorukaWon", ekran, false);
		PodesiPorukuIksOks p = ekran.Add<PodesiPorukuIksOks>();
		p.singlePlayerManager = single;
		p.porukaX = x.transform;
		p.porukaY = y.transform;
		p.porukaWon = won.transform;
		SetLayer(ekran, HudLayer);
	}

	// ---------- 8: Watch Out: the spawner and its pool of falling objects above the screen ----------
	static void WatchOut()
	{
		MiniCamera2();
		Obj("GlavnaKontrola").Add<glavnaKontrola>();
		GameObject holder = Obj("ObicniHolder").At(0, 6);
		for (int i = 0; i < 84; i++) Obj("Padajuci" + i, holder, false).Add<SpriteRenderer>().gameObject.Add<PadanjeZombija>();
		Obj("PustajZombije").Add<PustajZombije>().obicniHolder = holder.transform;
	}

	// ---------- 10: Catch the Food: the two monkeys between the left and right borders ----------
	static void CatchTheFood()
	{
		MiniCamera2();
		Obj("KontrolaMajmuni").Add<kontrolaMajmuni>();
		BoxCollider2D levo = Obj("KolGranicaLevo").At(-8, 0).Add<BoxCollider2D>();
		levo.size = new Vector2(0.5f, 10);
		levo.isTrigger = true;
		GameObject desno = Obj("KolGranicaDesno").At(8, 0);
		BoxCollider2D d = desno.Add<BoxCollider2D>();
		d.size = new Vector2(0.5f, 10);
		d.isTrigger = true;
		GameObject gore = Majmun("MajmunGore", 2, 2);
		kretanjeMajmunaGore g = gore.Add<kretanjeMajmunaGore>();
		g.majmun = gore;
		GameObject dole = Majmun("MajmunDole", -2, -2);
		GameObject bomba = Obj("Bomba", dole);
		kretanjeMajmunaDole m = dole.Add<kretanjeMajmunaDole>();
		m.majmun = dole;
		m.kolMajmun = dole.GetComponent<BoxCollider2D>();
		m.bomba = bomba.Add<SpriteRenderer>();
		GranicaDesno granica = desno.Add<GranicaDesno>();
		granica.majmunDole = m;
		granica.majmunGore = g;
	}

	static GameObject Majmun(string name, float x, float y)
	{
		GameObject g = Obj(name).At(x, y);
		g.Add<SpriteRenderer>();
		g.Add<BoxCollider2D>().size = new Vector2(1.6f, 0.35f);
		g.Add<Rigidbody2D>();
		return g;
	}

	// ---------- 11: Jumping ----------
	// The dog jumps straight up and down at x = 0; the scene's platforms stand in a column above it, one of each kind:
	// normal, vanishing, vanishing when jumped on, left-right, a gap with the draggable platform beside it, appearing
	// (two that take turns), a false one (no landing box), up-down, and two switches. The last switch moves out of the
	// column on the fourth landing, and the dog falls out of view. The pools' other members wait inactive for the
	// level generator, which is not in src.
	static void Jumping()
	{
		Camera cam = MiniCamera2();
		Camera hud = MiniHud2();
		GameObject paralax = Obj("Paralax");
		Obj("Pozadina", paralax).At(0, 0, 5).Add<SpriteRenderer>();

		GameObject dog = Obj("kobeGlavni").At(0, -3);
		dog.Add<SpriteRenderer>();
		dog.Add<BoxCollider2D>();
		dog.Add<Rigidbody2D>();
		Pudla pudla = dog.Add<Pudla>();
		Prati prati = cam.gameObject.Add<Prati>();
		prati.Kuche = dog.transform;
		prati.Paralax = paralax.transform;
		Obj("Kraj").At(0, -6).Add<PratiKameruEnd>().Kamera = cam.transform;
		GameObject shake = Obj("CameraShake", null, false);
		shake.Add<CameraShake>().camTransform = cam.transform;
		Obj("KliktanjeNaPlatforme").Add<KliktanjeNaPlatforme>();
		GameObject tapMove = Obj("TapMove", null, false);
		tapMove.Add<SpriteRenderer>();

		// springs, helpers and monsters that the normal platforms place
		GameObject pomoci = Obj("PomociIMonsteri");
		GenerishiPomociIMonstere gen = pomoci.Add<GenerishiPomociIMonstere>();
		gen.Federi = JumpHelpers("Federi", "Feder", pomoci);
		gen.PomociIMonsteri = new[] { JumpHelpers("Rakete", "Raketa", pomoci), JumpHelpers("Baloni", "Balon", pomoci), JumpHelpers("Monsteri", "Monster", pomoci), JumpHelpers("Monsteri2", "Monster2", pomoci) };

		GameObject platforme = Obj("Platforme");
		GameObject obicne = Obj("HolderObicnePlatforme", platforme);
		obicne.Add<HolderObicnePlatforme>().PomociIMonsteriHolder = gen;
		for (int i = 0; i < 10; i++) JumpPlatform(obicne, "ObicnaPlatforma", i < 2, 0, i == 0 ? -4.5f : -2f).JumpSprite<ObicnaSprite>();

		GameObject nestajuce = Obj("HolderNestajajuceplatforme", platforme);
		nestajuce.Add<HolderNestajajuceplatforme>();
		for (int i = 0; i < 5; i++) JumpPlatform(nestajuce, "NestajucaPlatforma", i == 0, 0, 0.5f, true).JumpSprite<NestajanjeSprite>();

		GameObject kadSkocis = Obj("HolderNestajuKadSkocis", platforme);
		kadSkocis.Add<HolderNestajuKadSkocis>();
		for (int i = 0; i < 5; i++) { GameObject p = JumpPlatform(kadSkocis, "PlatformaKojaNestaje", i == 0, 0, 3, true); p.Add<PlatformaKojaNestaje>(); p.JumpSprite<ObicnaSprite>(); }

		JumpMoving(platforme, "HolderLevoDesnoPlatforme", "LevoDesnoPlatforma", 0, 5.5f, true).Add<HolderLevoDesnoPlatforme>();
		JumpMoving(platforme, "HolderLevoDesno2Platforme", "LevoDesno2Platforma", 0, 0, true).Add<HolderLevoDesno2Platforme>();
		JumpMoving(platforme, "HolderGoreDolePlatforme", "GoreDolePlatforma", 0, 15f, true).Add<HolderGoreDolePlatforme>();
		JumpMoving(platforme, "HolderLaznePlatforme", "LaznaPlatforma", 0, 11.25f, false).Add<HolderLaznePlatforme>();
		JumpMoving(platforme, "HolderLazne2", "Lazna2Platforma", 0, 0, false).Add<HolderLazne2>();

		GameObject pomeranje = Obj("HolderPomeranjePlatforme", platforme);
		for (int i = 0; i < 4; i++)
		{
			GameObject p = JumpPlatform(pomeranje, "PomeranjePlatforma", i == 0, -4, 7.5f, false, false);
			GameObject dete = Obj("PlatformaDete", p);
			dete.transform.SetSiblingIndex(0);
			dete.Add<BoxCollider2D>().size = new Vector2(2, 0.4f);
			GameObject sprite = Obj("Sprite", dete);
			sprite.transform.localScale = new Vector3(2, 0.4f, 1);
			sprite.Add<SpriteRenderer>();
			sprite.Add<ObicnaSprite>();
			p.Add<PomeranjePlatforma>().Strelice = Obj("Strelice", p);
		}
		pomeranje.Add<HolderPomeranjePlatforme>().TapMove = tapMove;

		GameObject pojavljivanje = Obj("HolderPojavljivanjePlatforme", platforme);
		for (int i = 0; i < 2; i++) JumpPlatform(pojavljivanje, "PojavljivanjePlatforma", i == 0, 0, i == 0 ? 10f : 12.5f).Add<PojavljivanjePlatforma>();
		pojavljivanje.Add<HolderPojavljivanjePlatforme>();

		GameObject prekidaci = Obj("HolderPrekidaciPlatforme", platforme);
		prekidaci.Add<HolderPrekidaciPlatforme>();
		for (int i = 0; i < 4; i++)
		{
			GameObject p = JumpPlatform(prekidaci, "PrekidacPlatforma", i < 2, i == 1 ? 3 : 0, i == 1 ? 20f : 17.5f);
			p.JumpSprite<ObicnaSprite>();
			PrekidacPlatforma s = p.Add<PrekidacPlatforma>();
			s.Pozicije = new[] { 0f, 0f, 3f };
			s.Kontra = i % 2 == 1;
		}

		// the HUD: texts, the revive dialog and the end screen
		GameObject h = Obj("HUD");
		GameObject revive = Obj("ReviveEkranJump", h, false);
		Button("YesDugme", revive).At(-2, -2);
		Button("NoDugme", revive).At(2, -2);
		ReviveEkranJump r = revive.Add<ReviveEkranJump>();
		r.HudCamera = hud;
		r.kontrola = pudla;
		GameObject kraj = Obj("KrajEkran", h, false);
		pudla.ReviveEkran = revive;
		pudla.KrajEkran = kraj;
		pudla.SkorTekst = Text("SkorTekst", kraj);
		pudla.HighscoreTekst = Text("HighscoreTekst", kraj);
		GameObject tekstovi = Obj("Tekstovi", h);
		XMLJump xml = tekstovi.Add<XMLJump>();
		xml.Tekstovi = new TextMesh[14];
		for (int i = 0; i < 14; i++) xml.Tekstovi[i] = Text("Tekst" + i, i < 5 ? revive : i < 10 ? kraj : tekstovi);
		SetLayer(h, HudLayer);
	}

	// A pooled platform: its landing box (a trigger), and its picture two levels down ("Grafika/Sprite"), where the
	// ObicnaSprite/NestajanjeSprite scripts look two parents up for the platform.
	static GameObject JumpPlatform(GameObject pool, string name, bool active, float x, float y, bool animator = false, bool sprite = true, bool landing = true)
	{
		GameObject p = Obj(name, pool, active).At(x, y);
		if (landing)
		{
			BoxCollider2D c = p.Add<BoxCollider2D>();
			c.size = new Vector2(2, 0.4f);
			c.isTrigger = true;
		}
		if (animator) p.Add<Animator>();
		if (sprite)
		{
			GameObject s = Obj("Sprite", Obj("Grafika", p));
			s.transform.localScale = new Vector3(2, 0.4f, 1);
			s.Add<SpriteRenderer>();
		}
		return p;
	}

	static T JumpSprite<T>(this GameObject platform) where T : Component { return platform.transform.Find("Grafika/Sprite").gameObject.Add<T>(); }

	// Platforms moved by their animation (left-right, up-down) and the false ones, which have no landing box.
	static GameObject JumpMoving(GameObject parent, string holder, string name, float x, float y, bool landing)
	{
		GameObject h = Obj(holder, parent);
		for (int i = 0; i < 4; i++)
		{
			JumpPlatform(h, name, i == 0 && y != 0, x, y, true, true, landing).JumpSprite<ObicnaSprite>();
		}
		return h;
	}

	static Transform JumpHelpers(string holder, string name, GameObject parent)
	{
		GameObject h = Obj(holder, parent);
		for (int i = 0; i < 4; i++)
		{
			GameObject g = Obj(name, h, false);
			g.Add<SpriteRenderer>();
			g.Add<Platt>();
		}
		return h.transform;
	}

	// ---------- 13: Red Hands ----------
	static void RedHands()
	{
		Camera cam = MiniCamera2();
		Camera hud = MiniHud2();
		GameObject zvuk = Obj("KontrolaZvukaRedHands");
		kontrolaZvukaRedHands z = zvuk.Add<kontrolaZvukaRedHands>();
		z.Zvuci = Sounds2(zvuk, 4);
		z.Zvuci[2].loop = true;

		GameObject h = Obj("HUD");
		GameObject meni = Obj("MeniEkran", h, false);
		GameObject tut = Obj("TutorijalEkranRedHands", h);
		GameObject igra = Obj("IgraEkran", h, false);
		GameObject normal = Obj("Normal", tut, false), arab = Obj("Arab", tut, false);
		Button("xDugmeTutEkran", tut).At(4, 3);
		kontrolerEkrana ekrani = Obj("KontrolerEkrana").Add<kontrolerEkrana>();
		ekrani.Ekrani = new[] { meni, tut, igra };
		TutorijalEkranRedHands t = tut.Add<TutorijalEkranRedHands>();
		t.HudCamera = hud;
		t.upaliEkran = ekrani;
		t.pustiZvuk = z;
		t.normal = normal;
		t.arab = arab;
		xmlParserRedHands xml = Obj("Tekstovi", h).Add<xmlParserRedHands>();
		xml.Tekstovi = new TextMesh[54];
		for (int i = 0; i < 54; i++)
		{
			xml.Tekstovi[i] = Text("Tekst" + i, i < 10 ? normal : i < 20 ? arab : i < 35 ? meni : igra);
			textLayers l = xml.Tekstovi[i].gameObject.Add<textLayers>();
			l.sortingID = "HUD";
			l.sortingLayer = 10;
		}
		SetLayer(h, HudLayer);

		// the game: two players' hands (top and bottom), win stars, minus marks, the shake and the edge anchors
		GameObject game = Obj("RedHands");
		foreach (string side in new[] { "Gore", "Dole" })
		{
			GameObject ruke = Obj("Ruke" + side, game).At(0, side == "Gore" ? 2.5f : -2.5f);
			for (int i = 0; i < 4; i++)
			{
				GameObject ruka = Obj("Ruka" + i, ruke, i == 0);
				ruka.Add<SpriteRenderer>();
				Obj("Crvenilo", ruka).Add<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			}
			ruke.Add<izborRuke>();
			GameObject pobede = Obj("Pobede" + side, game);
			for (int i = 1; i <= 10; i++) Obj("Pobeda" + i, pobede, false).Add<SpriteRenderer>();
			pobede.Add<BrojPobeda>();
			GameObject minus = Obj("Minus" + side, game);
			for (int i = 1; i <= 3; i++) Obj("X", Obj("Minus" + i, minus), false).Add<SpriteRenderer>();
			minus.Add<NegativniPoeni>();
		}
		GameObject levo = Obj("ZalepiLevo", game).At(0, 4);
		levo.Add<zalepiLevoRedHands>().GlavnaKamera = cam;
		GameObject desno = Obj("ZalepiDesno", game).At(0, 4);
		desno.Add<zalepiDesnoRedHands>().GlavnaKameran = cam;
		Obj("CameraShake", null, false).Add<CameraShake2>().camTransform = cam.transform;
	}

	// ---------- 40, 41: scripts that no game scene holds (outside the game's build list; only the host opens them) ----------
	// 40: the samples that came with iTween and ArabicSupport, and two leftovers of the makers' other projects: the
	// gallery picture of their camera project (MenjanjeSlika; nothing in src calls its moves) and the swipe list of
	// their maze project (SliderClickerNoSnap; its ButtonClicked receiver is not in src).
	static void SamplesScene()
	{
		Camera("Main Camera", true);
		Camera hud = MiniHud2();
		GameObject cube = Obj("Cube").At(-3, 2);
		cube.Add<MeshRenderer>();
		cube.Add<MoveSample>();
		const string arapski = "\u0645\u0631\u062D\u0628\u0627 \u0628\u0627\u0644\u0639\u0627\u0644\u0645 123";
		Text("Fix3dText", null).gameObject.Add<Fix3dTextCS>().text = arapski;
		GameObject gui = Obj("FixGUIText");
		gui.Add<GUIText>();
		gui.Add<FixGUITextCS>().text = arapski;
		GameObject primer = Obj("SetArabicTextExample");
		primer.Add<GUIText>();
		primer.Add<SetArabicTextExample>().text = arapski;
		GameObject slika = Obj("Slika").At(100, 0);
		slika.Add<SpriteRenderer>();
		slika.Add<MenjanjeSlika>();

		GameObject lista = Obj("Lista");
		GameObject pozadina = Button("PozadinaListe", lista).At(0, 0, 1);
		pozadina.GetComponent<BoxCollider>().size = new Vector3(6, 10, 1);
		GameObject sadrzaj = Obj("SadrzajListe", lista).At(0, 3);
		GameObject dugmici = Obj("Dugmici", sadrzaj);
		for (int i = 0; i < 13; i++)
		{
			GameObject d = Button("ListaDugme" + i, dugmici).At(0, -i);
			d.Add<Animation>();
		}
		SliderClickerNoSnap slider = lista.Add<SliderClickerNoSnap>();
		slider.HUDCamera = hud;
		slider.objekat_koji_se_pomera = sadrzaj.transform;
		slider.parent_od_dugmica = dugmici.transform;
		slider.pozadina_za_kliktanje = pozadina.transform;
		slider.transformSaSkriptom = lista.transform;
		SetLayer(lista, HudLayer);
	}

	// 41: the start of the makers' model-testing project: MedjuScenaLoader loads scene 1 (MedjuScena) with its bar.
	static void ModelTestLoader()
	{
		Camera("Main Camera", true);
		GameObject loader = Obj("MedjuScenaLoader");
		MedjuScenaLoader m = loader.Add<MedjuScenaLoader>();
		m.loader_bar = Obj("LoaderBar", loader).transform;
		m.Ugasi = Obj("Logo", loader);
	}
}
