/*
 * Drives the game's first launch, age screen and tutorial through the host's Player, Engine and
 * PlayerPrefs, then checks which scene is loaded, which objects are active and what got saved.
 * Expected interface text is read from the localization XML at run time instead of being written
 * into the tests. ToTutorial and AssertHandedToHouse are the shared way into the tutorial and the
 * check on the way out of it. Each test begins on an empty data folder from the base class, and
 * Launch saves PlayerPrefs first, so keys that a test sets or deletes between launches carry into
 * the next launch.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;
using UnityStandIn;

// The start: launch, the age question (31), the tutorial (22) and their texts, through the host's builders.
public class StartTests : TestScene
{
	/// <summary>
	/// GameObject.Find only sees active objects, so a null result means the object is either
	/// inactive or gone.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Throws if the object is not active, so call it only after checking that the object is there.
	/// </summary>
	static string TextOf(string name) { return Find(name).GetComponent<TextMesh>().text; }
	static int Coins { get { return UnityEngine.PlayerPrefs.GetInt("brojKoina"); } }

	/// <summary>
	/// Loads the file again on every call. The index is a position among the first node's child
	/// nodes, so inserting an entry shifts every later index these tests use.
	/// </summary>
	static string Xml(string language, int index)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>("Lokalizacija/Interfejs/" + language).text);
		return doc.FirstChild.ChildNodes[index].InnerText;
	}

	// From a fresh start: the age question answered with OK, then the tutorial's first second.
	void ToTutorial()
	{
		Launch();
		Player.Click("OkDugme");
		// The wait lets the scene change that follows OK finish before the tutorial is inspected.
		Player.Wait(1f);
	}

	// The tutorial handed over to the small house (24).
	void AssertHandedToHouse()
	{
		Assert.Equal(24, Engine.LoadedScene);
	}

	[Fact]
	public void FirstLaunchSetsUpThePlayerAndAsksTheAgeOnlyOnce()
	{
		Launch();
		Assert.Equal(31, Engine.LoadedScene);
		Assert.NotNull(Find("GodineEkran"));
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(500, Coins);
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("VelicinaPande"));
		Assert.Equal("Engleski", UnityEngine.PlayerPrefs.GetString("jezik"));

		// Changing the coins between launches proves that the second launch keeps a saved value
		// instead of putting the first-launch default back.
		UnityEngine.PlayerPrefs.SetInt("brojKoina", 420);
		Launch();
		Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(22, Engine.LoadedScene);
		Assert.Null(Find("GodineEkran"));
		Assert.Equal(420, Coins);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AgePickerAndGenderThenOkSaveTheBirthYearAndOpenTheTutorial()
	{
		Launch();
		Player.Click("StrelicaGoreDugme");
		Player.Click("StrelicaGoreDugme");
		Player.Click("StrelicaDoleDugme");
		Player.Wait(1.5f);
		// The precision 1 argument compares the two values after rounding each to one decimal
		// place, which allows for the picker's animation settling.
		Assert.Equal(16 * 40.12f, Find("GodineContent").transform.localPosition.y, 1);
		Player.Click("DugmeZenskiPol");
		Assert.NotNull(Find("AktivanZenskiPol"));
		Assert.Null(Find("NeaktivanZenskiPol"));
		Player.Click("OkDugme");
		Player.Wait(0.5f);

		// The untouched picker saves 2000, as the Escape test shows, so two steps up and one down
		// give 2000 + 2 − 1 = 2001.
		Assert.Equal(2001, UnityEngine.PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.True(UnityEngine.PlayerPrefs.HasKey("tutorijal111"));
		Assert.Equal(22, Engine.LoadedScene);
		// The lower bound fails if scene 1 was never logged (-1). The upper bound fails if scene 1
		// was logged after scene 22.
		Assert.InRange(Log.IndexOf("promenjena scena: 1"), 0, Log.IndexOf("promenjena scena: 22"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TutorialFromStrokingThePetToTheHouse()
	{
		ToTutorial();
		Assert.NotNull(Find("SpeechBubble0"));
		Assert.Null(Find("KuhinjaSobaDugme"));
		Player.Click("StomakKol");
		Player.Wait(4.5f);
		Assert.NotNull(Find("KuhinjaSobaDugme"));
		Assert.Equal("100%", TextOf("DnevnaSobaDugme/EnergijaText"));

		Player.Click("KuhinjaSobaDugme");
		Assert.NotNull(Find("1SobaKuhinja2d"));
		Player.Drag("Hrana0", "PozicijaUsta");
		Assert.Null(Find("Hrana0"));
		Player.Wait(2.5f);
		Assert.NotNull(Find("KupatiloSobaDugme"));

		Player.Click("KupatiloSobaDugme");
		Player.Wait(7.5f);
		Assert.Equal("100%", TextOf("KuhinjaSobaDugme/EnergijaText"));
		Assert.NotNull(Find("SpavacaSobaDugme"));
		Player.Click("ZubiCol");
		Assert.NotNull(Find("4PranjeZuba2d"));
		Assert.Null(Find("ZajednickoZaSobe"));
		Player.Drag("Cetkica", "UstaKolGoreSredina");
		Assert.Null(Find("KomadicHraneZubi1"));
		Assert.Null(Find("CloseDugme"));
		Player.Drag("Cetkica", "UstaKolDoleSredina");
		Assert.NotNull(Find("CloseDugme"));
		Player.Click("CloseDugme");
		Assert.NotNull(Find("2SobaKupatilo2d"));
		Player.Wait(6f);

		Player.Click("SpavacaSobaDugme");
		Player.Click("LampaCol");
		Assert.NotNull(Find("ZvezdiceSpavanje"));
		Player.Wait(7f);
		Player.Click("LampaCol");
		Assert.Null(Find("ZvezdiceSpavanje"));
		Player.Wait(1.5f);
		Assert.NotNull(Find("NameYourPet"));
		Player.Type("Bubi");
		Assert.Equal("Bubi", TextOf("ImeLjubimca"));
		Assert.Equal("Bubi", UnityEngine.PlayerPrefs.GetString("ImeKaraktera"));

		Player.Click("OkDugme");
		Player.Wait(0.5f);
		Assert.NotNull(Find("LevelUpEkranTut"));
		Assert.Null(Find("3SobaSpavaca2d"));
		Assert.Equal(600, Coins);
		Player.Wait(4f);
		Assert.Empty(Engine.Exceptions);
		Player.Click("LevelUpPozadina");
		Player.Wait(1f);
		AssertHandedToHouse();
	}

	[Fact]
	public void StartTextsComeFromTheXmlInEnglishAndArabic()
	{
		int[] age = { 121, 122, 54, 123, 114, 34 };
		// Indices 139 and 66 each appear twice, so two tutorial text slots are expected to hold
		// the same entry.
		int[] tut = { 128, 129, 130, 131, 132, 133, 134, 135, 143, 137, 136, 139, 139, 66, 66, 138 };
		string saved = Game.Language;
		try
		{
			foreach (string language in new[] { "Engleski", "Arapski" })
			{
				// Clearing the prefs makes each language start as a first launch, so the age
				// screen shows again.
				UnityEngine.PlayerPrefs.DeleteAll();
				Game.Language = language;
				Launch();
				// The game shows Arabic only after it passes through ArabicFixer.Fix, so the
				// expected text goes through it too.
				System.Func<int, string> shown = i => language == "Arapski" ? ArabicFixer.Fix(Xml(language, i)) : Xml(language, i);
				for (int i = 0; i < age.Length; i++) Assert.Equal(shown(age[i]), TextOf("Tekst" + i));
				Player.Click("OkDugme");
				Player.Wait(1f);
				for (int i = 0; i < tut.Length; i++) Assert.Equal(shown(tut[i]), GameObject.Find("xmlParserTut").GetComponent<xmlParserTut>().Tekstovi[i].text);
			}
			// The Arabic run is still loaded here. Raw XML that differs from the shown text proves
			// the fix was applied.
			Assert.NotEqual(Xml("Arapski", 128), TextOf("TutTekst0"));
			Assert.True(Find("Komunikacija").transform.Find("BeetweenScenesManager/Tekstovi/Loading3").gameObject.activeSelf);
			Player.Click("SkipDugme");
			Player.Type("قطة");
			Assert.Equal(ArabicFixer.Fix("قطة"), TextOf("ImeLjubimca"));
			Assert.Empty(Engine.Exceptions);
		}
		finally { Game.Language = saved; }
	}

	[Fact]
	public void EscapeOrCloseOnTheAgeScreenSaveTheShownYearAndLaterGoToTheHouse()
	{
		Launch();
		Player.Key("Escape");
		Player.Wait(0.5f);
		Assert.Equal(2000, UnityEngine.PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.Equal(22, Engine.LoadedScene);

		// Asked again once the tutorial has begun: the picker stops at 2017, and the loader now picks the small house.
		UnityEngine.PlayerPrefs.DeleteKey("PitaoZaGodine");
		Launch();
		Assert.Equal(31, Engine.LoadedScene);
		// Eighteen steps up would reach 2018, but the saved year is 2017, so the picker stops at
		// its upper end.
		for (int i = 0; i < 18; i++) Player.Click("StrelicaGoreDugme");
		Player.Click("xDugme");
		Assert.Equal(2017, UnityEngine.PlayerPrefs.GetInt("GodishteIgraca"));
		Player.Wait(0.5f);
		AssertHandedToHouse();
	}

	[Fact]
	public void SkipNamesThePetWithoutTheRewardOrGoesStraightHomeOnceNamed()
	{
		ToTutorial();
		Player.Click("SkipDugme");
		Assert.Null(Find("HUD"));
		Assert.NotNull(Find("NameYourPet"));
		Assert.True(UnityEngine.PlayerPrefs.HasKey("PrikazaoReward"));
		Assert.True(UnityEngine.PlayerPrefs.HasKey("ImenovaoPeta"));
		// An empty name falls back to the game's default name.
		Player.Type("");
		Assert.Equal("小喵咪", TextOf("ImeLjubimca"));
		Assert.Equal("小喵咪", UnityEngine.PlayerPrefs.GetString("ImeKaraktera"));
		Player.Type("Maximilijan Veliki");
		// The saved name is cut to 13 characters: "Maximilijan V".
		Assert.Equal("Maximilijan V", UnityEngine.PlayerPrefs.GetString("ImeKaraktera"));
		Player.Click("OkDugme");
		Player.Wait(0.5f);
		Assert.Null(Find("LevelUpEkranTut"));
		// Skipping leaves the first-launch 500 coins. The full tutorial ends at 600.
		Assert.Equal(500, Coins);
		AssertHandedToHouse();

		// Escape in a room skips to naming the pet; once that has been offered, Escape goes straight to the house.
		UnityEngine.PlayerPrefs.DeleteAll();
		ToTutorial();
		Player.Key("Escape");
		Assert.NotNull(Find("NameYourPet"));
		Player.Key("Escape");
		Assert.Null(Find("NameYourPet"));
		Player.Wait(0.5f);
		AssertHandedToHouse();
	}
}
