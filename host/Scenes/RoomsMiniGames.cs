using System.Linq;
using UnityEngine;
using UnityStandIn;
using static Build;

// The mini-games screen of the house ("4MiniGamesEkran", full screen 4 of every room), the tired dialog's way back to
// it, the potions dialog and the potions button's sick pulse.
public static partial class Scenes
{
	// The games on the built-in list ("IgraN": N < 16 loads scene N, 15 is the in-room piano, 9 and 16-21 are other apps).
	static readonly int[] MiniGameList = { 4, 7, 8, 10, 11, 13, 14, 15, 9, 16, 17, 18, 19, 20, 21 };
	static readonly string[] MiniGameTitles = { "Jelly Smash", "Tic Tac Toe", "Watch Out", "Monkey King", "Jumping", "Hands Rush", "Catch the Kitty",
		"Piano", "Kimmy Superstar", "Flower Garden", "Lady Dog", "Talking Panda", "Pregnant Cat", "Masha the Dog", "Oscar the Cat" };

	// One list entry: child 0 holds the title text three levels down, child 1 the install / play marks (MiniGamesEkran's indices).
	static void MiniGameEntry(GameObject holder, string name, string title, float y)
	{
		GameObject e = Button(name, holder).At(0, y);
		GameObject naslov = Obj("TekstHolder", Obj("Traka", Obj("Naslov", e)));
		Text("ImeIgre", naslov, title);
		GameObject oznake = Obj("Oznake", Obj("Dugmici", e));
		Obj("Instaliraj", oznake, false);
		Obj("Igraj", oznake);
	}

	// The mini-games screen (4), which the coin shop opens too (in dress-up as well).
	static MiniGamesEkran MiniGamesScreen(Room r)
	{
		GameObject screen = r.Screen(4);
		MiniGamesEkran m = screen.Add<MiniGamesEkran>();
		m.HudCamera = r.HudCamera;
		m.kontrolaProtoka = r.Protok;
		m.kojiZvuk = r.Zvuk;
		m.loaderZaMini = r.Loader;
		Button("xMiniDugme", screen).At(3.5f, 4.5f);
		TextMesh coins = Text("CoinsText", Button("CoinsHolderDugme", screen).At(-3.5f, 4.5f));
		XMLParserTekstoviIzMini naslov = Obj("Tekstovi", screen).Add<XMLParserTekstoviIzMini>();
		naslov.Tekstovi = new[] { Text("NaslovMiniGames", naslov.gameObject) };

		// The list under the native-ad slot: the built-in games, and the list downloaded from the network (empty here).
		GameObject ispod = Obj("HolderIspodNative", screen).At(0, -1f);
		GameObject lista = Obj("SliderHolder", ispod).At(0, 1.03f);
		for (int i = 0; i < MiniGameList.Length; i++) MiniGameEntry(lista, "Igra" + MiniGameList[i], MiniGameTitles[i], -1.2f * i);
		m.sliderHolderOrig = lista.transform;
		m.sliderHolderSaNeta = Obj("SliderHolderSaNeta", ispod, false).At(0, 1.03f).transform;
		m.holderIspodNative = ispod.transform;
		GameObject strelice = Obj("HolderIspodNativeStrelice", screen).At(0, 2.73f);
		Obj("StrelicaGore", strelice);
		Obj("StrelicaDole", strelice);
		m.holderIspodNativeStrelice = strelice.transform;

		// The native-ad slot and its arrow, shown only when an ad is loaded.
		GameObject native = Obj("NativeMini", screen, false).At(0, 3f);
		native.Add<NativePoljeMini>().miniEkran = m;
		m.titleTXT = Obj("TitleTXT", native).Add<UnityEngine.UI.Text>();
		m.nativeImage = Obj("NativeImage", native).Add<UnityEngine.UI.Image>();
		m.ctaButton = Button("CallToActionDugme", native);
		m.callToActionTXT = Obj("CallToActionTXT", m.ctaButton).Add<UnityEngine.UI.Text>();
		m.iconButton = Button("ImageMiniButton", native);
		m.adchoicesButton = Button("AdChoicesMiniDugme", native);
		m.nativeMini = native;
		m.nativeMiniStrelica = Obj("NativeMiniStrelica", screen, false);
		r.Coins.brojCoinaTextovi = r.Coins.brojCoinaTextovi.Concat(new[] { coins }).ToArray();
		SetLayer(screen, HudLayer);

		// The sound switch finds its button through the main camera.
		GameObject zvuk = Button("SoundOnOffDugme", screen).At(2.5f, 4.5f);
		zvuk.Add<MiniGamesSoundButton>().SoundOFFLabel = Obj("SoundOffLabel", zvuk, false);
		SetLayer(zvuk, 0);
		return m;
	}

	static partial void MiniGamesParts(Room r)
	{
		MiniGamesEkran m = MiniGamesScreen(r);

		// The tired dialog: drinking an owned energy potion there starts the game the pet was too tired for.
		GameObject umoran = r.Dialog("2ToTiredDialog");
		ToTiredDijalog t = umoran.GetComponent<ToTiredDijalog>();
		if (t == null)
		{
			t = umoran.Add<ToTiredDijalog>();
			t.HudCamera = r.HudCamera;
			Button("xDugmeToTired", umoran).At(2f, 2f);
			t.brojPotionaText = Text("BrojPotionaText", Button("PotionDugme", umoran));
			t.kojiZvuk = r.Zvuk;
			t.energije = r.Energija;
			t.kontrolaProtoka = r.Protok;
			t.kontrolaDijaloga = r.Dijalozi;
			SetLayer(umoran, HudLayer);
		}
		t.miniGamesEkran = m;

		// The potions dialog (health, energy, hunger, size for coins); the size potion (child 0/5/1) is for the small pet.
		if (!Engine.Roots().Any(g => g.GetComponentsInChildren<PotionsDialog>(true).Length > 0))
		{
			GameObject pd = Obj("PotionsDialog", r.Dijalozi.gameObject, false);
			GameObject dugmici = Obj("Dugmici", pd);
			Button("xDugmePotions", dugmici).At(2f, 2f);
			for (int i = 0; i < 3; i++) Button("PotionDugme" + i, dugmici).At(-1.5f + i, 0);
			Obj("Naslov", dugmici);
			GameObject velicina = Obj("Potion3", dugmici);
			Obj("Senka", velicina);
			Button("PotionDugme3", velicina).At(1.5f, 0);
			PotionsDialog p = pd.Add<PotionsDialog>();
			p.prviZvuk = pd.Add<AudioSource>();
			p.drugiZvuk = pd.Add<AudioSource>();
			p.HudCamera = r.HudCamera;
			p.kojiZvuk = r.Zvuk;
			p.kontrolaDijaloga = r.Dijalozi;
			p.kontrolerNovcica = r.Coins;
			p.kontrolaProtokaKrozEkrane = r.Protok;
			p.energije = r.Energija;
			SetLayer(pd, HudLayer);
		}

		// The HUD potions button pulses while the pet is sick.
		GameObject potions = r.Buttons["PotionsDugme"];
		if (potions.GetComponent<PotionsDugmeCheckHealt>() == null)
			potions.Add<PotionsDugmeCheckHealt>().pulseBolestan = Obj("PulseBolestan", potions, false);
		SetLayer(potions, HudLayer);
	}
}
