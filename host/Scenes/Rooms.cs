using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static Build;

// The four rooms of the house: living room 2/24, kitchen 15/25, bathroom 16/26, bedroom 17/27 (big pet / small pet).
// RoomShared builds what every room holds (pet, needs, HUD, bubbles, screens, dialogs); each room adds its own objects.
// The screens and dialogs are there, named and in order, without their scripts: their builders add them from RoomShared
// (or from a room's builder) through the Room it returns (Screen(n), Dialog(name), Buttons...).
public static partial class Scenes
{
	// The full screens, children of "KontrolaFullScreenEkrana" in the order KontrolaProtokaKrozEkrane numbers them.
	public static readonly string[] RoomScreens = {
		"0LevelInfoEkran", "1SettingsEkran", "2LevelUpEkran", "3FriziderEkran", "4MiniGamesEkran", "5BuyFullGameEkran",
		"6ShopZaCoinsEkran", "7SpecialOfferEkran", "8SlikanjeKameromEkran", "9ShareEkran", "10EggsCollectedEkran",
		"11DecorEkran", "12LegalAndSupportEkran", "13CreditsEkran", "14SaveGameEkran", "15KlavirSobaEkran",
		"16LevelUpNoviEkran", "17LevelUpEkranRaste" };

	// The dialogs, children of "KontrolaDijaloga" (KontrolaProtokaKrozEkrane's dialog fields).
	public static readonly string[] RoomDialogs = {
		"DailyRewardDialog", "VolumeAndoridDijalog", "QuitGameDialog", "BolestanDijalog", "2ToTiredDialog",
		"NotEnoughCoinsDijalog", "RewardDijalog", "RewardOdecaDijalog", "PosleKupovineDIjalog", "EmmaBlastDijalog",
		"Rate2Dijalog", "SubscribeDijalog", "WatchVideoForCoins", "UspesnoSnimljenoDijalog", "GreskaSnimanjaDijalog",
		"ProveriNetDijalog" };

	// The HUD buttons that every room script compares (the four room buttons carry DugmeSoba).
	public static readonly string[] HudButtons = {
		"LevelDugme", "ScreenshotDugme", "SlikajSeDugme", "CoinsHolderDugme", "SettingsDugme", "MiniGamesDugme",
		"DressUpDugme", "DecorDugme", "WatchVideosDugme", "RecordVideosDugme", "BuyShopDugme", "FreeShopDugme",
		"DiscountDugme", "PotionsDugme", "Animacija3Dugme", "Animacija4Dugme", "EmmaBlastPromoDugme" };

	// The pet's need bubbles by KontrolaBubbles number, with the icon that sends the player to what fixes the need.
	static readonly string[] BubbleIcons = {
		"IcoKuhinjaBubble", "IcoKupatiloBubble", "IcoKupatiloBubble", null, null, "IcoZubiBubble",
		null, "IcoBolestanBuuble", null, "IcoSmorenBubble", "IcoSmorenBubble", "IcoKupatiloBubble" };

	// What a room scene holds, for its room builder and for the builders of its screens and dialogs.
	public class Room
	{
		public int Index;
		public bool Small;
		public Camera MainCamera, HudCamera;
		public GameObject Soba, Hud, Trid, Pet, Velicina, Model, Usta, Bubbles, Loader;
		public Animator PetAnim;
		public KontrolaProtokaKrozEkrane Protok;
		public KontrolaFullScreenEkrana Ekrani;
		public KontrolaDijaloga Dijalozi;
		public KontrolaEnergija Energija;
		public KontrolaAnimacija Animacija;
		public KontrolaZvuka Zvuk;
		public KontrolaBubbles BubblesKontrola;
		public LevelKontroler Level;
		public CoinsKontroler Coins;
		public ScreenShotKontroler Slikaj;
		public EveryPlayKontrola EveryPlay;
		public PozicijePandePoSobama Pozicije;
		public DressCharacter DressUp;
		public DressLiving DressLiving;
		public DressKitchen DressKitchen;
		public DressBathRoom DressBathRoom;
		public DressBedRoom DressBedRoom;
		public readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();
		public readonly Dictionary<string, DugmeSoba> RoomButtons = new Dictionary<string, DugmeSoba>();
		public MonoBehaviour Script;
		public GameObject Screen(int n) { return Ekrani.transform.GetChild(n).gameObject; }
		public GameObject Dialog(string name) { return Dijalozi.transform.Find(name).gameObject; }
		// Per-size model scales (VelicinaPande 1-3 for the small pet, 4-6 for the big one).
		public Vector3[] Scales { get { float b = Small ? 0.6f : 0.9f; return new[] { Vector3.one * b, Vector3.one * (b + 0.1f), Vector3.one * (b + 0.2f) }; } }
	}


	// A decor or dress-up script with COUNT empty categories (the dress-up and decor builders fill them).
	static T DressData<T>(GameObject parent, string name, int count) where T : MonoBehaviour
	{
		T d = Obj(name, parent).Add<T>();
		FieldInfo f = typeof(T).GetField("catArray");
		Type cat = f.FieldType.GetElementType();
		Array a = Array.CreateInstance(cat, count);
		FieldInfo elements = cat.GetField("elements");
		for (int i = 0; i < count; i++)
		{
			object c = Activator.CreateInstance(cat);
			elements.SetValue(c, Activator.CreateInstance(elements.FieldType));
			a.SetValue(c, i);
		}
		f.SetValue(d, a);
		return d;
	}

	// A room button with its energy meter (DugmeSoba): percent text, red warning, fill bar.
	static DugmeSoba RoomButton(string name, GameObject hud, float x)
	{
		GameObject b = Button(name, hud).At(x, -4f);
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
		d.gradColor = new Gradient { colorKeys = new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.yellow, 0.5f), new GradientColorKey(Color.green, 1f) } };
		return d;
	}

	// What every room holds: cameras, the pet, its needs and animations, level and coins, the HUD with the room
	// buttons and need bubbles, the room's loader, the full screens and the dialogs.
	static Room RoomShared(int index)
	{
		Room r = new Room { Index = index, Small = index >= 24 };
		r.MainCamera = Camera("Main Camera", true);
		r.HudCamera = Camera("HUDCamera", false);
		r.HudCamera.orthographic = true;

		// The room: its script, 3D and HUD, turned off while a full screen is on.
		r.Soba = Obj("Soba");
		r.Trid = Obj("Soba3D", r.Soba);
		r.Pet = Obj("Panda3DModel", r.Trid).At(0, 0, 5);
		r.Velicina = Obj("Velicina3DModela", r.Pet);
		r.Model = Obj("PandaModel", r.Velicina);
		r.PetAnim = r.Model.Add<Animator>();
		foreach (string k in new[] { "GlavaKol", "StomakKol", "UvoLevoKol", "UvoDesnoKol", "RepKol", "NogaDesnaKol", "NogaLevaKol" }) Button(k, r.Model);
		r.Usta = Obj("PozicijaUsta", r.Velicina);
		Obj("SenkaIspodModela", r.Trid);
		Obj("MusiceRotTusiranjeScena", r.Trid);
		r.Hud = Obj("HUD", r.Soba);
		r.Hud.layer = HudLayer;

		GameObject kontrole = Obj("Kontrole");
		r.Zvuk = Obj("SoundController", kontrole).Add<KontrolaZvuka>();
		r.Zvuk.zvuciImplementirani = true;
		r.Zvuk.Zvuci = new AudioSource[60];
		for (int i = 0; i < r.Zvuk.Zvuci.Length; i++) r.Zvuk.Zvuci[i] = r.Zvuk.gameObject.Add<AudioSource>();

		// HUD: room buttons, the other buttons, coin and level texts, the need bubbles.
		string[] rooms = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
		for (int i = 0; i < rooms.Length; i++) r.RoomButtons[rooms[i]] = RoomButton(rooms[i], r.Hud, -3f + 2f * i);
		for (int i = 0; i < HudButtons.Length; i++) r.Buttons[HudButtons[i]] = Button(HudButtons[i], r.Hud).At(-4f + 0.5f * i, 4f);
		TextMesh coinsText = Text("CoinsText", r.Buttons["CoinsHolderDugme"]);
		DugmiciSredina sredina = r.Hud.Add<DugmiciSredina>();
		sredina.HUDCamera = r.HudCamera;
		sredina.dugmiciEnergija = new[] { r.RoomButtons[rooms[0]].transform, r.RoomButtons[rooms[1]].transform, r.RoomButtons[rooms[2]].transform, r.RoomButtons[rooms[3]].transform };

		// The room's own loader (inactive): KontrolaProtokaKrozEkrane sets sceneToLoad and turns it on.
		r.Loader = Loader(null, false).gameObject;

		GameObject ekrani = Obj("KontrolaFullScreenEkrana");
		r.Ekrani = ekrani.Add<KontrolaFullScreenEkrana>();
		foreach (string s in RoomScreens) Obj(s, ekrani, false);
		GameObject dijalozi = Obj("KontrolaDijaloga");
		r.Dijalozi = dijalozi.Add<KontrolaDijaloga>();
		foreach (string d in RoomDialogs) Obj(d, dijalozi, false);
		GameObject quit = r.Dialog("QuitGameDialog");
		foreach (string b in new[] { "xDugme", "YesDugme", "NoDugme" }) Button(b, quit).At(-1f + b.Length * 0.1f, 0f);
		quit.Add<QuitGameDialog>().HudCamera = r.HudCamera;

		r.Protok = Obj("KontrolaProtokaKrozEkrane", kontrole).Add<KontrolaProtokaKrozEkrane>();
		r.Protok.ekrani = r.Ekrani;
		r.Protok.dijalozi = r.Dijalozi;
		r.Protok.soba = r.Soba;
		r.Protok.loader = r.Loader;
		r.Protok.dailyRewardDijalog = r.Dialog("DailyRewardDialog");
		r.Protok.volumeDijalog = r.Dialog("VolumeAndoridDijalog");
		r.Protok.quitDijalog = quit;
		r.Protok.bolestanDijalog = r.Dialog("BolestanDijalog");
		r.Protok.toTiredDijalog = r.Dialog("2ToTiredDialog");
		r.Protok.notEnoughCoinsDijalog = r.Dialog("NotEnoughCoinsDijalog");
		r.Protok.rewardDijalog = r.Dialog("RewardDijalog");
		r.Protok.rewardOdecaDijalog = r.Dialog("RewardOdecaDijalog");
		r.Protok.posleKupovineDijalog = r.Dialog("PosleKupovineDIjalog");
		r.Protok.emmaBlastDijalog = r.Dialog("EmmaBlastDijalog");
		r.Protok.rate2Dijalog = r.Dialog("Rate2Dijalog");
		r.Protok.subscribeDijalog = r.Dialog("SubscribeDijalog");
		r.Protok.watchVideoDijalog = r.Dialog("WatchVideoForCoins");
		r.Protok.uspesnoSnimljenoDijalog = r.Dialog("UspesnoSnimljenoDijalog");
		r.Protok.greskaSnimanjaDijalog = r.Dialog("GreskaSnimanjaDijalog");
		r.Protok.proveriNetDijalog = r.Dialog("ProveriNetDijalog");
		r.Protok.rewardText = Text("RewardText", r.Protok.rewardDijalog);
		r.Protok.odecaNagrade = new GameObject[4];
		for (int i = 0; i < 4; i++) r.Protok.odecaNagrade[i] = Obj("Odeca" + i, r.Protok.rewardOdecaDijalog, false);

		// Level and coins.
		GameObject levelDugme = r.Buttons["LevelDugme"];
		r.Level = Obj("LevelController", kontrole).Add<LevelKontroler>();
		r.Level.levelNumberText = Text("LevelText", levelDugme);
		r.Level.levelNumberTextIspred = Text("LevelTextIspred", levelDugme);
		r.Level.progressText1 = Text("ProgressText1", levelDugme);
		r.Level.progressText2 = Text("ProgressText2", levelDugme);
		r.Level.levelAnim = levelDugme.GetComponent<Animator>();
		r.Level.kontrolaProtoka = r.Protok;
		r.Level.specialOfferDugme = r.Buttons["DiscountDugme"];
		r.Level.vreme = Text("Vreme", r.Buttons["DiscountDugme"]);
		r.Level.vreme2 = Text("Vreme2", r.Buttons["DiscountDugme"]);
		r.Level.PandaSkaleRaste = r.Velicina.transform;
		r.Coins = Obj("CoinsKontroler", kontrole).Add<CoinsKontroler>();
		r.Coins.brojCoinaTextovi = new[] { coinsText };

		// The pet's animations and need bubbles.
		r.Animacija = Obj("KontrolaAnimacija", kontrole).Add<KontrolaAnimacija>();
		r.Animacija.niz_animacija = new KontrolaAnimacija.Animacija[80];
		for (int i = 0; i < r.Animacija.niz_animacija.Length; i++)
			r.Animacija.niz_animacija[i] = new KontrolaAnimacija.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = 2f };
		r.Animacija.avatarAnimatorKuce = r.PetAnim;
		r.Animacija.pustiZvuk = r.Zvuk;
		r.Animacija.glavnaKamera = r.MainCamera.gameObject;
		r.Animacija.hudKamera = r.HudCamera.gameObject;
		r.Animacija.trideSve = r.Trid;
		r.Animacija.objekatZaSlushanje = Obj("SlusanjeIsmaranje", r.Trid, false);
		GameObject gladna = Obj("13.GladnaExt(24 i 25)", kontrole);
		gladna.Add<AudioSource>();
		gladna.Add<PodesiZvukGladna>();

		r.Bubbles = Obj("Bubbles", r.Hud);
		Transform pozicija = Obj("PozicijaBubble", r.Bubbles).At(1.5f, 1.5f).transform;
		r.BubblesKontrola = Obj("KontrolaBubbles", kontrole).Add<KontrolaBubbles>();
		r.BubblesKontrola.animacije = r.Animacija;
		r.BubblesKontrola.ekrani = r.Ekrani;
		r.BubblesKontrola.dijalozi = r.Dijalozi;
		r.BubblesKontrola.bubbles = new GameObject[BubbleIcons.Length];
		for (int i = 0; i < BubbleIcons.Length; i++)
		{
			GameObject b = Obj("Bubble" + i, r.Bubbles, false);
			if (BubbleIcons[i] != null) Button(BubbleIcons[i], b);
			PozicijaBubbles p = b.Add<PozicijaBubbles>();
			p.pozicijaDefault = pozicija;
			p.kojiZvuk = r.Zvuk;
			p.kontrolaProtoka = r.Protok;
			p.HudCamera = r.HudCamera;
			r.BubblesKontrola.bubbles[i] = b;
		}
		r.BubblesKontrola.bubblesNovi = new GameObject[8];
		for (int i = 0; i < 8; i++) r.BubblesKontrola.bubblesNovi[i] = Obj("BubbleNovi" + i, r.Bubbles, false);
		r.Animacija.bubblesKontrola = r.BubblesKontrola;
		r.Protok.bubbles = r.BubblesKontrola;

		// The pet's needs, shown on the room buttons.
		r.Energija = Obj("EnergyController", kontrole).Add<KontrolaEnergija>();
		r.Energija.levelKontroler = r.Level;
		r.Energija.dnevnaDugme = r.RoomButtons["DnevnaSobaDugme"];
		r.Energija.kuhinjaDugme = r.RoomButtons["KuhinjaSobaDugme"];
		r.Energija.kupatiloDugme = r.RoomButtons["KupatiloSobaDugme"];
		r.Energija.spavacaDugme = r.RoomButtons["SpavacaSobaDugme"];
		r.Energija.zvuciMagije = new AudioSource[4];
		for (int i = 0; i < 4; i++) r.Energija.zvuciMagije[i] = r.Energija.gameObject.Add<AudioSource>();

		// Photos, recording, the pet's size per room, and the dress-up and decor data (off until their builders fill them).
		r.Slikaj = Obj("ScreenShotKontroler", kontrole).Add<ScreenShotKontroler>();
		r.Slikaj.kontrolaProtoka = r.Protok;
		r.Slikaj.Kamera = r.HudCamera.gameObject;
		r.EveryPlay = Obj("EveryPlayKontrola", kontrole).Add<EveryPlayKontrola>();
		r.EveryPlay.oznakaSnimanja = Obj("OznakaSnimanja", r.Buttons["RecordVideosDugme"], false);
		GameObject dress = Obj("DressData", null, false);
		r.DressUp = DressData<DressCharacter>(dress, "DressUpCharacter", 6);
		r.DressUp.maliModel = r.Small;
		r.DressLiving = DressData<DressLiving>(dress, "DressLiving", 6);
		r.DressKitchen = DressData<DressKitchen>(dress, "DressKitchen", 6);
		r.DressBathRoom = DressData<DressBathRoom>(dress, "DressBathRoom", 6);
		r.DressBedRoom = DressData<DressBedRoom>(dress, "DressBedRoom", 6);
		r.Pozicije = Obj("PozicijePandePoSobama", kontrole).Add<PozicijePandePoSobama>();
		r.Pozicije.Velicina3DModela = r.Velicina.transform;
		r.Pozicije.scaleModela = r.Scales;
		r.Pozicije.dressUpScript = r.DressUp;
		r.Pozicije.decorDnevnaScript = r.DressLiving;
		r.Pozicije.decorKupatiloScript = r.DressBathRoom;
		r.Energija.pandaStvariKontrola = r.Pozicije;

		SetLayer(r.Hud, HudLayer);
		SetLayer(ekrani, HudLayer);
		SetLayer(dijalozi, HudLayer);
		return r;
	}

	// What the later parts of the house add to every room, each in its own file (living room and bedroom, kitchen and
	// bathroom, levels and shops, settings and dialogs, dress-up and decor, the mini-games screen), once the room is made.
	static partial void LivingBedroomParts(Room r);
	static partial void KitchenBathroomParts(Room r);
	static partial void ProgressParts(Room r);
	static partial void SettingsParts(Room r);
	static partial void DecorParts(Room r);
	static partial void MiniGamesParts(Room r);
	static void Parts(Room r)
	{
		LivingBedroomParts(r);
		KitchenBathroomParts(r);
		ProgressParts(r);
		SettingsParts(r);
		DecorParts(r);
		MiniGamesParts(r);
	}

	// The room script on its own object under the room, given the references that every room script has.
	static T RoomScript<T>(Room r, string name) where T : MonoBehaviour
	{
		T s = Obj(name, r.Soba).Add<T>();
		r.Script = s;
		var shared = new Dictionary<string, object> {
			{ "animacije", r.Animacija }, { "energije", r.Energija }, { "zvuci", r.Zvuk }, { "kontrolaProtokaKrozEkrane", r.Protok },
			{ "slikaj", r.Slikaj }, { "everyPlay", r.EveryPlay }, { "HudCamera", r.HudCamera }, { "MainCamera", r.MainCamera },
			{ "Panda3DModel", r.Pet.transform }, { "Velicina3DModela", r.Velicina.transform }, { "pozicijaUsta", r.Usta.transform },
			{ "avatarAnim", r.PetAnim }, { "dressUpScript", r.DressUp } };
		foreach (var kv in shared)
		{
			FieldInfo f = typeof(T).GetField(kv.Key);
			if (f != null) f.SetValue(s, kv.Value);
		}
		return s;
	}

	static void LivingRoom(int index)
	{
		Room r = RoomShared(index);
		r.MainCamera.gameObject.Add<MoveHipnotised>();
		r.Animacija.dnevnaSoba = true;
		Obj("BackgroundSounds", r.Soba).Add<BackgroundSounds>();
		foreach (string k in new[] { "Animacija1Dugme", "Animacija2Dugme", "KlavirSobaDugme", "Lajanje", "KovcegCeoDugme" }) r.Buttons[k] = Button(k, r.Hud);
		foreach (string k in new[] { "GameKonzola", "Platno" }) Button(k, r.Trid);
		DnevnaSoba s = RoomScript<DnevnaSoba>(r, "0LivingRoom");
		s.scaleModelaDnevna = r.Scales;
		s.decorScript = r.DressLiving;
		s.pozPandePoSobama = r.Pozicije;
		s.eyeLocRight = Button("EyeLocator", r.Model).transform;
		s.eyeLocLeft = Button("EyeLocatorLeft", r.Model).transform;
		s.kovceg = r.Buttons["KovcegCeoDugme"];
		s.poklonCeloDugme = r.Buttons["Animacija2Dugme"];
		s.poklonVremeGame = Obj("PoklonVreme", r.Buttons["Animacija2Dugme"], false);
		s.vremeText = Text("VremeText", s.poklonVremeGame);
		s.grebanjeEfekat = Obj("GrebanjeEfekat", r.Trid, false);
		r.Level.dnevnaScript = s;
		Parts(r);
	}

	static void Kitchen(int index)
	{
		Room r = RoomShared(index);
		r.Animacija.kuhinjaSoba = true;
		KuhinjaSoba s = RoomScript<KuhinjaSoba>(r, "KuhinjaSoba");
		s.pozDugmica = r.Hud.GetComponent<DugmiciSredina>();
		s.friziderDugme = r.Buttons["PotionsDugme"];
		s.scaleModelaKuhinja = r.Scales;
		s.pozicijaModelaKuhinja = new[] { Vector3.zero, Vector3.zero, Vector3.zero };
		s.decorScript = r.DressKitchen;
		s.velicinaPande = r.Pozicije;
		s.efekatHrana = Obj("EfekatHrana", r.Trid, false);
		foreach (string k in new[] { "StrelicaLevoDugme", "StrelicaDesnoDugme" }) r.Buttons[k] = Button(k, r.Hud);
		Parts(r);
	}

	static void Bathroom(int index)
	{
		Room r = RoomShared(index);
		r.Animacija.kupatiloSoba = true;
		KupatiloSoba s = RoomScript<KupatiloSoba>(r, "KupatiloSoba");
		s.AktivnoDugmeZaSobu = r.RoomButtons["KupatiloSobaDugme"].gameObject;
		s.vrata = Button("Vrata", r.Trid).transform;
		foreach (string k in new[] { "Tepih", "ToiletsColl", "UmivaoniciKolider", "TusKabinaKolider", "TUSSSKolajder" }) Button(k, r.Trid);
		s.scaleModelaKupatilo = r.Scales;
		s.pozicijaModelaKuhinja = new[] { Vector3.zero, Vector3.zero, Vector3.zero };
		s.scalePisanje = Vector3.one;
		s.mirorrsControll = Obj("Ogledala", r.Trid);
		s.showerControll = Obj("Tus", r.Trid);
		r.Energija.mirrorsControll = s.mirorrsControll;
		r.Energija.showerControll = s.showerControll;
		s.decorScript = r.DressBathRoom;
		Parts(r);
	}

	static void Bedroom(int index)
	{
		Room r = RoomShared(index);
		r.Animacija.spavacaSoba = true;
		r.Energija.spavacaSoba = true;
		Button("LampaCol", r.Trid);
		r.Buttons["EnergyRestoreDugme"] = Button("EnergyRestoreDugme", r.Hud);
		SpavacaSoba s = RoomScript<SpavacaSoba>(r, "0Bedroom");
		s.zvezdiceSpavanje = Obj("ZvezdiceSpavanje", r.Trid, false);
		s.potionDugmeText = Text("PotionText", r.Buttons["EnergyRestoreDugme"]);
		s.videoIcon = Obj("VideoIcon", r.Buttons["EnergyRestoreDugme"], false);
		s.coinsIcon = Obj("CoinsIcon", r.Buttons["EnergyRestoreDugme"]);
		s.decorScript = r.DressBedRoom;
		s.kontrolerNovcica = r.Coins;
		Parts(r);
	}
}
