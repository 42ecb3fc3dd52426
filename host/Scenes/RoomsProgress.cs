using System.Linq;
using UnityEngine;
using static Build;

// Levels, coins, shops, rewards, Easter eggs and ads in every room: the level info (screen 0), level-up (2, 16, 17),
// full game (5), coin shop (6), special offer (7) and eggs (10) screens, the daily reward, not-enough-coins, locked,
// reward, after-purchase and watch-video dialogs, the coin button, the unlock list, the eggs and the native-ad bubbles.
public static partial class Scenes
{
	// The eggs of the Easter event by room (living, kitchen, bathroom, bedroom), as the rooms' decor screens hide them
	// (jaje1/6, jaje9, jaje3, jaje4/8); 2 and 5 are in dress-up; egg 7 behind the bedroom's wardrobe (EasterEggSpavaca)
	// comes with the living room and bedroom part.
	static readonly int[][] RoomEggs = { new[] { 1, 6 }, new[] { 9 }, new[] { 3 }, new[] { 4, 8 } };

	static GameObject[] Objs(string prefix, GameObject parent, int n, bool active = true)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Obj(prefix + i, parent, active);
		return a;
	}

	// An unlocked item of a level list: its icons by ItemsControllScript's index (0-28), the name under them.
	static SetTextAndIconUnlockedMini Unlocked(string name, GameObject parent, float x)
	{
		GameObject b = Button(name, parent).At(x, 0);
		SetTextAndIconUnlockedMini u = b.Add<SetTextAndIconUnlockedMini>();
		u.icons = Objs("Ikona", b, 29, false);
		u.textt = Text("ImeItema", b);
		return u;
	}

	// A dialog child of "KontrolaDijaloga" with its script (the rooms have most of them; the others are added here).
	static T Dialog<T>(Room r, string name) where T : MonoBehaviour
	{
		Transform t = r.Dijalozi.transform.Find(name);
		GameObject d = t != null ? t.gameObject : Obj(name, r.Dijalozi.gameObject, false);
		T s = d.GetComponent<T>();
		return s != null ? s : d.Add<T>();
	}

	// The looks the full-game and special-offer screens cycle through (costumes with hair, outfits, glasses, hats).
	static void Looks(GameObject screen, out GameObject[] costumes, out GameObject[] hairs, out GameObject[] outfits, out GameObject[] glasses, out GameObject[] hats)
	{
		GameObject model = Obj("ModelPande", screen);
		costumes = Objs("Kostim", model, 3, false);
		hairs = Objs("KosaKostim", model, 3, false);
		outfits = Objs("Odelo", model, 4, false);
		glasses = Objs("Naocare", model, 2, false);
		hats = Objs("Kapa", model, 3, false);
	}

	// Buy the full game (5) and the special offer (7): looks that change every 1.5 s, the buy button; the coin shop (6).
	// Dress-up opens them too.
	static void ShopScreens(Room r)
	{
		GameObject full = r.Screen(5);
		Button("xDugmeBuyFullGame", full).At(3.5f, 4f);
		BuyFullGameEkran bf = full.Add<BuyFullGameEkran>();
		bf.kontrolaProtoka = r.Protok;
		bf.kojiZvuk = r.Zvuk;
		bf.HudCamera = r.HudCamera;
		bf.BuyDugme = Button("BuyFullGameDugme", full).At(0, -3f);
		bf.efekat = Obj("Efekat", full, false);
		Looks(full, out bf.costumesOut, out bf.costumesHairs, out bf.OutFit, out bf.Naocare, out bf.Kape);
		GameObject special = r.Screen(7);
		Button("xDugmeBuyFullGame", special).At(3.5f, 4f);
		SpecialOfferDijalog so = special.Add<SpecialOfferDijalog>();
		so.HudCamera = r.HudCamera;
		so.kojiZvuk = r.Zvuk;
		so.kontrolaProtoka = r.Protok;
		so.cenaTrenutna = Text("CenaTrenutna", special);
		so.cenaSaPopustom = Text("CenaSaPopustom", special);
		so.BuyDugme = Button("BuySpecialDugme", special).At(0, -3f);
		so.efekat = Obj("Efekat", special, false);
		Looks(special, out so.costumesOut, out so.costumesHairs, out so.OutFit, out so.Naocare, out so.Kape);

		// The coin shop (6): three coin packs, a video for coins, the full game, the mini games, the newsletter, other apps.
		GameObject shop = r.Screen(6);
		Button("xDugmeShop", shop).At(3.5f, 4f);
		ShopZaCoinsEkran sz = shop.Add<ShopZaCoinsEkran>();
		sz.HudCamera = r.HudCamera;
		sz.kojiZvuk = r.Zvuk;
		sz.kontrolaProtoka = r.Protok;
		sz.libraryScreen = None();
		sz.subscribeEkran = r.Protok.subscribeDijalog;
		sz.cenaPileOfCoins = Text("Cena", Button("PileOfCoinsDugme", shop).At(-2f, 1f));
		sz.cenaBagOfCoins = Text("Cena", Button("BagOfCoinsDugme", shop).At(0f, 1f));
		sz.cenaChestOfCoins = Text("Cena", Button("ChestOfCoinsDugme", shop).At(2f, 1f));
		sz.videoDugme = Button("VideoCoinsDugme", shop).At(-2f, -1f);
		foreach (string b in new[] { "FullGameShopDugme", "MiniGamesShopDugme", "SubscribeShopDugme" }) Button(b, shop).At(shop.transform.childCount - 6f, -2.5f);
		TextMesh shopCoins = Text("CoinsText", shop);
		r.Coins.brojCoinaTextovi = r.Coins.brojCoinaTextovi.Concat(new[] { shopCoins }).ToArray();
		GameObject igre = Obj("DrugeIgre", shop);
		KontrolaInstaliranih ki = igre.Add<KontrolaInstaliranih>();
		ki.DecaIkonice = Objs("Ikonica", igre, 3);
		ki.DecaIkoniceInstalirane = Objs("IkonicaInstalirana", igre, 3, false);
	}

	static partial void ProgressParts(Room r)
	{
		GameObject kontrole = r.Level.transform.parent.gameObject;

		// The coin button sizes its art to the number of digits.
		GameObject coinsDugme = r.Buttons["CoinsHolderDugme"];
		CoinsHolderDugme ch = coinsDugme.Add<CoinsHolderDugme>();
		ch.brojCoinaTxt = coinsDugme.transform.Find("CoinsText").GetComponent<TextMesh>();
		GameObject[] grafike = Objs("Grafika", coinsDugme, 5, false);
		ch.grafika1 = grafike[0]; ch.grafika2 = grafike[1]; ch.grafika3 = grafike[2]; ch.grafika4 = grafike[3]; ch.grafika5 = grafike[4];

		// The unlock list: which items each level opens, from the dress-up and decor data; it pays the level-up coins.
		GameObject sve = Obj("SetAllElements", kontrole);
		ItemsControllScript items = sve.Add<ItemsControllScript>();
		items.zvukMagija = sve.Add<AudioSource>();
		items.zvukKoini = sve.Add<AudioSource>();
		items.livingControll = r.DressLiving;
		items.kitchenControll = r.DressKitchen;
		items.bathroomControll = r.DressBathRoom;
		items.bedroomControll = r.DressBedRoom;
		items.characterControll = r.DressUp;
		items.soundsControll = r.Zvuk;
		items.dressLocalization = sve.Add<DressUpLocalization>();

		// Level info (0): name (renamed with the keyboard), size, what the next levels open, achievements.
		GameObject info = r.Screen(0);
		LevelInfoEkran li = info.Add<LevelInfoEkran>();
		li.HudCamera = r.HudCamera;
		li.kontrolaProtoka = r.Protok;
		li.levelKontroler = r.Level;
		li.kojiZvuk = r.Zvuk;
		Text("UnlockOnLevelTitleText", info);
		li.ime_karaktera_tekst = Text("ImeKarakteraText", Button("IzaberiImeDugme", info).At(0, 2f));
		li.velicinaPande = Text("VelicinaPandeText", info);
		li.textVelicinePande = Text("TextVelicinePande", info);
		Button("xDugmeLevelInfo", info).At(3.5f, 4f);
		Button("ShowAchivementsDugme", info).At(0, -3f);
		// LevelInfoEkran asks a Localization for the size names (GetText2 reads the interface XML itself).
		li.xmlParser = Obj("Lokalizacija", info, false).Add<Localization>();
		GameObject sledeci = Obj("SledeciLevel", info);
		items.levelInfoItem0 = Unlocked("LevelInfoItem0", sledeci, -1.5f).gameObject;
		items.levelInfoItem1 = Unlocked("LevelInfoItem1", sledeci, 0f).gameObject;
		items.levelInfoItem2 = Unlocked("LevelInfoItem2", sledeci, 1.5f).gameObject;
		// The level map: a button per level (child 0 art with the frame 0, the tick 1 and the current mark 4; child 2 texts).
		GameObject mapa = Obj("LevelMapa", info);
		for (int i = 1; i <= 5; i++)
		{
			GameObject b = Button("LevelMapDugme" + i, mapa).At(-3f + i, -1.5f);
			GameObject art = Obj("Grafika", b);
			Obj("Okvir", art).Add<SpriteRenderer>();
			Obj("Stiklirano", art);
			Obj("Senka", art);
			Obj("Sjaj", art);
			Obj("Trenutni", art, false);
			Obj("Efekat", b);
			GameObject tekst = Obj("Tekstovi", b);
			Text("TekstNeaktivan", tekst, i.ToString());
			Text("TekstAktivan", tekst, i.ToString());
			b.Add<LevelInfoMapButton>();
		}

		// Level up (2), past the last level (16), and growing up (17): the cake, the unlocked items, the coins.
		string[] mode = { "", "Novi", "Raste" };
		int[] screens = { 2, 16, 17 };
		for (int s = 0; s < 3; s++)
		{
			GameObject ekran = r.Screen(screens[s]);
			// a tap anywhere on the screen goes on (the backdrop behind the buttons)
			Button("PozadinaLevelUp", ekran).At(0, 0, 1f).transform.localScale = new Vector3(12f, 10f, 1f);
			LevelUpEkran lu = ekran.Add<LevelUpEkran>();
			lu.rasteEkran = s == 2;
			lu.animacije = r.Animacija;
			lu.levelKontrola = r.Level;
			lu.kojiZvuk = r.Zvuk;
			lu.kontrolaProtoka = r.Protok;
			lu.HudCamera = r.HudCamera;
			lu.itemsControll = items;
			GameObject torta = Obj("Torta" + mode[s], ekran);
			lu.animatotLevelUpRasteKuce = torta.Add<Animator>();
			lu.cakeNumbers = Objs("Broj", torta, 3);
			foreach (GameObject b in lu.cakeNumbers) b.Add<SkinnedMeshRenderer>();
			lu.cakeFires = Objs("Plamen", torta, 6, false);
			lu.balonGame = Obj("Balon", ekran);
			lu.balonArabGame = Obj("BalonArap", ekran, false);
			TextMesh level = Text("LevelNumber", ekran), levelIza = Text("LevelNumberIza", ekran);
			TextMesh koini1 = Text("BrojKoina1", ekran), koini2 = Text("BrojKoina2", ekran);
			// three unlocked items (the max screen: two other games)
			SetTextAndIconUnlockedMini[] u = new SetTextAndIconUnlockedMini[s == 1 ? 2 : 3];
			for (int i = 0; i < u.Length; i++) u[i] = Unlocked("Unlocked" + (i + 1), ekran, -1.5f + 1.5f * i);
			lu.dugmiciElementi = u;
			if (s == 0)
			{
				items.levelUpItem0 = u[0].gameObject; items.levelUpItem1 = u[1].gameObject; items.levelUpItem2 = u[2].gameObject;
				items.levelNumber = level; items.levelNumberIza = levelIza; items.brojKoina1LevelUp = koini1; items.brojKoina2LevelUp = koini2;
			}
			else if (s == 1)
			{
				items.levelMaxItem0 = u[0].gameObject; items.levelMaxItem1 = u[1].gameObject;
				items.levelNumberMax = level; items.levelNumberMaxIza = levelIza; items.brojKoina1Max = koini1; items.brojKoina2Max = koini2;
			}
			else
			{
				items.levelUpRasteItem0 = u[0].gameObject; items.levelUpRasteItem1 = u[1].gameObject; items.levelUpRasteItem2 = u[2].gameObject;
				items.levelNumberRaste = level; items.levelNumberIzaRaste = levelIza; items.brojKoina1LevelUpRaste = koini1; items.brojKoina2LevelUpRaste = koini2;
			}
		}

		ShopScreens(r);

		// The Easter eggs found (10): the egg, coins or an outfit, the way to dress-up.
		GameObject jaja = r.Screen(10);
		EggsCollectedEkran ec = jaja.Add<EggsCollectedEkran>();
		ec.kontrolaProtoka = r.Protok;
		ec.kojiZvuk = r.Zvuk;
		ec.HudCamera = r.HudCamera;
		ec.jajeGlavnoMat = new Material((Shader)null) { name = "JajeGlavno" };
		ec.coinsReward = Obj("CoinsReward", jaja, false);
		ec.coinsText = Text("CoinsText", ec.coinsReward);
		ec.coinsText2 = Text("CoinsText2", ec.coinsReward);
		ec.outfitReward = Obj("OutfitReward", jaja, false);
		ec.outfitText = Text("OutfitText", ec.outfitReward);
		ec.outfitText2 = Text("OutfitText2", ec.outfitReward);
		ec.dressLocalization = items.dressLocalization;
		ec.efekat1 = Obj("Efekat1", jaja, false);
		ec.efekat2 = Obj("Efekat2", jaja, false);
		Button("xDugmeCollected", jaja).At(3.5f, 4f);
		Button("GoToDressUp", jaja).At(0, -3f);
		int room = r.Script is DnevnaSoba ? 0 : r.Script is KuhinjaSoba ? 1 : r.Script is KupatiloSoba ? 2 : 3;
		foreach (int e in RoomEggs[room]) Button("EasterEggDugme" + e, r.Trid).At(-2f + e % 2 * 4f, -1f, 4f);

		// The dialogs.
		DailyRewardDialog daily = Dialog<DailyRewardDialog>(r, "DailyRewardDialog");
		daily.HudCamera = r.HudCamera;
		daily.kojiZvuk = r.Zvuk;
		daily.kontrolaProtoka = r.Protok;
		daily.kontrolaDijaloga = r.Dijalozi;
		GameObject dani = Obj("Dani", daily.gameObject);
		daily.trenutni = new GameObject[5]; daily.predjeni = new GameObject[5]; daily.nepredjeni = new GameObject[5];
		TextMesh[] dayTexts = new TextMesh[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject dan = Obj("Dan" + (i + 1), dani).At(-2f + i, 0);
			daily.trenutni[i] = Obj("Trenutni", dan, false);
			daily.predjeni[i] = Obj("Predjeni", dan, false);
			daily.nepredjeni[i] = Obj("Nepredjeni", dan, false);
			dayTexts[i] = Text("DanText", dan, "Day 1");
			Text("Nagrada", dan, "+" + daily.nagradePoDanu[i]);
		}
		daily.day2prvi = dayTexts[1]; daily.day2Drugi = Text("DanText2", dayTexts[1].gameObject, "Day 1");
		daily.day3prvi = dayTexts[2]; daily.day3Drugi = Text("DanText2", dayTexts[2].gameObject, "Day 1");
		daily.day4prvi = dayTexts[3]; daily.day4Drugi = Text("DanText2", dayTexts[3].gameObject, "Day 1");
		daily.day5prvi = dayTexts[4];
		Button("xDugmeDaily", daily.gameObject).At(3f, 2.5f);

		NotEnoughCoinsDijalog ne = Dialog<NotEnoughCoinsDijalog>(r, "NotEnoughCoinsDijalog");
		ne.HudCamera = r.HudCamera;
		ne.kojiZvuk = r.Zvuk;
		ne.kontrolaProtoka = r.Protok;
		ne.kontrolaDijaloga = r.Dijalozi;
		Button("xDugmeNotEnough", ne.gameObject).At(3f, 2.5f);
		Button("GoDugme", ne.gameObject).At(0, -1.5f);

		LockedUntilDijalog lk = Dialog<LockedUntilDijalog>(r, "LockedUntilDijalog");
		lk.kontrolaNovcica = r.Coins;
		lk.HudCamera = r.HudCamera;
		lk.brojLevela = Text("BrojLevela", lk.gameObject);
		lk.cena = Text("Cena", lk.gameObject);
		lk.kojiZvuk = r.Zvuk;
		lk.kontrolaProtoka = r.Protok;
		lk.kontrolaDijaloga = r.Dijalozi;
		Button("xDugme", lk.gameObject).At(3f, 2.5f);
		Button("BuyNowDugme", lk.gameObject).At(0, -1.5f);

		// The coin reward (video, invite, purchases...) and the outfit reward: the same dialog, a different sound.
		foreach (string name in new[] { "RewardDijalog", "RewardOdecaDijalog" })
		{
			RewardDijalog rd = Dialog<RewardDijalog>(r, name);
			rd.HudCamera = r.HudCamera;
			rd.kojiZvuk = r.Zvuk;
			rd.kontrolaDijaloga = r.Dijalozi;
			rd.coinsReward = name == "RewardDijalog";
			Button("xDugmeRewardDijalog", rd.gameObject).At(3f, 2.5f);
			Button("OKDugme", rd.gameObject).At(0, -1.5f);
		}
		RewardGlavnaDijalog rg = Dialog<RewardGlavnaDijalog>(r, "RewardGlavnaDijalog");
		rg.HudCamera = r.HudCamera;
		rg.kojiZvuk = r.Zvuk;
		Button("xDugmeRewardIgre", rg.gameObject).At(3f, 2.5f);

		PosleKupovineDIjalog pk = Dialog<PosleKupovineDIjalog>(r, "PosleKupovineDIjalog");
		pk.HudCamera = r.HudCamera;
		pk.kojiZvuk = r.Zvuk;
		pk.kontrolaDijaloga = r.Dijalozi;
		Button("xDugmePosleKupovine", pk.gameObject).At(3f, 2.5f);
		Button("OKDugme", pk.gameObject).At(0, -1.5f);

		WatchVideoForCoins wv = Dialog<WatchVideoForCoins>(r, "WatchVideoForCoins");
		wv.HudCamera = r.HudCamera;
		wv.kojiZvuk = r.Zvuk;
		wv.kontrolaDijaloga = r.Dijalozi;
		wv.dobitakVideoTXT = Text("DobitakVideoText", wv.gameObject);
		Button("xDugmeWatchVideoForCoins", wv.gameObject).At(3f, 2.5f);
		Button("WatchDugme", wv.gameObject).At(0, -1.5f);

		// The native-ad bubbles over the pet (KontrolaBubbles' new bubbles 3 and 7), shown only when an ad is loaded.
		foreach (int n in new[] { 3, 7 })
		{
			GameObject b = r.BubblesKontrola.bubblesNovi[n];
			NativeBubble nb = b.Add<NativeBubble>();
			nb.ctaButton = Button("nativeAdDugme", b);
			nb.callToActionTXT = Obj("CallToActionTXT", nb.ctaButton).Add<UnityEngine.UI.Text>();
			nb.titleTXT = Obj("TitleTXT", b).Add<UnityEngine.UI.Text>();
			nb.iconButton = Button("IkonaDugme", b);
			nb.ikonica = nb.iconButton.Add<UnityEngine.UI.Image>();
			nb.adchoiceButton = Button("adchoiceDugme", b);
			Button("CloseNativeXDugme", b);
		}

		// The list of the mini games and other apps (read from the network, which is not here).
		Obj("jsonTest", kontrole).Add<jsonTest>().gameName = "Emma";

		foreach (int n in new[] { 0, 2, 5, 6, 7, 10, 16, 17 }) SetLayer(r.Screen(n), HudLayer);
		foreach (Component c in new Component[] { ch, daily, ne, lk, rg, pk, wv, r.Dialog("RewardDijalog").transform, r.Dialog("RewardOdecaDijalog").transform })
			SetLayer(c.gameObject, HudLayer);
		foreach (int n in new[] { 3, 7 }) SetLayer(r.BubblesKontrola.bubblesNovi[n], HudLayer);
	}
}
