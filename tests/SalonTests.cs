/*
 * Drives the nail salon and make-up scenes through a simulated player, then checks prefs, coin
 * balances, scene numbers and pixels of the painted textures. Each test starts from Home, which
 * writes prefs and launches. Then either Enter or a room button opens the scene. Paint zooms on
 * one finger and strokes its nail in place. Pixels are read through Px, which turns a uv into an
 * index in GetPixels32, and compared as Hex strings. Most tests relaunch or reenter a scene to see
 * what persisted, and every test ends by asserting the engine recorded no exceptions.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// The nail salon (21) and make-up (28): polish, stickers and rings, posing and the photo, reset, painting the face.
public class SalonTests : TestScene
{
	// A later launch: age asked, house tutorial seen, today's daily reward given; the salon's tutorial and intro seen unless FIRSTVISIT.
	void Home(bool firstVisit = false)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", 2);
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		// FIRSTVISIT leaves only these two salon keys unset; the tutorial test relies on that to
		// find the tutorial active and at step 1.
		if (!firstVisit) { Prefs.SetString("PrikazaoTutorijalManikir", "aaa"); Prefs.SetString("PrikazanDialogNails", "aaaa"); }
		Launch();
	}

	// Opens SCENE straight away with COINS.
	void Enter(int scene, int coins)
	{
		// The balance is written before the load, so the scene reads it as it starts; callers pass
		// the balance the previous part of a test left.
		Prefs.SetInt("brojKoina", coins);
		Engine.LoadSceneNow(scene);
		// Three frames pass so the objects built on load exist before any Find or Click.
		Engine.Frames(3);
	}

	static bool On(string name) { return GameObject.Find(name) != null; }
	static Texture2D Nails { get { return Assets.Texture("tekturaZaNokti", 512, 512); } }
	static Texture2D Face { get { return Assets.Texture("tekturaZaSminku", 1024, 1024); } }
	/// <summary>
	/// Row-major lookup: for a 512 texture, uv 0.25,0.22 gives row (int)112.64=112 and column 128,
	/// so index 112*512+128=57472. u and v must stay below 1, or the index runs a column or row
	/// past the end.
	/// </summary>
	static Color32 Px(Texture2D t, float u, float v) { return t.GetPixels32()[(int)(v * t.height) * t.width + (int)(u * t.width)]; }
	/// <summary>
	/// Invariant culture keeps "0.25" parsing as a quarter whatever the machine's decimal separator
	/// is.
	/// </summary>
	static Color32 Px(Texture2D t, string uv) { string[] p = uv.Split(','); return Px(t, float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture)); }
	/// <summary>
	/// The same hex form as the colour prefs such as TrenutnoSelektovanaBojaLaka, so a pref string
	/// can be compared directly with a pixel.
	/// </summary>
	static string Hex(Color32 c) { return PodesiPolice.colorToHex(c); }
	/// <summary>
	/// Alpha is ignored: only the colour channels decide "white".
	/// </summary>
	static bool White(Color32 c) { return c.r == 255 && c.g == 255 && c.b == 255; }
	/// <summary>
	/// LoadImage resizes the placeholder 2x2 texture to the PNG's own size, so Px sees the saved
	/// image's real dimensions.
	/// </summary>
	Texture2D Png(string file) { Texture2D t = new Texture2D(2, 2); t.LoadImage(File.ReadAllBytes(Path.Combine(DataDir, file))); return t; }

	// The nail canvas uv of each finger (ProracunajSvojuPoziciju's places: fingers 0-1 below, 2-3 above).
	static readonly string[] Nail = { "0.25,0.22", "0.75,0.22", "0.25,0.68", "0.75,0.68" };

	// Zooms on FINGER, strokes its nail, zooms out.
	static void Paint(int finger)
	{
		Player.Click("KolajderPrst" + finger);
		// Start and end are the same nail point: a tap-stroke that paints just that nail.
		Player.DragAt("DeteKolajder@" + Nail[finger], "DeteKolajder@" + Nail[finger]);
		Player.Wait(0.5f);
		Player.Click("OdzumirajDugme");
	}

	[Fact]
	public void PolishBoughtOrOwnedPaintsEachNailAndTheNextLaunchShowsIt()
	{
		Home();
		Enter(21, 250);
		Player.Click("OdzumirajDugme");
		Player.Click("HolderLakoviDugme");
		// The button number is one above the key index: LakDugme21 checks KupljenLak20 here, and
		// LakDugme5 sets KupljenLak4 below.
		Player.Click("LakDugme21");                  // 400 coins: refused, the coin shop opens
		Assert.True(On("6ShopZaCoinsEkran"));
		Assert.False(Prefs.HasKey("KupljenLak20"));
		Assert.Equal(250, Prefs.GetInt("brojKoina"));
		Player.Click("xDugmeShop");
		Player.Click("LakDugme5");                   // 100 coins: bought and chosen
		// 250 less the 100 polish gives 150.
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		Assert.True(Prefs.HasKey("KupljenLak4"));
		Assert.True(On("GlavniMeni"));
		string bought = Prefs.GetString("TrenutnoSelektovanaBojaLaka");
		Paint(0);
		Paint(1);
		Player.Click("HolderLakoviDugme");
		Player.Click("LakDugme2");                   // owned: chosen for nothing
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		string owned = Prefs.GetString("TrenutnoSelektovanaBojaLaka");
		Assert.NotEqual(bought, owned);
		Paint(2);
		Paint(3);
		string[] want = { bought, bought, owned, owned };
		// Nails 0-1 carry the bought colour and 2-3 the owned one.
		for (int f = 0; f < 4; f++) Assert.Equal(want[f], Hex(Px(Nails, Nail[f])));
		// A point between the fingers stays white, so no stroke spilled past its nail.
		Assert.True(White(Px(Nails, 0.5f, 0.45f)));

		Player.Click("DugmeClose");                  // leaving the salon saves the nails
		Player.Wait(1f);
		// Only nail 2 is sampled from the saved PNG; the reload below checks all four.
		Assert.Equal(want[2], Hex(Px(Png("EmmaPhotos/tekturaZaNokti.png"), Nail[2])));
		Launch();
		Enter(21, 150);
		for (int f = 0; f < 4; f++) Assert.Equal(want[f], Hex(Px(Nails, Nail[f])));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void StickerPlacedScaledConfirmedOrRemovedAndRingOnTheChosenFingerStayAfterAReload()
	{
		Home();
		Enter(21, 200);
		Player.Click("StikerHolderDugme");
		// 200 less 150 leaves 50, and the selected sticker index is the button number less one.
		Player.Click("LakDugme5");                   // sticker 4 for 150 coins
		Assert.Equal(50, Prefs.GetInt("brojKoina"));
		Assert.Equal(4, Prefs.GetInt("TrenutnoSelektovanIndexStikera"));
		Player.Drag("StikerHolderDugme", "KolajderPrst2");
		Transform holder = Player.Target("StikeriNaNoktima").transform;
		Assert.Equal(1, holder.childCount);
		Transform sticker = holder.GetChild(0);
		// The clone's name starts with the finger it was dropped on (2) and ends with its index
		// (0).
		Assert.Equal("2StickerManikirZaPrst(Clone)0", sticker.name);
		Assert.Equal("4", sticker.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Player.Drag(sticker.name, "Linija0");        // moved on the nail
		Assert.NotEqual(Vector3.zero, sticker.localPosition);
		Player.Drag("RotScaleButton0", "KolajderPrst3");
		// Dragging the handle to the next finger's place scales the sticker to 3, compared to
		// three decimals.
		Assert.Equal(3f, sticker.localScale.x, 3);
		Player.Click("OkButton0");
		// After OK its second child, the edit controls, is hidden.
		Assert.False(sticker.GetChild(1).gameObject.activeSelf);
		Player.Drag("StikerHolderDugme", "KolajderPrst0");   // a second one, then removed
		Assert.Equal(2, holder.childCount);
		Player.Click("CloseButton1");
		// Destroy takes effect at the end of a frame, so the count is read one frame later.
		Engine.Frame();
		Assert.Equal(1, holder.childCount);
		Player.Click("OdzumirajDugme");              // done: the sticker is drawn into the nails
		Player.Wait(0.5f);
		Vector3 p = sticker.GetChild(0).GetChild(0).position;
		// Maps the sticker's world position to nail uv: p.x of -102.5 and p.y of -2.8 give u 0.25
		// and v 0.22.
		float u = (p.x + 105f) / 10f, v = (p.y + 5f) / 10f;
		Color32 art = Resources.Load<Sprite>("ResourcesManikir/Stickers/4").texture.GetPixel(16, 16);
		Assert.Equal(Hex(art), Hex(Px(Nails, u, v)));
		// The sticker-less copy stays white there, so the sticker was drawn only into the main
		// nail texture.
		Assert.True(White(Px(Assets.Texture("tekturaZaNoktiBezStikera", 512, 512), u, v)));

		Player.Click("HolderPrstenjeDugme");
		Player.Click("LakDugme5");                   // ring 4 costs 250: refused
		Assert.True(On("6ShopZaCoinsEkran"));
		Player.Click("xDugmeShop");
		Player.Click("LakDugme2");                   // an owned diamond ring
		Player.Drag("HolderPrstenjeDugme", "PrstenDugmeMaliPrst");
		Assert.Equal(1, Prefs.GetInt("PostavljenNaPrst2"));
		// Finger 0 has no key, so the default -1 comes back.
		Assert.Equal(-1, Prefs.GetInt("PostavljenNaPrst0", -1));
		Assert.True(Player.Target("PrstenMestoMaliPrst").transform.Find("PrstenDijamant").gameObject.activeSelf);
		Player.Click("DugmeClose");
		Player.Wait(1f);

		Launch();
		// Reentered with the 50 coins left after the sticker.
		Enter(21, 50);
		holder = Player.Target("StikeriNaNoktima").transform;
		Assert.Equal(1, holder.childCount);
		Assert.Equal("2StickerManikirZaPrst(Clone)0", holder.GetChild(0).name);
		Assert.True(Player.Target("PrstenMestoMaliPrst").transform.Find("PrstenDijamant").gameObject.activeSelf);
		Assert.False(Player.Target("PrstenMestoKaziPrst").transform.Find("PrstenDijamant").gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PoseAndPhotoResetAfterConfirmingAndCloseBackToTheRoom()
	{
		Home();
		Enter(27, 0);
		Player.Click("Animacija3Dugme");             // the bedroom's: the day's first manicure brings its reward back there
		Player.Wait(1f);
		Player.Click("DugmeClose");
		Player.Wait(1f);
		Assert.Equal(27, Engine.LoadedScene);
		// The reward dialog shows in scene 27 after returning, not in the salon.
		Assert.True(On("RewardDijalog"));

		// A ring preset on finger 0 through prefs, which the reset below must clear.
		Prefs.SetInt("PostavljenNaPrst0", 0);
		Prefs.SetString("PostavljenaBojaNaPrst0", "FF0000FF");
		Enter(24, 0);
		Player.Click("Animacija3Dugme");             // the living room's nail salon button
		Player.Wait(1f);
		Assert.Equal(21, Engine.LoadedScene);
		// Painted without zooming first: the stroke still reaches finger 1's nail.
		Player.DragAt("DeteKolajder@0.75,0.22", "DeteKolajder@0.75,0.22");
		Player.Wait(0.5f);
		Assert.False(White(Px(Nails, 0.75f, 0.22f)));

		Player.Click("OdzumirajDugme");
		Player.Click("NextDugme");
		Assert.True(On("PoziranjeEkran"));
		Assert.False(On("GlavniMeni"));
		Player.Click("StanjeDugme2");
		Assert.Equal(Player.Target("PozaKamere1").transform.position, Camera.main.transform.position);
		Player.Click("BackDugme");
		Assert.True(On("GlavniMeni"));
		// Back returns the camera to its menu spot at (0,0,-4).
		Assert.Equal(new Vector3(0, 0, -4), Camera.main.transform.position);

		Player.Click("DugmeReset");
		Player.Click("NoDugme");
		Assert.False(On("ResetDijalog"));
		// No leaves the preset ring in place; Yes below clears it to -1 and whitens the painted
		// nail.
		Assert.Equal(0, Prefs.GetInt("PostavljenNaPrst0"));
		Player.Click("DugmeReset");
		Player.Click("YesDugme");
		Assert.Equal(-1, Prefs.GetInt("PostavljenNaPrst0"));
		Assert.True(White(Px(Nails, 0.75f, 0.22f)));

		Player.Click("DugmeClose");
		Player.Wait(1f);
		Assert.Equal(24, Engine.LoadedScene);

		Player.Click("Animacija3Dugme");
		Player.Wait(1f);
		Player.Click("OdzumirajDugme");
		Player.Click("NextDugme");
		Player.Click("StanjeDugme3");
		Player.Click("NextDugme");                   // the photo
		Player.Wait(1.5f);
		// The photo file's number comes from the brojka pref.
		Assert.True(File.Exists(Path.Combine(DataDir, "EmmaTheCat", "Photo0" + Prefs.GetInt("brojka") + ".png")));
		Assert.True(On("ShareSlikeEkran"));
		Assert.Equal(new Vector3(0, 0, -4), Camera.main.transform.position);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MakeUpPaintsTheFaceRemoverAndWipesClearItCloseSavesAndReturns()
	{
		Home();
		Enter(24, 0);
		Player.Click("Animacija4Dugme");             // the living room's make-up button
		Player.Wait(1f);
		Assert.Equal(28, Engine.LoadedScene);
		Assert.True(On("CetkaPuder"));
		Player.Click("RuzDugme");
		Assert.False(On("CetkaPuder"));
		Player.Click("StrelicaRuzDesno");
		Player.DragAt("CetkaRuz1", "Lice@0.5,0.18");  // lipstick on the lips
		Color32 lips = Px(Face, 0.5f, 0.18f);
		Assert.False(White(lips));
		// Red above green marks the lipstick colour after the arrow changed it.
		Assert.True(lips.r > lips.g);
		Player.Click("SenkaDugme");
		Player.DragAt("CetkaSenka03", "Lice@0.35,0.6"); // shadow over an eye
		Color32 eye = Px(Face, 0.35f, 0.6f);
		Assert.False(White(eye));
		Player.DragAt("CetkaSkidanje", "Lice@0.35,0.6"); // the remover takes half of it off
		Color32 lighter = Px(Face, 0.35f, 0.6f);
		// A higher channel sum means a lighter pixel: the remover lightened the shadow but left
		// some of it.
		Assert.True(lighter.r + lighter.g + lighter.b > eye.r + eye.g + eye.b);
		Assert.False(White(lighter));

		Player.Click("xDugme");
		// The saved image is checked before the wait, so closing writes tempPhoto at once.
		Assert.Equal(Hex(lighter), Hex(Px(Png("EmmaPhotos/tempPhoto.png"), 0.35f, 0.6f)));
		Player.Wait(1f);
		Assert.Equal(24, Engine.LoadedScene);
		// brushing the teeth takes the lipstick off, the shower all of it
		Player.Click("KupatiloSobaDugme");
		Player.Wait(1f);
		Player.Click("UmivaoniciKolider");
		Player.Wait(0.5f);
		Player.Drag("Cetkica", "UstaKolGoreSredina");
		Assert.True(White(Px(Face, 0.5f, 0.18f)));
		// Brushing the teeth clears the lips but leaves the eye shadow unchanged.
		Assert.Equal(Hex(lighter), Hex(Px(Face, 0.35f, 0.6f)));
		Player.Click("CloseDugme");
		Player.Wait(0.5f);
		Player.Click("TusKabinaKolider");
		Player.Wait(0.5f);
		Player.Drag("TUSSS", "StomakKol");
		Assert.True(White(Px(Face, 0.35f, 0.6f)));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FirstVisitShowsTheIntroAndLetsOnlyTheTutorialsNextStepThrough()
	{
		Home(firstVisit: true);
		Enter(21, 500);
		// The statics show the tutorial running from step 1.
		Assert.True(MainMenuManikir.tutorijalManikirAktivan);
		Assert.Equal(1, MainMenuManikir.stanjeTutorijalaManikir);
		Player.Click("OKDugme");
		Assert.False(On("NailSaloonDialog1"));
		Player.Click("xDugme");
		Assert.False(On("NailSaloonDialog2"));
		Player.Click("StikerHolderDugme");           // not this step
		Player.Click("DugmeReset");
		Assert.False(On("StikeriMeni"));
		// Off-step buttons open nothing while the tutorial runs.
		Assert.False(On("ResetDijalog"));
		Player.Click("HolderLakoviDugme");
		Assert.True(On("LakoviMeni"));
		Assert.Equal(2, MainMenuManikir.stanjeTutorijalaManikir);
		Player.Click("LakDugme2");                   // only the first polish, and no closing
		Player.Click("DugmeClose");
		// Closing is ignored at step 2, so the polish menu stays open.
		Assert.True(On("LakoviMeni"));
		Player.Click("LakDugme1");
		Assert.Equal(3, MainMenuManikir.stanjeTutorijalaManikir);
		Assert.True(On("RukaTutorijal3"));
		Assert.False(On("RukaTutorijal2"));

		Launch();
		Enter(21, 500);
		// Reaching step 3 is enough for the next visit to start without the tutorial or the intro.
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.False(On("NailSaloonDialog1"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARingDroppedOnTheMenuGoesNowhereAndTheRemoverTakesItOffAfterTheSecondTap()
	{
		Home();
		// Ring 2 on finger 1 with a gold colour, preset before entering.
		Prefs.SetInt("PostavljenNaPrst1", 2);
		Prefs.SetString("PostavljenaBojaNaPrst1", "FFD700FF");
		Enter(21, 0);
		GameObject gold = Player.Target("PrstenMestoSrednjiPrst").transform.Find("PrstenZlato").gameObject;
		Assert.True(gold.activeSelf);
		Assert.Equal("FFD700FF", Hex(gold.transform.GetChild(0).GetComponent<Renderer>().material.color));
		Player.Click("HolderPrstenjeDugme");
		Player.Click("DugmeClose");
		// A ring dropped back on its own button sets no finger and shows no ring.
		Player.Drag("HolderPrstenjeDugme", "HolderPrstenjeDugme");
		Assert.Equal(-1, Prefs.GetInt("PostavljenNaPrst0", -1));
		Assert.Equal(-1, Prefs.GetInt("PostavljenNaPrst2", -1));
		Assert.False(Player.Target("PrstenMestoKaziPrst").transform.Find("PrstenSrce").gameObject.activeSelf);
		Assert.True(gold.activeSelf);

		Player.Click("PrstenDugmeSrednjiPrst");      // the remover shows; a tap elsewhere hides it
		Assert.True(On("ObrisiPrstenjeDugme"));
		Player.Click("HolderLakoviDugme");
		Assert.False(On("ObrisiPrstenjeDugme"));
		// The tap that hides the remover is consumed: the polish menu does not open.
		Assert.False(On("LakoviMeni"));
		Player.Click("PrstenDugmeSrednjiPrst");
		Player.Click("ObrisiPrstenjeDugme");
		Assert.Equal(-1, Prefs.GetInt("PostavljenNaPrst1"));
		Assert.False(gold.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARefusedPolishIsBoughtOnceTheStoreSellsCoins()
	{
		Home();
		Enter(21, 0);
		Player.Click("OdzumirajDugme");
		Player.Click("HolderLakoviDugme");
		Player.Click("LakDugme5");
		Assert.True(On("6ShopZaCoinsEkran"));
		// Calls the store's success method directly, as a finished purchase of PileOfCoins would.
		GameObject.Find("Komunikacija").GetComponent<Komunikacija>().KupioInApp("PileOfCoins");   // the store's success call
		Assert.True(On("RewardDijalog"));
		Assert.Equal("+1000", Player.Target("RewardText").GetComponent<TextMesh>().text);
		Assert.Equal(1000, CoinsKontroler.brojKoina);
		Player.Click("xDugmeRewardDijalog");
		Assert.False(On("RewardDijalog"));
		Player.Click("xDugmeShop");
		Player.Click("LakDugme5");
		Assert.True(Prefs.HasKey("KupljenLak4"));
		// 1000 coins less the 100 polish leaves 900.
		Assert.Equal(900, Prefs.GetInt("brojKoina"));
		Assert.True(On("GlavniMeni"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BackKeyZoomsOutThenLeavesTheSalonAndInMakeUpSavesAndLeaves()
	{
		Home();
		Enter(24, 0);
		Player.Click("Animacija3Dugme");
		Player.Wait(1f);
		Assert.True(On("OdzumirajDugme"));
		Assert.True(On("KontrolaLakiranja"));
		// The first Escape only zooms out: the zoom controls go and Next appears; the second
		// leaves to scene 24.
		Player.Key("Escape");
		Assert.False(On("OdzumirajDugme"));
		Assert.False(On("KontrolaLakiranja"));
		Assert.True(On("NextDugme"));
		Player.Key("Escape");
		Player.Wait(1f);
		Assert.Equal(24, Engine.LoadedScene);

		Player.Click("Animacija4Dugme");
		Player.Wait(1f);
		Player.DragAt("CetkaPuder", "Lice@0.5,0.5");
		Color32 powder = Px(Face, 0.5f, 0.5f);
		Player.Key("Escape");
		// In make-up, Escape writes tempPhoto before the scene changes, so it matches the face
		// straight away.
		Assert.Equal(Hex(powder), Hex(Px(Png("EmmaPhotos/tempPhoto.png"), 0.5f, 0.5f)));
		Player.Wait(1f);
		Assert.Equal(24, Engine.LoadedScene);
		Assert.Empty(Engine.Exceptions);
	}
}
