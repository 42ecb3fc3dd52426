using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using GooglePlayGames;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// Levels, coins, shops, rewards, Easter eggs, achievements and native ads in the house.
public class ProgressTests : TestScene
{
	// A later launch (age asked, tutorial seen, today's daily reward given) with the pet of SIZE, level LEVEL and COINS,
	// the pet's needs well met; SEED sets the rest before the game starts.
	void Home(int size, int level = 10, int coins = 500, Action seed = null)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("Sesija", 0);
		Prefs.SetInt("VelicinaPande", size);
		Prefs.SetInt("TrenutniLevel", level);
		Prefs.SetInt("brojKoina", coins);
		Prefs.SetString("OstavljenDaSpava", "ne");
		// Every need at 90, so none calls for care on launch.
		foreach (string k in new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba", "trenutnaVrednostCistoce", "trenutnaVrednostZdravlja", "trenutnaVrednostCistoceZuba" })
			Prefs.SetInt(k, 90);
		// Stored as DateTime.ToBinary text; the last exit is now, so no time away is counted.
		Prefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
		DailyGiven(0);
		// Runs after the defaults above, so it can override any of them.
		if (seed != null) seed();
		Launch();
		Engine.Frames(2);
	}

	// The daily reward was last given DAYS ago.
	static void DailyGiven(int days)
	{
		// AddDays handles month and year borders: one day back from 1 March gives the last day of
		// February with month 2. A negative DAYS puts it in the future.
		DateTime d = DateTime.Today.AddDays(-days);
		Prefs.SetInt("danZadnjeDodele", d.Day);
		Prefs.SetInt("mesecZadnjeDodele", d.Month);
		Prefs.SetInt("godinaZadnjeDodele", d.Year);
	}

	static bool ScreenOn(int n) { return GameObject.Find("KontrolaFullScreenEkrana").transform.GetChild(n).gameObject.activeSelf; }
	/// <summary>
	/// transform.Find also reaches inactive dialogs; a wrong name throws.
	/// </summary>
	static bool DialogOn(string name) { return GameObject.Find("KontrolaDijaloga").transform.Find(name).gameObject.activeSelf; }
	static GameObject Child(string parent, string path) { return GameObject.Find(parent).transform.Find(path).gameObject; }
	// Line INDEX of the text asset at PATH (the game's XML texts).
	static string Xml(string path, int index)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>(path).text);
		// INDEX is zero-based among the first node's child nodes.
		return doc.FirstChild.ChildNodes[index].InnerText;
	}

	// Job 1: a care action (the bedroom's energy potion, +20 points) crosses level 2's 100 points: the level-up screen
	// lists what level 3 opens (the bedroom's wallpaper 7, hat 4 and outfit 26: icons and names), pays 30 coins and,
	// after its show, a tap closes it. Then level 29's 600 points are crossed; level 30 is a fifth level, so the small
	// pet grows: the growing screen lists level 30's items, pays 300 coins, and a tap reloads the bedroom for the big
	// pet. The level button then shows its size; the name is changed on the keyboard.
	[Fact]
	public void CareRaisesTheLevelTheScreenListsItsUnlocksPaysAndThePetGrows()
	{
		// 90 + 20 = 110 passes level 2's 100. Energy 50 leaves room for the potion.
		Home(3, 2, 200, () => { Prefs.SetInt("TrenutniPoeni", 90); Prefs.SetInt("EnergijaSpavacaSoba", 50); });
		Player.Click("SpavacaSobaDugme");
		Player.Wait(1);
		Player.Click("EnergyRestoreDugme");
		Player.Wait(3);
		Assert.True(ScreenOn(2));
		Assert.Equal(3, Prefs.GetInt("TrenutniLevel"));
		Assert.Equal("3", Text("LevelNumber"));
		Assert.Equal(new[] { 214, 4, 82 }.Select(i => Xml("Lokalizacija/Items/Kineski", i)), new[] { 1, 2, 3 }.Select(i => Text("Unlocked" + i + "/ImeItema")));
		Assert.True(Child("2LevelUpEkran", "Unlocked1/Ikona20").activeSelf && Child("2LevelUpEkran", "Unlocked2/Ikona25").activeSelf && Child("2LevelUpEkran", "Unlocked3/Ikona23").activeSelf);
		Assert.Equal("30", Text("BrojKoina1"));
		// The potion's 100 coins out and the level's 30 in: 200 - 100 + 30 = 130.
		Assert.Equal(200 - 100 + 30, Prefs.GetInt("brojKoina"));
		// The screen takes no tap before its show ends.
		Player.Wait(8);
		Player.Click("PozadinaLevelUp");
		Assert.False(ScreenOn(2));
		Assert.Equal(27, Application.loadedLevel);

		// 590 + 20 = 610 passes level 29's 600. The empty name is checked further down.
		Home(3, 29, 200, () => { Prefs.SetInt("TrenutniPoeni", 590); Prefs.SetInt("EnergijaSpavacaSoba", 50); Prefs.SetString("ImeKaraktera", ""); });
		Player.Click("SpavacaSobaDugme");
		Assert.Equal(27, Application.loadedLevel);
		Player.Wait(1);
		Player.Click("EnergyRestoreDugme");
		// the level bar fills up, then the level rises
		Player.Wait(3);
		Assert.True(ScreenOn(17));
		Assert.Equal(30, Prefs.GetInt("TrenutniLevel"));
		Assert.Equal(4, Prefs.GetInt("VelicinaPande"));
		Assert.Equal(LevelKontroler.levelText + " 30", GameObject.Find("LevelController").GetComponent<LevelKontroler>().levelNumberText.text);
		Assert.Equal("30", Text("LevelNumber"));
		Assert.Equal("300", Text("BrojKoina1"));
		// 200 - 100 + 300 = 400.
		Assert.Equal(200 - 100 + 300, Prefs.GetInt("brojKoina"));
		Assert.NotEqual("", Child("17LevelUpEkranRaste", "Unlocked1/ImeItema").GetComponent<TextMesh>().text);
		Assert.NotEqual("", Child("17LevelUpEkranRaste", "Unlocked2/ImeItema").GetComponent<TextMesh>().text);
		// the cake's candles are blown out before the screen takes a tap
		Player.Click("PozadinaLevelUp");
		Assert.True(ScreenOn(17));
		Player.Wait(10);
		Player.Click("PozadinaLevelUp");
		Player.Wait(1);
		// Scene 17 is the big pet's bedroom, where scene 27 served the small one.
		Assert.Equal(17, Application.loadedLevel);

		Player.Click("LevelDugme");
		Assert.True(ScreenOn(0));
		Assert.Equal(Xml("Lokalizacija/Interfejs/Kineski", 164), Text("TextVelicinePande"));
		// an empty name typed is not taken, and an empty name is put back to Emma when the screen closes
		Assert.Equal("", Text("ImeKarakteraText"));
		Player.Click("IzaberiImeDugme");
		Player.Type("");
		Assert.Equal("", Prefs.GetString("ImeKaraktera"));
		Player.Click("xDugmeLevelInfo");
		Assert.Equal("Emma", Prefs.GetString("ImeKaraktera"));
		Player.Click("LevelDugme");
		Player.Click("IzaberiImeDugme");
		Player.Type("Mimi");
		Assert.Equal("Mimi", Text("ImeKarakteraText"));
		Player.Click("xDugmeLevelInfo");
		Assert.False(ScreenOn(0));
		Assert.Equal("Mimi", Prefs.GetString("ImeKaraktera"));
		Assert.Empty(Engine.Exceptions);
	}

	// Job 2: the coin buttons show the count; the energy potion's 100 coins are taken and saved; with too few the
	// not-enough dialog opens, and its button goes to the coin shop.
	[Fact]
	public void CoinsShowOnTheButtonsSpendingSavesAndTooFewLeadToTheShop()
	{
		Home(6, 10, 150, () => Prefs.SetInt("EnergijaSpavacaSoba", 50));
		Assert.Equal("150", Text("CoinsText"));
		Assert.True(Child("CoinsHolderDugme", "Grafika1").activeSelf);
		Player.Click("SpavacaSobaDugme");
		Player.Wait(1);
		Player.Click("EnergyRestoreDugme");
		// 150 - 100 = 50, too few for a second potion.
		Assert.Equal(50, Prefs.GetInt("brojKoina"));
		// The shown count rolls up or down over time, so it is read after a wait.
		Player.Wait(1);
		Assert.Equal("50", Text("CoinsText"));
		Assert.True(Child("CoinsHolderDugme", "Grafika0").activeSelf);
		Assert.False(Child("CoinsHolderDugme", "Grafika1").activeSelf);

		Player.Click("EnergyRestoreDugme");
		Assert.True(DialogOn("NotEnoughCoinsDijalog"));
		Assert.Equal(50, Prefs.GetInt("brojKoina"));
		Player.Click("GoDugme");
		Assert.False(DialogOn("NotEnoughCoinsDijalog"));
		Assert.True(ScreenOn(6));
		Assert.Equal("50", Text("CoinsText"));
		Player.Click("xDugmeShop");
		Assert.False(ScreenOn(6));
		Assert.True(Active("SpavacaSobaDugme"));
		Assert.Empty(Engine.Exceptions);
	}

	// Job 3: the packs, the full game and the special offer ask Komunikacija.InAppKupovina and, unpaid, give nothing;
	// the offer's timer on the discount button counts down and the button goes when it ends.
	[Fact]
	public void PacksFullGameAndOfferAskTheStoreAndUnpaidGiveNothing()
	{
		// The offer ends 8 seconds after launch, stored as ToBinary text like the exit time.
		Home(6, 10, 500, () => { Prefs.SetString("UpaliSpecialOffer", "sss"); Prefs.SetString("VremeGasenjaSpecialOffera", DateTime.Now.AddSeconds(8).ToBinary().ToString()); });
		Assert.True(Active("DiscountDugme"));
		Assert.StartsWith("00:0", Text("Vreme"));
		string before = Text("Vreme");
		Player.Wait(2);
		// Both strings are "00:0s", so ordinal order is time order: smaller means counting down.
		Assert.True(string.CompareOrdinal(Text("Vreme"), before) < 0);

		AndroidJavaObject.Calls.Clear();
		Player.Click("CoinsHolderDugme");
		Assert.True(ScreenOn(6));
		Player.Click("BagOfCoinsDugme");
		Player.Click("ChestOfCoinsDugme");
		Player.Click("FullGameShopDugme");
		// the offer is on: the shop's full-game button opens it, with both prices
		Assert.True(ScreenOn(7));
		Assert.Equal(Komunikacija.CenaSpecialOffer, Text("CenaSaPopustom"));
		Player.Click("BuySpecialDugme");
		Assert.Contains("currentActivity.SpecialOffer(InAppSpecialOffer)", AndroidJavaObject.Calls);
		Player.Click("xDugmeBuyFullGame");
		Assert.True(ScreenOn(6));
		Player.Click("xDugmeShop");
		// 2 + 7 seconds pass the offer's 8.
		Player.Wait(7);
		Assert.False(Active("DiscountDugme"));
		Assert.False(Prefs.HasKey("UpaliSpecialOffer"));
		Player.Click("BuyShopDugme");
		Assert.True(ScreenOn(5));
		Player.Click("BuyFullGameDugme");
		Player.Click("xDugmeBuyFullGame");
		// "InAppKupovina arg: " is 19 characters long, so the substring is the product id alone.
		Assert.Equal(new[] { "BagOfCoins", "ChestOfCoins", "InAppSpecialOffer", "InAppFullGame" }, Log.Where(l => l.StartsWith("InAppKupovina arg: ")).Select(l => l.Substring(19)));
		// Without the store's success call nothing is paid or unlocked.
		Assert.Equal(500, Prefs.GetInt("brojKoina"));
		Assert.False(Prefs.HasKey("KupioIgru"));
		Assert.Equal("500", Text("CoinsText"));
		Assert.Empty(Engine.Exceptions);
	}

	// Job 4: with no video to be had the chest hides, the shop offers no video, and the video dialog's button asks for
	// one and gives nothing; the video service's own "watched" call is what pays.
	[Fact]
	public void WithNoVideoTheVideoDialogGivesNothing()
	{
		Home(6);
		AndroidJavaObject.Calls.Clear();
		Player.Click("KovcegCeoDugme");
		Assert.True(DialogOn("WatchVideoForCoins"));
		Assert.Equal("+200", Text("DobitakVideoText"));
		Player.Click("WatchDugme");
		Assert.Contains("currentActivity.PustiVideoReklame(ostalo)", AndroidJavaObject.Calls);
		Assert.False(DialogOn("WatchVideoForCoins"));
		Player.Wait(3);
		Assert.False(Active("KovcegCeoDugme"));
		Assert.Equal(500, Prefs.GetInt("brojKoina"));
		Player.Click("CoinsHolderDugme");
		Assert.False(Active("VideoCoinsDugme"));
		Player.Click("xDugmeShop");

		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.True(DialogOn("RewardDijalog"));
		Assert.Equal("+200", Text("RewardText"));
		// This call alone pays: 500 + 200 = 700.
		Assert.Equal(700, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	// Job 5: the next day the streak advances and pays that day's coins; the same day pays nothing more; after a missed
	// day it starts over at the first day.
	[Fact]
	public void DailyRewardAdvancesNextDayPaysOnceAndStartsOverAfterAMissedDay()
	{
		Home(6, seed: () => { DailyGiven(1); Prefs.SetInt("zadnjiDodeljenDan", 1); });
		Assert.True(DialogOn("DailyRewardDialog"));
		// From day index 1 to 2, paying 100: 500 + 100 = 600.
		Assert.Equal(2, Prefs.GetInt("zadnjiDodeljenDan"));
		Assert.Equal(500 + 100, Prefs.GetInt("brojKoina"));
		Assert.True(Child("DailyRewardDialog", "Dani/Dan3/Trenutni").activeSelf);
		Assert.True(Child("DailyRewardDialog", "Dani/Dan2/Predjeni").activeSelf);
		Assert.True(Child("DailyRewardDialog", "Dani/Dan4/Nepredjeni").activeSelf);
		// Day indexes start at 0 and the shown names at 1, so index 2 is "Day 3".
		Assert.Equal("Day 3", Child("DailyRewardDialog", "Dani/Dan3/DanText").GetComponent<TextMesh>().text);
		Player.Click("xDugmeDaily");
		Assert.False(DialogOn("DailyRewardDialog"));
		Assert.Equal(DateTime.Today.Day, Prefs.GetInt("danZadnjeDodele"));

		Launch();
		Engine.Frames(2);
		Assert.False(DialogOn("DailyRewardDialog"));
		Assert.Equal(600, Prefs.GetInt("brojKoina"));

		DailyGiven(2);
		Launch();
		Engine.Frames(2);
		Assert.True(DialogOn("DailyRewardDialog"));
		// Two days since the last gift break the streak: it goes back to index 0, which pays 20.
		Assert.Equal(0, Prefs.GetInt("zadnjiDodeljenDan"));
		Assert.True(Child("DailyRewardDialog", "Dani/Dan1/Trenutni").activeSelf);
		Assert.Equal(600 + 20, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	// Job 6, a rule test of an egg's tap: an egg found in the room opens: it is counted as found, the collected screen
	// shows its reward, and an outfit egg's button goes to dress-up. (The eggs belong to the Easter days of April 2017,
	// read from the clock, so EasterKontrola hides them at every load; the test shows the living room's first egg itself.)
	[Fact]
	public void RuleAnEggFoundOpensIsCountedAndShowsTheCollectedScreen()
	{
		Home(2);
		// Hidden at load, so it is found with transform.Find and shown by hand.
		GameObject egg = GameObject.Find("Soba3D").transform.Find("EasterEggDugme1").gameObject;
		Assert.False(egg.activeSelf);
		egg.SetActive(true);
		Player.Click("EasterEggDugme1");
		Assert.True(Prefs.HasKey("OtvorioJaje1"));
		Assert.False(egg.activeSelf);
		Assert.True(ScreenOn(10));
		Assert.Equal(1, EggsCollectedEkran.tipJajeta);
		Player.Click("GoToDressUp");
		Assert.True(ScreenOn(10));
		// The rewards show only after the screen's opening, 4.5 s here.
		Player.Wait(4.5f);
		Assert.True(Active("OutfitReward"));
		Assert.False(Active("CoinsReward"));
		Assert.Equal(Xml("Lokalizacija/Items/" + Prefs.GetString("jezik"), 324).Replace("\n", " "), Text("OutfitText"));
		Assert.Empty(Engine.Exceptions);
		Player.Click("GoToDressUp");
		Assert.Equal(23, BeetweenScenesManager.sceneToLoad);
		Assert.Equal(24, CharacterDressUpInterface.dressOtvorenIz);
	}

	// Job 7: a counted action (starting Watch Out) advances its achievement in AchCounter and goes to GPlaySkripta,
	// which, never signed in, sends nothing; the level info's button asks Play Games to sign in to show them.
	[Fact]
	public void CountedActionsGoThroughPlayGamesAndLevelInfoAsksToShowThem()
	{
		Home(6);
		PlayGamesPlatform.Calls.Clear();
		Player.Click("LevelDugme");
		Player.Click("ShowAchivementsDugme");
		// Not signed in: the button checks, then asks to sign in.
		Assert.Equal(new[] { "IsAuthenticated", "Authenticate" }, PlayGamesPlatform.Calls);
		Player.Click("xDugmeLevelInfo");

		PlayGamesPlatform.Calls.Clear();
		Player.Click("MiniGamesDugme");
		Player.Click("Igra8");
		Player.Wait(1);
		// Reads the private field by name; renaming it makes GetField return null, and the test
		// throws here.
		int[] progress = (int[])typeof(AchCounter).GetField("progresiAchievementa", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameObject.Find("brojacAchivement").GetComponent<AchCounter>());
		Assert.Equal(1, progress[0]);
		// Only the check: with no sign-in no progress is sent.
		Assert.Equal(new[] { "IsAuthenticated" }, PlayGamesPlatform.Calls);
		Assert.Empty(Engine.Exceptions);
	}

	// Job 8: the three native ads are asked for at start and asked again when they fail; none fills, so the mini-games
	// slot and the full-screen native ad the activity asks for stay closed.
	[Fact]
	public void NativeAdsAreAskedAtStartNoneFillsAndTheirScreensStayClosed()
	{
		Home(6);
		Assert.Equal(3, Log.Count(l => l == "KOMUNIKACIJA AWAKE RequestNativeAd"));
		Assert.Equal(3, Log.Count(l => l.Contains("failed to load")));
		Player.Wait(3.5f);
		// Each failed ad is asked for again within 3.5 s and fails again: 3 + 3 = 6.
		Assert.Equal(6, Log.Count(l => l.Contains("failed to load")));

		Player.Click("MiniGamesDugme");
		Assert.True(ScreenOn(4));
		Assert.False(Child("4MiniGamesEkran", "NativeMini").activeSelf);
		Player.Click("xMiniDugme");
		AndroidJavaObject.Calls.Clear();
		GameObject.Find("Komunikacija").SendMessage("ReklamePosleChartboost", "LevelUp");
		Assert.False(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().nativeInterstitial.activeSelf);
		Assert.Contains("currentActivity.ReklamePosleChartboost(LevelUp)", AndroidJavaObject.Calls);
		Assert.False(Komunikacija.Chartboost);
		Assert.Empty(Engine.Exceptions);
	}

	// Past level 67 each level needs 1100 points and ends on the max screen, which pays the level's coins (10 a level);
	// a fifth level starts the special offer, and the grown-up pet (size 6) grows no more. The screen takes a tap
	// after 8 seconds and asks the activity for an ad as it closes.
	[Fact]
	public void PastTheLastLevelTheMaxScreenPaysAndTheGrownPetGrowsNoMore()
	{
		// 1090 + 20 = 1110 passes 1100, so level 69 becomes 70.
		Home(6, 69, 500, () => { Prefs.SetInt("TrenutniPoeni", 1090); Prefs.SetInt("EnergijaSpavacaSoba", 50); });
		Player.Click("SpavacaSobaDugme");
		Player.Wait(1);
		Player.Click("EnergyRestoreDugme");
		Player.Wait(3);
		Assert.True(ScreenOn(16));
		Assert.Equal(70, Prefs.GetInt("TrenutniLevel"));
		Assert.Equal(6, Prefs.GetInt("VelicinaPande"));
		Assert.Equal("700", Text("BrojKoina1"));
		// Level 70 pays 70 × 10 = 700: 500 - 100 + 700 = 1100.
		Assert.Equal(500 - 100 + 700, Prefs.GetInt("brojKoina"));
		// The 10 points above 1100 are not carried into the new level.
		Assert.Equal("0/1100", GameObject.Find("LevelController").GetComponent<LevelKontroler>().progressText1.text);
		// no other games to offer: the screen's two game slots stay empty
		Assert.False(Active("Unlocked1"));
		// 70 is a fifth level, so the special offer starts.
		Assert.True(Prefs.HasKey("UpaliSpecialOffer"));
		Player.Click("PozadinaLevelUp");
		Assert.True(ScreenOn(16));
		Player.Wait(8);
		AndroidJavaObject.Calls.Clear();
		Player.Click("PozadinaLevelUp");
		Assert.False(ScreenOn(16));
		Assert.Contains("currentActivity.Reklame(LevelUp)", AndroidJavaObject.Calls);
		Assert.True(Active("DiscountDugme"));
		Assert.Equal(17, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);
	}

	// The store's success calls: a coin pack pays its coins once into the reward dialog; the full game pays 30000,
	// opens the thank-you dialog (the game paused under it), blocks the ads and is not paid twice.
	[Fact]
	public void TheStoresSuccessCallsPayOnceAndTheFullGameBlocksAds()
	{
		Home(6);
		GameObject kom = GameObject.Find("Komunikacija");
		kom.SendMessage("KupioInApp", "PileOfCoins");
		// 500 + 1000 = 1500.
		Assert.Equal(1500, Prefs.GetInt("brojKoina"));
		Assert.Equal("+1000", Text("RewardText"));
		Player.Click("OKDugme");
		Assert.False(DialogOn("RewardDijalog"));

		kom.SendMessage("KupioInApp", "InAppFullGame");
		// 1500 + 30000 = 31500.
		Assert.Equal(31500, Prefs.GetInt("brojKoina"));
		Assert.True(Prefs.HasKey("KupioIgru") && Prefs.HasKey("BlokirajReklame"));
		Assert.True(DialogOn("PosleKupovineDIjalog"));
		// The game stands still under the dialog until OK.
		Assert.Equal(0f, Time.timeScale);
		Player.Click("OKDugme");
		Assert.False(DialogOn("PosleKupovineDIjalog"));
		Assert.Equal(1f, Time.timeScale);
		// the count rolls up to the new total, 200 a frame, then slower near it
		Player.Wait(7);
		Assert.Equal("31500", Text("CoinsText"));
		kom.SendMessage("KupioInApp", "InAppFullGame");
		// The full game is not paid a second time.
		Assert.Equal(31500, Prefs.GetInt("brojKoina"));

		// the pet put to bed asks for no ad, nor whether a video is to be had
		AndroidJavaObject.Calls.Clear();
		Player.Click("SpavacaSobaDugme");
		Player.Wait(1);
		Player.Click("LampaCol");
		Assert.Contains("Reklame iz Unitija sa arg: Spavanje", Log);
		// With ads blocked, bedtime only logs and asks the activity for nothing.
		Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("currentActivity.Reklame") || c.StartsWith("currentActivity.ProveraVideoReklama"));
		Assert.Empty(Engine.Exceptions);
	}

	// The streak wraps after its fifth day, and a clock set back pays nothing and keeps the last day given.
	[Fact]
	public void DailyRewardWrapsAfterTheFifthDayAndASetBackClockPaysNothing()
	{
		Home(6, seed: () => { DailyGiven(1); Prefs.SetInt("zadnjiDodeljenDan", 4); });
		Assert.True(DialogOn("DailyRewardDialog"));
		Assert.Equal(0, Prefs.GetInt("zadnjiDodeljenDan"));
		// Index 4 is the last day: the streak wraps to 0, paying 20, so 500 + 20 = 520.
		Assert.Equal(520, Prefs.GetInt("brojKoina"));

		// The last gift is dated tomorrow, as on a clock set back.
		DailyGiven(-1);
		Launch();
		Engine.Frames(2);
		Assert.False(DialogOn("DailyRewardDialog"));
		Assert.Equal(520, Prefs.GetInt("brojKoina"));
		Assert.Equal(DateTime.Today.AddDays(1).Day, Prefs.GetInt("danZadnjeDodele"));
		Assert.Empty(Engine.Exceptions);
	}
}
