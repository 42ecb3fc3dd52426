using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandIn;
using static Build;

// What the living room (2/24) and the bedroom (17/27) add to the rooms. In every room: KontrolaAnimacija's table and
// props, the talk-back listener, the energy potion's effect, and the screens of the house's music, piano and
// rock-paper-scissors (the mini-games list reaches the last two from any room). In the living room and the bedroom:
// the pet's touch points seen up close, the gift box and the video chest, the bedroom's lamp hints and Easter egg.
public static partial class Scenes
{
	// KontrolaAnimacija's inspector table: idles cycle without blocking taps; loops (tickling, sleeping, falling asleep)
	// wait to be ended by the script; the rest are reactions that block taps while they play, then go back to idle.
	static readonly int[] IdleAnimations = { 0, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 34, 48, 56, 57 };
	static readonly int[] LoopAnimations = { 16, 17, 45, 46, 47 };
	static readonly string[] Songs = { "Song 1", "Song 2", "Song 3", "Song 4", "Song 5" };

	static partial void LivingBedroomParts(Room r)
	{
		AnimationTable(r);
		TalkBack(r);
		SleepPotionEffect(r);
		PianoScreen(r);
		MusicScreen(r);
		RockPaperScissorsScreen(r);
		bool living = r.Index == 2 || r.Index == 24, bedroom = r.Index == 17 || r.Index == 27;
		if (living || bedroom) PetUpClose(r);
		if (living) GiftAndChest(r);
		if (bedroom) BedroomExtras(r);
	}

	static void AnimationTable(Room r)
	{
		foreach (KontrolaAnimacija.Animacija a in r.Animacija.niz_animacija)
		{
			int n = a.brojka_animacije;
			bool idle = IdleAnimations.Contains(n), loop = LoopAnimations.Contains(n);
			a.blokirajKlik = !idle && n != 16 && n != 45;
			a.vraca_se_u_idle = !loop;
			a.duzina_animacije = idle ? 4f : n == 76 ? 7f : n == 77 ? 6.7f : n == 46 ? 1.66f : n == 47 ? 2.22f : n == 17 ? 1.74f : 2f;
		}
		// The props the animations show: cutlery (hungry), thermometer (sick), teddy, toy gun, the gift in its paws,
		// the hypnosis nebula, the potion glass on its tray.
		GameObject model = r.Model;
		r.Animacija.viljuska = Obj("Viljuska", model, false);
		r.Animacija.noz = Obj("Noz", model, false);
		r.Animacija.toplomer = Obj("Toplomer", model, false);
		r.Animacija.meda = Obj("Meda", model, false);
		r.Animacija.pistolj = Obj("Pistolj", model, false);
		r.Animacija.poklonKutija = Obj("PoklonKutija", model, false);
		r.Animacija.nebulaEfekat = Obj("NebulaEfekat", r.Trid, false);
		r.Animacija.plato = Obj("Plato", model, false);
		GameObject kokteli = Obj("Kokteli", model, false);
		kokteli.Add<SkinnedMeshRenderer>();
		SetTypeOfGlass glass = kokteli.Add<SetTypeOfGlass>();
		glass.assetsForGlass = Enumerable.Range(0, 5).Select(i => Obj("Casa" + i, kokteli, false)).ToArray();
		glass.drinkMaterial = new Material((Shader)null) { name = "Pice" };
		glass.dringSkin = Obj("Pice", kokteli).Add<SkinnedMeshRenderer>();
		glass.colors = new[] { Color.red, Color.yellow, Color.blue, Color.green, Color.white };
		r.Animacija.kokteli = kokteli;
		r.Animacija.senkaNormalna = r.Trid.transform.Find("SenkaIspodModela").gameObject;
		r.Animacija.senkaPada = Obj("SenkaPada", r.Trid, false);
	}

	// The listener the idles turn on: PodesiAnimator gives it the pet's animator, MicControlC the microphone.
	static void TalkBack(Room r)
	{
		GameObject g = r.Animacija.objekatZaSlushanje;
		slusanjeIsmaranje s = g.Add<slusanjeIsmaranje>();
		PodesiAnimator p = g.Add<PodesiAnimator>();
		MicControlC mic = g.Add<MicControlC>();
		s.AvatarAnimator = r.PetAnim;
		s.pustiZvuk = r.Zvuk;
		s.animacije = r.Animacija;
		s.MikrofonSkripta = mic;
		p.animMali = r.PetAnim;
		p.animVeliki = r.PetAnim;
		mic.slusanje = s;
		mic.izvorZvuka = g.Add<AudioSource>();
	}

	// The sparkles an energy potion sends to the level button, then to the bedroom button.
	static void SleepPotionEffect(Room r)
	{
		GameObject e = Obj("EfekatPotionSpavanje", r.Hud, false).At(0, 0, -1f);
		e.Add<SpavanjeEfekat>();
		SetLayer(e, HudLayer);
		r.Energija.efekatPotionSpavanje = e;
	}

	static GameObject CoinEffect(GameObject parent)
	{
		GameObject c = Obj("Novcic", parent, false);
		Obj("NovcicSlika", c);
		return c;
	}

	static GameObject CoinStars()
	{
		string path = "Efekti/ZvezdiceNovcic";
		Engine.RegisterPrefab(path, () => { GameObject g = Obj("ZvezdiceNovcic"); g.Add<ParticleSystem>(); return g; });
		return Resources.Load<GameObject>(path);
	}

	static TextMesh ScreenCoinsHolder(Room r, GameObject parent, float x, float y)
	{
		TextMesh t = Text("CoinsText", Button("CoinsHolderDugme", parent).At(x, y));
		r.Coins.brojCoinaTextovi = r.Coins.brojCoinaTextovi.Concat(new[] { t }).ToArray();
		return t;
	}

	// Screen 15, the piano (the mini-games list's "Piano"): SviranjeKlaviraSoba pays on its timer; the keyboard under it
	// is SviranjeSoba's (free play), whose close button goes back to the living room.
	static void PianoScreen(Room r)
	{
		GameObject screen = r.Screen(15);
		SviranjeKlaviraSoba k = screen.Add<SviranjeKlaviraSoba>();
		k.kojiZvuk = r.Zvuk;
		k.Panda3DModel = r.Pet.transform;
		k.Velicina3DModela = r.Velicina.transform;
		k.novcic = CoinEffect(screen);
		k.zvezdiceEfekat = CoinStars();
		GameObject klavir = Obj("SviranjeKlavira", screen);
		SviranjeSoba s = klavir.Add<SviranjeSoba>();
		s.tipSviranja = TipSviranja.Freeform;
		s.HudCamera = r.HudCamera;
		s.kojiZvuk = r.Zvuk;
		s.kontrolaProtokaKrozEkrane = r.Protok;
		s.slikaj = r.Slikaj;
		s.mixer = new AudioMixer();
		s.gradientPar = new Gradient();
		s.ziceAnimatori = Enumerable.Range(0, 4).Select(i => Obj("Oktava" + i, klavir).Add<Animator>()).ToArray();
		s.parLevo = Obj("ParLevo", klavir).Add<ParticleSystem>();
		s.parDesno = Obj("ParDesno", klavir).Add<ParticleSystem>();
		s.HolderPiano = Obj("HolderPiano", klavir).transform;
		s.AvatarAnimMali = Obj("PandaMalaKlavir", klavir, false).Add<Animator>();
		s.AvatarAnimVeliki = Obj("PandaVelikaKlavir", klavir, false).Add<Animator>();
		GameObject zvuci = Obj("NoteZvuci", klavir);
		s.Note = Enumerable.Range(0, 16).Select(i => zvuci.Add<AudioSource>()).ToArray();
		s.greskaGame = Obj("GreskaGame", klavir, false);
		s.pogodakGame = Obj("PogodakGame", klavir, false);
		GameObject dirke = Obj("Dirke", s.HolderPiano.gameObject);
		s.efektiNote = new GameObject[16];
		for (int i = 0; i < 16; i++)
			s.efektiNote[i] = Obj("EfekatNota" + (i + 1), Button("Nota" + (i + 1), dirke).At(-7.5f + i, -2.5f), false);
		s.UgasiObjekat = Obj("KlavirHUD", klavir);
		Button("CloseSviranjeDuggme", s.UgasiObjekat).At(-7.5f, 4.3f);
		Button("ScreenshotDugme", s.UgasiObjekat).At(-6.5f, 4.3f);
		ScreenCoinsHolder(r, s.UgasiObjekat, 6.5f, 4.3f);
		// Its screenshot hides the piano screen and shows its own share screen, which closes back to it.
		s.shareSlikeEkran = Obj("ShareKlavirEkran", null, false);
		s.slika = Obj("SlikaKlavir", s.shareSlikeEkran);
		s.SlikanaSlika1 = new Material((Shader)null) { name = "SlikanaSlika1" };
		s.slika.Add<MeshRenderer>().material = s.SlikanaSlika1;
		ShareButtons(s.shareSlikeEkran, r.HudCamera, screen);
		SetLayer(screen, HudLayer);
		SetLayer(s.shareSlikeEkran, HudLayer);
	}

	// Screen 18, the music room (the living room's piano button): five songs, the playlist, mute, the pet dancing.
	static void MusicScreen(Room r)
	{
		GameObject screen = Obj("18SlusanjeMuzikeEkran", r.Ekrani.gameObject, false);
		SlushanjeMuzikeSoba m = screen.Add<SlushanjeMuzikeSoba>();
		m.PandaModel = r.Pet.transform;
		m.Velicina3DModela = r.Velicina.transform;
		GameObject tekstovi = Obj("TekstoviMuzika", screen);
		m.xml = tekstovi.Add<xmlParser>();
		m.xml.enabled = false;
		m.energija = r.Energija;
		m.kojiZvuk = r.Zvuk;
		m.slikaj = r.Slikaj;
		m.HudCamera = r.HudCamera;
		m.avatarAnim = r.PetAnim;
		m.animacije = r.Animacija;
		m.kontrolaProtokaKrozEkrane = r.Protok;
		m.crnaBoja = Color.black;
		m.zlatnaBoja = new Color(1f, 0.84f, 0f);
		Button("BackDugme", screen).At(-7.5f, 4.3f);
		Button("ScreenshotDugme", screen).At(-6.5f, 4.3f);
		ScreenCoinsHolder(r, screen, 6.5f, 4.3f);
		GameObject mute = Button("MuteDugme", screen).At(7.5f, 4.3f);
		m.soundOfIco = Obj("SoundOffIco", mute, false);
		Button("PreviousDugme", screen).At(-2f, -4f);
		m.stopDugme = Button("StopDugme", screen).At(0f, -4f);
		m.playDugme = Button("PlayDugme", screen, false).At(0f, -4f);
		Button("NextDugme", screen).At(2f, -4f);
		Button("PlaylistDugme", screen).At(5f, -4f);
		m.trenutnaPesmaText = Text("TrenutnaPesma", screen);
		m.trenutnaPesmaText.gameObject.At(0f, -3f);
		GameObject playlist = Obj("Playlist", screen).At(5f, 0f);
		m.playlistAnim = playlist.Add<Animator>();
		m.imenaPesama = new GameObject[5];
		m.ikonicePlay = new GameObject[5];
		m.ikoniceStop = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject p = Button("PesmaDugme" + i, playlist).At(0f, 2f - i);
			p.Add<MeshRenderer>();
			p.Add<TextMesh>().text = Songs[i];
			m.imenaPesama[i] = p;
			m.ikonicePlay[i] = Obj("IkonicaPlay", p, false);
			m.ikoniceStop[i] = Obj("IkonicaStop", p, false);
		}
		GameObject pesme = Obj("Pesme", screen);
		m.pesmeAudio = Enumerable.Range(0, 5).Select(i => { AudioSource a = pesme.Add<AudioSource>(); a.playOnAwake = false; a.clip = new AudioClip { name = Songs[i], length = 120f + 10f * i }; return a; }).ToArray();
		m.novcic = CoinEffect(screen);
		m.zvezdiceEfekat = CoinStars();
		SetLayer(screen, HudLayer);
	}

	// Screen 19, rock-paper-scissors with the pet (the mini-games list's "Igra12"): the three choices, the pet's pick,
	// the coin of a win, a tutorial shown until dismissed; closing goes back to the mini-games screen.
	static void RockPaperScissorsScreen(Room r)
	{
		GameObject screen = Obj("19PapirKamenMakazeEkran", r.Ekrani.gameObject, false);
		PapirKamenMakazeSoba p = screen.Add<PapirKamenMakazeSoba>();
		p.Panda3DModel = r.Pet.transform;
		p.Velicina3DModela = r.Velicina.transform;
		p.animacije = r.Animacija;
		p.kojiZvuk = r.Zvuk;
		p.kontrolaProtoka = r.Protok;
		p.HudCamera = r.HudCamera;
		p.PKMDugmici = Obj("PKMDugmici", screen);
		string[] izbori = { "Papir", "Kamen", "Makaze" };
		for (int i = 0; i < 3; i++) Button(izbori[i] + "Dugme", p.PKMDugmici).At(-2f + 2f * i, -3.5f);
		p.IgracIkonice = izbori.Select((z, i) => Obj("Igrac" + z, screen, false).At(-3f, 0f)).ToArray();
		p.KucheIkonice = izbori.Select((z, i) => Obj("Kuca" + z, screen, false).At(3f, 0f)).ToArray();
		Button("ClosePKMDugme", screen).At(-7.5f, 4.3f);
		ScreenCoinsHolder(r, screen, 6.5f, 4.3f);
		p.pkmTutorijal = Obj("PKMTutorijal", screen);
		Button("TutorialPKMDugme", p.pkmTutorijal).At(0f, 0f, -1f);
		p.novcic = CoinEffect(screen);
		p.ZvezdiceNovcic = CoinStars();
		SetLayer(screen, HudLayer);
		// Its entry on the mini-games screen.
		GameObject igra = Button("Igra12", r.Screen(4)).At(4f, -3.5f);
		Text("ImeIgre", igra, "Rock Paper Scissors");
		SetLayer(igra, HudLayer);
	}

	// The camera close to the pet (the hypnosis flies it into the pet's eyes) and the pet's touch points on the model.
	static void PetUpClose(Room r)
	{
		r.MainCamera.transform.localPosition = new Vector3(0f, 0.6f, 2f);
		Transform m = r.Model.transform;
		// The living room's console and easel on either side of the pet.
		foreach (Transform t in r.Trid.transform)
			if (t.name == "GameKonzola" || t.name == "Platno") t.localPosition = new Vector3(t.name == "GameKonzola" ? -1.7f : 1.7f, 0.2f, 5f);
		m.Find("GlavaKol").localPosition = new Vector3(0f, 1.3f, 0f);
		m.Find("StomakKol").localPosition = new Vector3(0f, 0.2f, 0f);
		m.Find("UvoLevoKol").localPosition = new Vector3(-0.6f, 2f, 0f);
		m.Find("UvoDesnoKol").localPosition = new Vector3(0.6f, 2f, 0f);
		m.Find("RepKol").localPosition = new Vector3(0.9f, -0.5f, 0.3f);
		m.Find("NogaDesnaKol").localPosition = new Vector3(0.35f, -0.9f, 0f);
		m.Find("NogaLevaKol").localPosition = new Vector3(-0.35f, -0.9f, 0f);
		foreach (string k in new[] { "GlavaKol", "StomakKol" }) m.Find(k).GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		foreach (string k in new[] { "UvoLevoKol", "UvoDesnoKol", "RepKol", "NogaDesnaKol", "NogaLevaKol" }) m.Find(k).GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
		Transform oko = m.Find("EyeLocator"), okoLevo = m.Find("EyeLocatorLeft");
		if (oko != null) { oko.localPosition = new Vector3(0.22f, 1.45f, -0.45f); oko.GetComponent<BoxCollider>().size = Vector3.one * 0.15f; }
		if (okoLevo != null) { okoLevo.localPosition = new Vector3(-0.22f, 1.45f, -0.45f); okoLevo.GetComponent<BoxCollider>().size = Vector3.one * 0.15f; }
	}

	// The video-gift button shows the chest or the gift box (VideoPoklonIliKovceg); Santa drops the box, which lands,
	// shakes and answers a tap (KutijaKontrola).
	static void GiftAndChest(Room r)
	{
		GameObject dugme = r.Buttons["KovcegCeoDugme"].At(6f, -1f);
		Obj("Kovceg", dugme);
		GameObject kutija = Obj("PoklonKutijaVideo", dugme);
		kutija.Add<Animator>();
		KutijaKontrola k = kutija.Add<KutijaKontrola>();
		dugme.Add<VideoPoklonIliKovceg>();
		GameObject santa = Obj("Santa", r.Hud).At(6f, 3f);
		santa.Add<AnimacijaSanta>().kutija = k;
		((DnevnaSoba)r.Script).kutija = k;
		r.Buttons["Animacija2Dugme"].At(6f, 1f);
		SetLayer(dugme, HudLayer);
		SetLayer(santa, HudLayer);
	}

	// The lamp's first-time hint, and the Easter egg behind the wardrobe.
	static void BedroomExtras(Room r)
	{
		SpavacaSoba s = (SpavacaSoba)r.Script;
		s.lampeAnim = new[] { Obj("LampaAnim", r.Trid, false) };
		GameObject jaje = Button("EasterEggDugme7", r.Trid);
		jaje.Add<EasterEggSpavaca>().manjiOrman = Obj("ManjiOrman", r.Trid, false);
	}
}
