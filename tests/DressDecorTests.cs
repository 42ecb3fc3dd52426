using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// Dressing the pet (dress-up scene 3/23) and decorating the rooms (each room's decor screen).
public class DressDecorTests : TestScene
{
	// A later launch (age asked, tutorial seen, today's reward given) at LEVEL with COINS, the pet of SIZE (at level 1 no
	// item is opened by a level yet, so none is new and the lists step one by one).
	void Home(int size, int coins, int level = 1, int points = 0)
	{
		Prefs.SetInt("TrenutniPoeni", points);
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", size);
		Prefs.SetString("OstavljenDaSpava", "ne");
		// Today's day, month and year as the last reward date keep the daily reward from being
		// given on this launch.
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		Prefs.SetInt("brojKoina", coins);
		Prefs.SetInt("TrenutniLevel", level);
		Launch();
		Engine.Frames(2);
	}

	// The look the select button shows (SelectButtonInterface: one child on).
	static string Look(string button) { return Scenes.SelectLooks.Single(l => GameObject.Find(button).transform.Find(l).gameObject.activeSelf); }
	/// <summary>
	/// Screens are picked by child order under KontrolaFullScreenEkrana, so reordering those
	/// children changes what every number in these tests means.
	/// </summary>
	static bool ScreenOn(int n) { return GameObject.Find("KontrolaFullScreenEkrana").transform.GetChild(n).gameObject.activeSelf; }
	/// <summary>
	/// sharedMaterial is read so that checking a surface does not make Unity give the renderer its
	/// own material copy.
	/// </summary>
	static Material Surface(string name) { return GameObject.Find(name).GetComponent<Renderer>().sharedMaterial; }
	static void Clicks(params string[] names) { foreach (string n in names) Player.Click(n); }
	// Opens SCENE as the game's loaders do.
	static void Go(int scene) { Player.Scene(scene); Player.Wait(0.5f); }

	[Fact]
	public void DressingThePetBuysSelectsAndTheLookStaysInTheRoomsAndTheSalon()
	{
		// At level 1 nothing opens by level, so the hat list starts on hat 1 and each arrow steps
		// one item.
		Home(2, 300);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		Assert.Equal(23, Application.loadedLevel);
		Player.Click("KapeDugme");
		Assert.EndsWith(" 1", Text("ImeElementa"));
		Assert.Equal("Izaberi", Look("SelectDugme"));
		Player.Click("SelectDugme");
		Assert.Equal("Izabrano", Look("SelectDugme"));
		Assert.Equal(1, Prefs.GetInt("characterActive0"));
		Assert.True(Active("Kapa1"));
		// hat 3 costs 150: shown on the pet, bought
		Clicks("StrelicaDesnoDugme", "StrelicaDesnoDugme");
		Assert.True(Active("Kapa3"));
		Assert.False(Active("Kapa1"));
		Assert.Equal("Kupi", Look("SelectDugme"));
		Assert.Equal("150", Text("Cena"));
		Player.Click("SelectDugme");
		// 300 - 150 = 150 coins left.
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		Assert.Equal(3, Prefs.GetInt("characterActive0"));
		// hat 5 opens at level 4
		Clicks("StrelicaDesnoDugme", "StrelicaDesnoDugme");
		Assert.Equal("ZakljucanoDoNivoa", Look("SelectDugme"));
		Assert.Equal("4", Text("Nivo"));
		Player.Click("SelectDugme");
		// A locked item is shown but selecting it changes nothing: hat 3 stays chosen.
		Assert.Equal(3, Prefs.GetInt("characterActive0"));
		// hat 4 costs 400, more than is left: the coin shop opens instead
		Clicks("StrelicaLevoDugme", "SelectDugme");
		// Child 6 is the coin shop. 150 coins cannot buy the 400-coin hat, so coins and the choice
		// stay as they were.
		Assert.True(ScreenOn(6));
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		Assert.Equal(3, Prefs.GetInt("characterActive0"));
		// Category 1 is the fur. One arrow from fur 0 reaches fur 1.
		Clicks("xDugmeShop", "KrznoDugme", "StrelicaDesnoDugme", "SelectDugme");
		Assert.Equal(1, Prefs.GetInt("characterActive1"));
		// the nail salon's hand takes the fur
		Player.Click("NailSalonDugme");
		Player.Wait(1);
		Assert.Equal(21, Application.loadedLevel);
		// The hand uses the adult fur textures. The room's size-2 pet below uses the baby ones
		// (babyFur1) for the same choice.
		Assert.Equal("adultFur1", UnityEngine.Object.FindObjectOfType<PodesiMaterijaleManikir>().rukaMat.mainTexture.name);
		// the next launch: the room's pet wears hat 3 and fur 1; hat 3 stays bought
		Home(2, 150);
		Assert.Equal(24, Application.loadedLevel);
		Assert.True(Active("Kapa3"));
		Assert.False(Active("Kapa1"));
		Assert.Equal("babyFur1", Surface("Telo").mainTexture.name);
		// The bought flags are a 22-entry bool array per category, false by default. Index 3 is
		// hat 3.
		Assert.True(PlayerPrefsX.GetBoolArray("boughtCharacter0", false, 22)[3]);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnItemThatTakesAColourIsTintedWithTheWheelAndKeepsIt()
	{
		Home(5, 300);
		Go(16);
		Clicks("DecorDugme", Scenes.DecorButton(2));
		// rug 1 takes a colour: the wheel shows its palette
		Assert.True(Active("DecorBoje"));
		Clicks("Boja3", "DecorSelect");
		DressBathRoom d = UnityEngine.Object.FindObjectOfType<DressBathRoom>();
		// The colour key holds category 2 and element 1 in its name, and its value is the palette
		// index picked (Boja3).
		Assert.Equal(3, Prefs.GetInt("colorActiveBathC2E1"));
		Assert.Equal(1, Prefs.GetInt("bathActive2"));
		// rug 2 takes none: no wheel
		Player.Click("DecorStrelicaDesno");
		Assert.False(Active("DecorBoje"));
		Player.Click("DecorX");
		Assert.Equal(d.paletteCarpets.list[3], Surface("KupatiloTepih").color);
		Assert.Equal("1", Surface("KupatiloTepih").mainTexture.name);
		// A fresh launch must rebuild the same tint from palette index 3. That index is saved, not
		// the colour itself.
		Home(5, 300);
		Go(16);
		Assert.Equal(UnityEngine.Object.FindObjectOfType<DressBathRoom>().paletteCarpets.list[3], Surface("KupatiloTepih").color);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EachRoomIsDecoratedBoughtLockedAndKeptAcrossALaunch()
	{
		Home(2, 500);
		// the wallpaper of each room: the living room's second one (the first is opened by colouring), the others' first,
		// which takes a colour
		var rooms = new[] { (24, 0, "DnevnaZid", "livingActive0", 2), (25, 3, "KuhinjaZid", "kitchenActive3", 1), (26, 3, "KupatiloZid", "bathActive3", 1), (27, 4, "SpavacaZid", "bedroomActive4", 1) };
		// Color.clear stays if scene 25 is never visited. The check against white at the end then
		// proves a real tint was stored.
		Color kitchen = Color.clear;
		foreach (var (scene, cat, wall, pref, item) in rooms)
		{
			Go(scene);
			Clicks("DecorDugme", Scenes.DecorButton(cat));
			// The living room's wallpaper 1 is opened only through the coloring book, so the arrow
			// steps to 2. The other rooms keep item 1 and tint it with Boja2.
			if (scene == 24) Player.Click("DecorStrelicaDesno");
			else Player.Click("Boja2");
			Clicks("DecorSelect", "DecorX");
			Assert.Equal(item, Prefs.GetInt(pref));
			Assert.Equal(item.ToString(), Surface(wall).mainTexture.name);
			if (scene == 25) kitchen = Surface(wall).color;
		}
		// the bedroom's sheets: 3 is bought with 150 coins, 4 (400) is more than is left, 5 opens at level 6
		Clicks("DecorDugme", Scenes.DecorButton(5), "DecorStrelicaDesno", "DecorStrelicaDesno");
		Assert.Equal("150", Text("Cena"));
		Player.Click("DecorSelect");
		// 500 - 150 = 350.
		Assert.Equal(350, Prefs.GetInt("brojKoina"));
		Assert.Equal(3, Prefs.GetInt("bedroomActive5"));
		Clicks("DecorStrelicaDesno", "DecorSelect");
		// Decor answers a shortage with a dialog, where dress-up opened the coin shop.
		Assert.True(Active("NotEnoughCoinsDijalog"));
		Assert.Equal(350, Prefs.GetInt("brojKoina"));
		Player.Click("DecorStrelicaDesno");
		Assert.Equal("ZakljucanoDoNivoa", Look("DecorSelect"));
		Assert.Equal("6", Text("Nivo"));
		Player.Click("DecorX");
		// Neither the refused item 4 nor the locked item 5 replaced the bought sheets 3.
		Assert.Equal("3", Surface("Posteljina").mainTexture.name);
		// the next launch keeps every room's choice
		Home(2, 350);
		foreach (var (scene, cat, wall, pref, item) in rooms)
		{
			Go(scene);
			Assert.Equal(item.ToString(), Surface(wall).mainTexture.name);
		}
		Assert.Equal("3", Surface("Posteljina").mainTexture.name);
		Go(25);
		Assert.Equal(kitchen, Surface("KuhinjaZid").color);
		Assert.NotEqual(Color.white, kitchen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LeavingDressUpOrDecorGoesBackWhereItWasOpened()
	{
		Home(5, 300);
		// Scene 15 is the big pet's kitchen. Dress-up (3) must return there, not to the home room.
		Go(15);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		Assert.Equal(3, Application.loadedLevel);
		Player.Click("xDugme");
		Player.Wait(1);
		Assert.Equal(15, Application.loadedLevel);
		Go(17);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		// Escape leaves dress-up the same way the x button does.
		Player.Key("Escape");
		Player.Wait(1);
		Assert.Equal(17, Application.loadedLevel);
		Player.Click("DecorDugme");
		// Child 11 is the decor screen. It opens over the room without a scene change and hides
		// the decor button while open.
		Assert.True(ScreenOn(11));
		Assert.False(Active("DecorDugme"));
		Player.Click("DecorX");
		Assert.False(ScreenOn(11));
		Assert.True(Active("DecorDugme"));
		Assert.Equal(17, Application.loadedLevel);
	}

	[Fact]
	public void APaintingWallpaperOpensTheColoringBookUntilItsPictureIsColoured()
	{
		Home(5, 300);
		// The size-5 pet opens in scene 2, whose wallpaper 1 is locked behind a painting.
		Clicks("DecorDugme", Scenes.DecorButton(0));
		Assert.Equal("ZakljucanoBojanka", Look("DecorSelect"));
		Player.Click("DecorSelect");
		Player.Wait(1);
		Assert.Equal(12, Application.loadedLevel);
		// Picture 14 is the one the coloring book is told to show for this wallpaper. Nothing is
		// chosen yet.
		Assert.Equal(14, Prefs.GetInt("BrojBojankeIzDekora"));
		Assert.Equal(0, Prefs.GetInt("livingActive0"));
		// the coloring book opens wallpaper 1 when its picture is bought (LibraryScreen's flag); then it is chosen
		PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving0", new[] { false, true, false, false, false, false });
		// The room is reloaded so the decor screen reads the flag again.
		Go(2);
		Clicks("DecorDugme", Scenes.DecorButton(0));
		Assert.Equal("Izaberi", Look("DecorSelect"));
		Player.Click("DecorSelect");
		Assert.Equal(1, Prefs.GetInt("livingActive0"));
	}

	[Fact]
	public void ACostumeReplacesTheOtherClothesAndAHatTakesItOff()
	{
		Home(5, 300);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		// Choosing costume 1 also clears the hat (characterActive0 goes to 0).
		Clicks("KostimiDugme", "StrelicaDesnoDugme", "SelectDugme");
		Assert.Equal(1, Prefs.GetInt("costumeSelected"));
		Assert.Equal(1, Prefs.GetInt("characterActive5"));
		Assert.Equal(0, Prefs.GetInt("characterActive0"));
		Assert.True(Active("Kostim1"));
		// a premium costume asks for the full game
		Clicks("StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme");
		Assert.Equal("Premium", Look("SelectDugme"));
		Player.Click("SelectDugme");
		Assert.True(ScreenOn(5));
		Player.Scene(2);
		Player.Wait(0.5f);
		Assert.True(Active("Kostim1"));
		Assert.False(Active("Kapa0"));
		Player.Click("DressUpDugme");
		Player.Wait(1);
		// Choosing a hat clears the costume again, the reverse of the rule above.
		Clicks("KapeDugme", "StrelicaDesnoDugme", "SelectDugme");
		Assert.Equal(0, Prefs.GetInt("costumeSelected"));
		Assert.Equal(1, Prefs.GetInt("characterActive0"));
		Assert.False(Active("Kostim1"));
		Assert.True(Active("Kapa1"));
	}

	[Fact]
	public void ItemsOpenedByTheLevelAreMarkedNewAndShownFirst()
	{
		// Level 4 opens hats 3-5 and outfits 25-27 at once.
		Home(5, 300, 4);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		// hats 3-5 and outfits 25-27 open at levels 2-4: each category's badge counts three
		Assert.Equal("3", GameObject.Find("KapeDugme").transform.Find("NovoBadge/Broj").GetComponent<TextMesh>().text);
		Assert.Equal("3", GameObject.Find("OdecaDugme").transform.Find("NovoBadge/Broj").GetComponent<TextMesh>().text);
		// the hats open on the first new one, the arrow goes to the next new one; once seen they are new no more
		Player.Click("KapeDugme");
		Assert.Equal(3, UnityEngine.Object.FindObjectOfType<DressCharacter>().getCurrentElementIndex(0));
		Clicks("StrelicaDesnoDugme", "StrelicaDesnoDugme");
		Assert.Equal(5, UnityEngine.Object.FindObjectOfType<DressCharacter>().getCurrentElementIndex(0));
		// The badge goes off once all three new hats have been shown.
		Assert.False(Active("KapeDugme/NovoBadge"));
		Assert.Equal("Izaberi", Look("SelectDugme"));
	}

	// A rule test of the older in-room dress-up: nothing in src turns its screen on, so it is turned on here.
	[Fact]
	public void RuleTheOlderInRoomDressUpBuysAndTintsAHatThatTheGrownPetWears()
	{
		// Size 3, level 29 and 590 points are the state from which the sleep restore below brings
		// the level-up screen.
		Home(3, 300, 29, 590);
		GameObject.Find("KontrolaFullScreenEkrana").transform.Find("DressUpSoba").gameObject.SetActive(true);
		// hat 0 takes no colour: no wheel; hat 1 takes one and costs 100
		Player.Click("StrelicaDesnoDuggme");
		Assert.False(Active("MenjanjeBojaSlider"));
		Player.Click("StrelicaDesnoDuggme");
		Assert.Equal("100", Text("CenaItema"));
		Assert.True(Active("MenjanjeBojaSlider"));
		Player.Click("OtkljucanoDuggme");
		// 300 - 100 = 200.
		Assert.Equal(200, Prefs.GetInt("brojKoina"));
		Assert.True(Active("StaraKapa1"));
		Player.Click("Boja3");
		// The tint goes through the hat's own material property _NewColor, taken from
		// DressUpSoba's table at the chosen index.
		Assert.Equal(DressUpSoba.bojeZaBojenjeKapa[3], GameObject.Find("StaraKapa1").GetComponent<Renderer>().material.GetColor("_NewColor"));
		Assert.Equal(3, Prefs.GetInt("BojaKapeModela1"));
		// another screen turns it off: the choice is saved
		Player.Click("LevelDugme");
		Assert.Equal(1, Prefs.GetInt("kojeKape"));
		Player.Click("xDugmeLevelInfo");
		// growing up: the grown pet on the level-up screen wears it
		Prefs.SetInt("EnergijaSpavacaSoba", 50);
		Player.Click("SpavacaSobaDugme");
		Player.Wait(1);
		Player.Click("EnergyRestoreDugme");
		Player.Wait(3);
		Assert.True(ScreenOn(17));
		Assert.True(Active("RasteKapa1"));
		Assert.False(Active("RasteKapa0"));
	}

	// A rule test of the debug HUD: nothing in src turns it on or calls it (its buttons were wired in the editor).
	[Fact]
	public void RuleTheDebugHudStepsFurAndEyesWithoutTheLastOneAndSetsTheCakeNumber()
	{
		Home(5, 300);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		TempHUD hud = GameObject.Find("HUD").transform.Find("TempHUD").GetComponent<TempHUD>();
		DressCharacter d = UnityEngine.Object.FindObjectOfType<DressCharacter>();
		// Fur starts at 0. Five calls give adultFur1-5 and the sixth wraps to 0. Eyes wrap the
		// same way after Eye17.
		for (int i = 1; i <= 5; i++) { hud.PromeniSkin(); Assert.Equal("adultFur" + i, d.adultFurMat.mainTexture.name); }
		hud.PromeniSkin();
		Assert.Equal("adultFur0", d.adultFurMat.mainTexture.name);
		for (int i = 0; i < 17; i++) hud.PromeniEyes();
		Assert.Equal("Eye17", d.eyesMat.mainTexture.name);
		hud.PromeniEyes();
		Assert.Equal("Eye0", d.eyesMat.mainTexture.name);
		// The level shows as blend shapes on the cake's three digit meshes. The third mesh has all
		// nine weights at 0.
		hud.SetLevel(25);
		SkinnedMeshRenderer[] cake = Enumerable.Range(0, 3).Select(i => GameObject.Find("Panda3DModel").transform.Find("Torta/TortaBroj" + i).GetComponent<SkinnedMeshRenderer>()).ToArray();
		Assert.Equal(100f, cake[0].GetBlendShapeWeight(4));
		Assert.Equal(100f, cake[1].GetBlendShapeWeight(1));
		Assert.Equal(0f, cake[1].GetBlendShapeWeight(4));
		Assert.All(Enumerable.Range(0, 9), i => Assert.Equal(0f, cake[2].GetBlendShapeWeight(i)));
	}

	[Fact]
	public void AHatChosenInDressUpIsWornInMakeUp()
	{
		Home(5, 300, 1);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		Clicks("KapeDugme", "SelectDugme");
		Assert.Equal(1, Prefs.GetInt("characterActive0"));
		Player.Click("SminkanjeDugme");
		Player.Wait(1);
		Assert.Equal(28, Application.loadedLevel);
		Assert.True(Active("ZecicaModel/KapeIKose/Kapa1"));
		// Exactly one hat of the make-up model may be active.
		Assert.Single(UnityEngine.Object.FindObjectOfType<SrediKapeIKose>().kape, k => k.activeSelf);
		Assert.Contains("kape aktivne", Log);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APremiumHatOpensTheFullGameScreenWhoseBuyAsksTheStoreAndBackReturnsToDressUp()
	{
		Home(2, 300);
		Player.Click("DressUpDugme");
		Player.Wait(1);
		// Five arrows from hat 1 reach hat 6, a premium hat.
		Clicks("KapeDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme", "StrelicaDesnoDugme");
		Assert.Equal("Premium", Look("SelectDugme"));
		Player.Click("SelectDugme");
		Assert.True(ScreenOn(5));
		// The full game screen hides the dress-up interface. Escape must bring it back.
		Assert.False(Active("DressUpInterface"));
		// the store is asked, nothing is bought; the back key closes the screen to dress-up
		Player.Click("BuyFullGameDugme");
		Assert.Contains("InAppKupovina arg: InAppFullGame", Log);
		Player.Key("Escape");
		Assert.False(ScreenOn(5));
		Assert.True(Active("DressUpInterface"));
		// Only the store was asked, so the full game flag stays false.
		Assert.False(LevelKontroler.fullGame);
		Assert.Empty(Engine.Exceptions);
	}
}
