/*
 * Builds the whole tutorial scene in one method: it creates every object first (sounds, 3D pet and
 * rooms, room HUDs, teeth screen, name and reward screens, texts), then adds the controller and
 * room scripts, whose fields point at those objects. TutRoomButton and TutHand are the two
 * helpers; each room script later finds its button's "Aktivno" child by name. The last step moves
 * the HUD, name and reward roots to HudLayer.
 */
using UnityEngine;
using static Build;

// The tutorial (22): the four rooms and the teeth screen in one scene. KontrolaProtokaKrozEkraneTut switches them
// with PromeniSobu through KontrolaEkrana3DTut (the 3D rooms under "Sve3D") and KontrolaEkranaHUDTut (the room HUDs
// under "HUD", each carrying its room script); then the name screen (NameYourPat) and the reward (LevelUpEkranTut).
// The HUD sits around x = 100 (KontrolaPranjaZubaTut compares the brush with x 101), out of the 3D camera's 30-unit rays.
public static partial class Scenes
{
	/// <summary>
	/// The HUD root, the name screen, the reward screen and the HUD camera are all placed from this
	/// point, so changing it moves the whole HUD together.
	/// </summary>
	static readonly Vector3 TutHud = new Vector3(100f, 0f, 0f);

	// A room button with its energy meter (DugmeSoba) and the mark shown while its room is on (AktivnoDugmeZaSobu).
	static DugmeSoba TutRoomButton(string name, GameObject parent, float x)
	{
		// Buttons sit at y = -4; with x = -3 + 2i from Tutorial the four room buttons land at x
		// -3, -1, 1 and 3.
		GameObject b = Button(name, parent).At(x, -4f);
		DugmeSoba d = b.Add<DugmeSoba>();
		d.energijaText = Text("EnergijaText", b);
		d.particle = Obj("Particle", b);
		GameObject red = Obj("CrvenoSve", b, false);
		red.Add<Animator>();
		red.Add<CrvenoZaDugme>();
		d.crvenoSve = red;
		d.progressGame = Obj("ProgressGame", b).transform;
		d.bojaProgress1 = Obj("BojaProgress1", d.progressGame.gameObject).Add<SpriteRenderer>();
		d.bojaProgress2 = Obj("BojaProgress2", d.progressGame.gameObject).Add<SpriteRenderer>();
		// Red at 0, yellow at 0.5, green at 1; with Unity's blending, evaluating at 0.25 gives
		// orange (1, 0.5, 0).
		d.gradColor = new Gradient { colorKeys = new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.yellow, 0.5f), new GradientColorKey(Color.green, 1f) } };
		// The child is named "Aktivno" plus the button name; Tutorial finds it again with
		// transform.Find, so renaming either side makes Find return null and the .gameObject
		// access throw.
		Obj("Aktivno" + name, b, false);
		return d;
	}

	// A pointing hand (RukaTutorijal, a click hand).
	static GameObject TutHand(string name, GameObject parent, float x, float y, bool active = false)
	{
		// Hands start hidden unless active is true; only RukaCetkica is built active.
		GameObject g = Obj(name, parent, active).At(x, y);
		g.Add<Animator>();
		g.Add<RukaTutorijal>();
		return g;
	}

	static void Tutorial()
	{
		Camera main = Camera("Main Camera", true);
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		// The HUD camera stands at TutHud plus (0, 0, -10), that is (100, 0, -10), in front of the
		// HUD roots placed at TutHud.
		hud.transform.localPosition = TutHud + new Vector3(0f, 0f, -10f);

		// Sounds (with the hungry sound's clip switch), then the flow and the pet's needs and animations.
		GameObject kontrole = Obj("Kontrole");
		KontrolaZvuka zvuk = Obj("SoundController", kontrole).Add<KontrolaZvuka>();
		zvuk.zvuciImplementirani = true;
		zvuk.Zvuci = new AudioSource[90];
		// All 90 AudioSources go on the one SoundController object and fill Zvuci by index.
		for (int i = 0; i < zvuk.Zvuci.Length; i++) zvuk.Zvuci[i] = zvuk.gameObject.Add<AudioSource>();
		GameObject gladna = Obj("13.GladnaExt(24 i 25)", zvuk.gameObject);
		gladna.Add<AudioSource>();
		gladna.Add<PodesiZvukGladna>();

		// 3D: the pet (positioned holder, scaled model, touch colliders), its shadow, and the four rooms.
		GameObject sve3D = Obj("Sve3D");
		KontrolaEkrana3DTut ekrani3d = sve3D.Add<KontrolaEkrana3DTut>();
		ekrani3d.sve3D = sve3D;
		// The pet holder stands at z = 5; the model sits two levels down, under Velicina3DModela,
		// and the room scripts get the model and that holder as separate fields.
		GameObject panda = Obj("Panda", sve3D).At(0f, 0f, 5f);
		GameObject velicina = Obj("Velicina3DModela", panda);
		GameObject model = Obj("Panda3DModel", velicina);
		Animator petAnim = model.Add<Animator>();
		// Head and belly colliders are children of the model, at y 1 and -0.5, so they move with
		// it.
		Button("GlavaKol", model).At(0f, 1f, 0f);
		Button("StomakKol", model).At(0f, -0.5f, 0f);
		GameObject senka = Obj("SenkaIspodModela", sve3D);
		string[] sobe3 = { "0SobaDnevna3d", "1SobaKuhinja3d", "2SobaKupatilo3d", "3SobaSpavaca3d" };
		ekrani3d.sobe3D = new GameObject[5];
		// The four 3D rooms fill indices 0 to 3 in sobe3 order and all start inactive.
		for (int i = 0; i < sobe3.Length; i++) ekrani3d.sobe3D[i] = Obj(sobe3[i], sve3D, false);
		// Furniture is parented to its room, so it shows only while that room is active; these
		// same objects are handed to PozicijePandePoSobamaTut at the end.
		GameObject zid = Obj("DodatakZaZid0", ekrani3d.sobe3D[0]);
		GameObject konzola = Obj("KonzolaGames0", ekrani3d.sobe3D[0]);
		GameObject vezbanje = Obj("KonzolaVezbanje0", ekrani3d.sobe3D[0]);
		GameObject frizider = Obj("Frizider0", ekrani3d.sobe3D[1]);
		GameObject prozor = Obj("Prozor0", ekrani3d.sobe3D[1]);
		Transform zavesa = Obj("Zavesa", ekrani3d.sobe3D[2]).At(0f, 0f, 3f).transform;
		GameObject lampa = Obj("Lampa0", ekrani3d.sobe3D[3]).At(2f, 1f, 5f);
		Button("LampaCol", lampa);
		GameObject krevet = Obj("Krevet0", ekrani3d.sobe3D[3]);
		GameObject zvezdice = Obj("ZvezdiceSpavanje", ekrani3d.sobe3D[3], false);

		// HUD: the room HUDs (living room, kitchen, bathroom, bedroom, teeth), the room buttons, bubbles and hands.
		GameObject hudRoot = Obj("HUD").At(TutHud.x, TutHud.y, TutHud.z);
		KontrolaEkranaHUDTut hudEkrani = hudRoot.Add<KontrolaEkranaHUDTut>();
		string[] sobe2 = { "0SobaDnevna2d", "1SobaKuhinja2d", "2SobaKupatilo2d", "3SobaSpavaca2d", "4PranjeZuba2d" };
		GameObject[] s2 = new GameObject[sobe2.Length];
		// The five room HUDs start inactive, and their order in sobe2 is the s2 index the room
		// scripts below are added by.
		for (int i = 0; i < s2.Length; i++) s2[i] = Obj(sobe2[i], hudRoot, false);
		hudEkrani.sobe2D = s2;
		GameObject dugmici = Obj("ZajednickoZaSobe", hudRoot);
		string[] rooms = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
		DugmeSoba[] rb = new DugmeSoba[4];
		for (int i = 0; i < 4; i++) rb[i] = TutRoomButton(rooms[i], dugmici, -3f + 2f * i);
		DugmiciSredinaTut sredina = dugmici.Add<DugmiciSredinaTut>();
		sredina.HUDCamera = hud;
		// The energy buttons are passed as transforms, in the same room order as rooms.
		sredina.dugmiciEnergija = new[] { rb[0].transform, rb[1].transform, rb[2].transform, rb[3].transform };
		GameObject bubbles = Obj("SpeechBubbles", hudRoot);
		GameObject[] speech = new GameObject[5];
		// Bubbles 0 to 4 share the spot (1.5, 2) and start hidden; SpeechBubbleProbudi uses the
		// same spot but stays out of the speech array.
		for (int i = 0; i < speech.Length; i++) speech[i] = Obj("SpeechBubble" + i, bubbles, false).At(1.5f, 2f);
		GameObject probudi = Obj("SpeechBubbleProbudi", bubbles, false).At(1.5f, 2f);
		// The hands at x -1, 1 and 3, y -3 stand one unit above the kitchen, bathroom and bedroom
		// buttons at x -1, 1, 3, y -4.
		GameObject rukaKuhinja = TutHand("RukaKuhinja", hudRoot, -1f, -3f);
		GameObject rukaKupatilo = TutHand("RukaKupatilo", hudRoot, 1f, -3f);
		GameObject rukaSpavaca = TutHand("RukaSpavaca", hudRoot, 3f, -3f);
		// Only the four rooms get a SkipDugme; the teeth screen s2[4] gets a CloseDugme instead.
		foreach (GameObject s in new[] { s2[0], s2[1], s2[2], s2[3] }) Button("SkipDugme", s).At(4f, 4f);
		// Three food buttons in the kitchen HUD at x -3, -2, -1, y -2.
		for (int i = 0; i < 3; i++) Button("Hrana" + i, s2[1]).At(-3f + i, -2f);
		Transform usta = Obj("PozicijaUsta", s2[1]).At(0f, 1f).transform;
		GameObject efekatHrana = Obj("EfekatHrana", s2[1], false);
		Button("ZubiCol", s2[2]).At(2f, 2f);

		// The teeth screen: the pet's mouth with six brushing colliders, food bits ("Zubi") on the upper and lower
		// teeth, the brush whose tip hides the bits it touches (KolizijaSaStrokomNaZubima), foam, the close button.
		GameObject zubi = s2[4];
		Button("CloseDugme", zubi).At(4f, 4f);
		GameObject pandaZubi = Obj("PandaZubi", zubi);
		Animator zubiAnim = pandaZubi.Add<Animator>();
		Transform ustaZubi = Obj("PozicijaUstaZubi", zubi).transform;
		string[] ustaKol = { "UstaKolGoreLevo", "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolDoleDesno" };
		// i % 3 gives x -1, 0, 1 and i < 3 picks the upper row, so UstaKolDoleSredina (i = 4)
		// lands at (0, -1).
		for (int i = 0; i < ustaKol.Length; i++) Button(ustaKol[i], zubi).At(-1f + i % 3, i < 3 ? 1f : -1f);
		GameObject gore = Obj("KomadiciHraneGore", zubi);
		GameObject dole = Obj("KomadiciHraneDole", zubi);
		Animator doleAnim = dole.Add<Animator>();
		GameObject[] komadici = { Obj("KomadicHraneZubi1", gore).At(0f, 1f), Obj("KomadicHraneZubi2", dole).At(0f, -1f) };
		// The bits' colliders, like the brush tip's, are 40 units deep in z, so tip and bits
		// overlap whatever their z positions inside that depth.
		foreach (GameObject k in komadici) k.Add<BoxCollider>().size = new Vector3(2.6f, 0.6f, 40f);
		GameObject cetkica = Button("Cetkica", zubi).At(4f, 0f);
		// Unity reports trigger contacts only if one of the two colliders has a Rigidbody; a
		// kinematic one gives the brush that without gravity or forces moving it.
		cetkica.Add<Rigidbody>().isKinematic = true;
		GameObject vrh = Obj("VrhCetkice", cetkica);
		BoxCollider vrhKol = vrh.Add<BoxCollider>();
		vrhKol.isTrigger = true;
		vrhKol.size = new Vector3(0.5f, 0.5f, 40f);
		vrh.Add<KolizijaSaStrokomNaZubima>();
		GameObject drzacPene = Obj("DrzacPene", zubi);
		// Sabloni is a separate inactive root holding the foam template, with its collider
		// disabled; it is not among the roots moved to HudLayer at the end.
		GameObject sabloni = Obj("Sabloni", null, false);
		GameObject pena = Obj("PenaPasta", sabloni);
		CapsuleCollider penaKol = pena.Add<CapsuleCollider>();
		penaKol.enabled = false;
		penaKol.isTrigger = true;
		pena.Add<Rigidbody>().isKinematic = true;
		pena.Add<KolizijaSaStrokomNaZubima>();
		GameObject efekatZubi = Obj("EfekatZubi", zubi, false);
		GameObject rukaCetkica = TutHand("RukaCetkica", zubi, 4f, 1f, true);
		GameObject rukaZatvori = TutHand("RukaZatvori", zubi, 4f, 3f);

		// The name screen, the reward, the loader to the house.
		GameObject ime = Obj("NameYourPet", null, false).At(TutHud.x, TutHud.y, TutHud.z);
		string[] imeDugmad = { "xDugme", "OkDugme", "EditDugme" };
		for (int i = 0; i < imeDugmad.Length; i++) Button(imeDugmad[i], ime).At(-2f + 2f * i, -2f);
		TextMesh imeText = Text("ImeLjubimca", ime);
		GameObject reward = Obj("LevelUpEkranTut", null, false).At(TutHud.x, TutHud.y, TutHud.z);
		Button("LevelUpPozadina", reward).transform.localScale = new Vector3(18f, 10f, 1f);
		// This one inactive loader is shared by the flow, bedroom, name and reward scripts.
		GameObject loader = Loader(null, false).gameObject;

		// The texts (xmlParserTut's 16, Interfejs 128-143, 66): bubbles, name screen, teeth screen, reward.
		GameObject[] textParents = { speech[0], speech[1], speech[2], speech[3], speech[4], probudi, zubi, ime, ime, reward, reward, s2[0], s2[3], ime, reward, reward };
		TextMesh[] tekstovi = new TextMesh[16];
		for (int i = 0; i < tekstovi.Length; i++) tekstovi[i] = Text("TutTekst" + i, textParents[i]);

		KontrolaAnimacijaTut anim = Obj("KontrolaAnimacijaTut", kontrole).Add<KontrolaAnimacijaTut>();
		anim.niz_animacija = new KontrolaAnimacijaTut.Animacija[60];
		// Entry i is named Animacija i, carries number i and lasts 2 seconds, so index and number
		// match across all 60.
		for (int i = 0; i < anim.niz_animacija.Length; i++)
			anim.niz_animacija[i] = new KontrolaAnimacijaTut.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = 2f };
		anim.avatarAnimator = petAnim;
		anim.pustiZvuk = zvuk;
		anim.trideSve = sve3D;

		KontrolaProtokaKrozEkraneTut protok = Obj("KontrolaProtokaKrozEkraneTut", kontrole).Add<KontrolaProtokaKrozEkraneTut>();
		protok.ekrani3d = ekrani3d;
		protok.hudEkrani = hudEkrani;
		protok.animacije = anim;
		protok.kojiZvuk = zvuk;
		// The flow gets the four button objects, while LevelUpEkranTut below gets their parent
		// dugmici.
		protok.ZajednickoZaSobe = new[] { rb[0].gameObject, rb[1].gameObject, rb[2].gameObject, rb[3].gameObject };
		protok.SpeechBubbles = speech;
		protok.lodaer = loader;
		protok.upaliNameYourPat = ime;
		protok.rukaKuhinja = rukaKuhinja;
		protok.rukaKupatilo = rukaKupatilo;
		protok.rukaSpavaca = rukaSpavaca;

		KontrolaEnergijaTut energije = Obj("KontrolaEnergijaTut", kontrole).Add<KontrolaEnergijaTut>();
		energije.otvoriSobu = protok;
		energije.dnevnaDugme = rb[0];
		energije.kuhinjaDugme = rb[1];
		energije.kupatiloDugme = rb[2];
		energije.spavacaDugme = rb[3];

		DnevnaSobaTut dnevna = s2[0].Add<DnevnaSobaTut>();
		dnevna.Panda3DModel = model.transform;
		dnevna.pozicijaUsta = usta;
		dnevna.HudCamera = hud;
		dnevna.MainCamera = main;
		dnevna.kontrolaProtokaKrozEkrane = protok;
		dnevna.energije = energije;
		dnevna.animacije = anim;
		dnevna.zvuci = zvuk;
		// Each room script finds its mark by the "Aktivno" plus button name set in TutRoomButton.
		dnevna.AktivnoDugmeZaSobu = rb[0].transform.Find("AktivnoDnevnaSobaDugme").gameObject;
		dnevna.BubbleMazenja = speech[0];

		KuhinjaSobaTut kuhinja = s2[1].Add<KuhinjaSobaTut>();
		kuhinja.animacije = anim;
		kuhinja.Velicina3DModela = velicina.transform;
		kuhinja.HudCamera = hud;
		kuhinja.MainCamera = main;
		kuhinja.efekatHrana = efekatHrana;
		kuhinja.energije = energije;
		kuhinja.zvuci = zvuk;
		kuhinja.kontrolaProtokaKrozEkrane = protok;
		kuhinja.AktivnoDugmeZaSobu = rb[1].transform.Find("AktivnoKuhinjaSobaDugme").gameObject;
		kuhinja.buubleKuhinja = speech[2];
		kuhinja.pozicijaUsta = usta;
		kuhinja.avatarAnim = petAnim;

		KupatiloSobaTut kupatilo = s2[2].Add<KupatiloSobaTut>();
		kupatilo.animacije = anim;
		kupatilo.Panda3DModel = model.transform;
		kupatilo.Velicina3DModela = velicina.transform;
		kupatilo.HudCamera = hud;
		kupatilo.MainCamera = main;
		kupatilo.energije = energije;
		kupatilo.zvuci = zvuk;
		kupatilo.kontrolaProtokaKrozEkrane = protok;
		kupatilo.AktivnoDugmeZaSobu = rb[2].transform.Find("AktivnoKupatiloSobaDugme").gameObject;
		kupatilo.senka = senka;
		kupatilo.zavesa = zavesa;

		SpavacaSobaTut spavaca = s2[3].Add<SpavacaSobaTut>();
		spavaca.animacije = anim;
		spavaca.Panda3DModel = model.transform;
		spavaca.Velicina3DModela = velicina.transform;
		spavaca.HudCamera = hud;
		spavaca.MainCamera = main;
		spavaca.energije = energije;
		spavaca.zvuci = zvuk;
		spavaca.kontrolaProtokaKrozEkrane = protok;
		spavaca.AktivnoDugmeZaSobu = rb[3].transform.Find("AktivnoSpavacaSobaDugme").gameObject;
		spavaca.zvezdiceSpavanje = zvezdice;
		spavaca.UgasitiSenkeKadaSpava = new[] { senka };
		// The bedroom gets speech[4] and SpeechBubbleProbudi, the one bubble kept out of the
		// speech array.
		spavaca.bubbles = new[] { speech[4], probudi };
		spavaca.upaliNameYourPat = ime;
		spavaca.loader = loader;

		PranjeZubaSobaTut pranje = zubi.Add<PranjeZubaSobaTut>();
		pranje.kontrolaProtokaKrozEkrane = protok;
		pranje.kojiZvuk = zvuk;
		pranje.HudCamera = hud;
		pranje.DugmiciUgasiti = new[] { dugmici };
		// Both teeth scripts sit on s2[4]; this one gets the brush parts, food bits, foam template
		// and both hands.
		KontrolaPranjaZubaTut cetka = zubi.Add<KontrolaPranjaZubaTut>();
		cetka.energije = energije;
		cetka.kojiZvuk = zvuk;
		cetka.HudCamera = hud;
		cetka.avatarPanda = zubiAnim;
		cetka.penaPasta = pena;
		cetka.avatarKomadiciDole = doleAnim;
		cetka.komadiciHrane = komadici;
		cetka.efekatZubi = efekatZubi;
		cetka.CetkicaCelaTransform = cetkica.transform;
		cetka.drzacPene = drzacPene.transform;
		cetka.pozicijaUsta = ustaZubi;
		cetka.vrhCetkice = vrh.transform;
		cetka.komadiciHraneDole = dole.transform;
		cetka.komadiciHraneGore = gore.transform;
		// This Find relies on the CloseDugme added to the teeth screen earlier.
		cetka.closeDugme = zubi.transform.Find("CloseDugme").gameObject;
		cetka.RukaTut = rukaCetkica;
		cetka.RukaTut2 = rukaZatvori;

		NameYourPat n = ime.Add<NameYourPat>();
		n.HudCamera = hud;
		n.kontrolaAnimacije = anim.gameObject;
		n.imeSlonaTXT = imeText;
		n.zvuk = zvuk;
		n.loader = loader;
		n.RewardDijalog = reward;

		LevelUpEkranTut levelUp = reward.Add<LevelUpEkranTut>();
		levelUp.spavacaSoba = s2[3];
		levelUp.zajednickoZaSobe = dugmici;
		levelUp.lodaer = loader;
		levelUp.kojiZvuk = zvuk;

		xmlParserTut xml = Obj("xmlParserTut", kontrole).Add<xmlParserTut>();
		xml.Tekstovi = tekstovi;

		PozicijePandePoSobamaTut pozicije = Obj("PozicijePandePoSobamaTut", kontrole).Add<PozicijePandePoSobamaTut>();
		// Each array holds the single object built for its room, with one mirror colour.
		pozicije.dodaciZaZidove = new[] { zid };
		pozicije.konzoleGamesDnevna = new[] { konzola };
		pozicije.konzoleVezbanjeDnevna = new[] { vezbanje };
		pozicije.frizideri = new[] { frizider };
		pozicije.prozori = new[] { prozor };
		pozicije.Lampe = new[] { lampa };
		pozicije.Kreveti = new[] { krevet };
		pozicije.bojeOgledala = new[] { Color.white };

		// The name screen and the reward are not under hudRoot, so all three roots are passed;
		// Sabloni and the 3D objects are not.
		foreach (GameObject g in new[] { hudRoot, ime, reward }) SetLayer(g, HudLayer);
	}
}
