using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// The house: moving between the rooms, the pet's needs, quitting, pausing and resuming.
public class HouseTests : TestScene
{
	// A later launch (age asked, tutorial seen, today's daily reward given) with the pet of SIZE, left asleep or not.
	void Home(int size, bool asleep = false)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", size);
		Prefs.SetString("OstavljenDaSpava", asleep ? "da" : "ne");
		Prefs.SetInt("Sesija", 0);
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		Launch();
		Engine.Frames(2);
	}

	/// <summary>
	/// closedSecondsAgo backdates the last exit time. It is stored as DateTime.ToBinary text, the
	/// form read back with FromBinary.
	/// </summary>
	static void Energies(int dnevna, int kuhinja, int kupatilo, int spavaca, int cistoca, int zdravlje, int zubi, double closedSecondsAgo)
	{
		Prefs.SetInt("EnergijaSobaIgra", dnevna);
		Prefs.SetInt("EnergijaKuhinja", kuhinja);
		Prefs.SetInt("EnergijaKupatilo", kupatilo);
		Prefs.SetInt("EnergijaSpavacaSoba", spavaca);
		Prefs.SetInt("trenutnaVrednostCistoce", cistoca);
		Prefs.SetInt("trenutnaVrednostZdravlja", zdravlje);
		Prefs.SetInt("trenutnaVrednostCistoceZuba", zubi);
		Prefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-closedSecondsAgo).ToBinary().ToString());
	}

	static KontrolaEnergija Needs() { return GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>(); }
	static int[] Values(KontrolaEnergija e) { return new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca(), e.VratiEnergijuCistoce() }; }
	static string Meter(string button) { return GameObject.Find(button).transform.Find("EnergijaText").GetComponent<TextMesh>().text; }
	static bool ScreenOn(int n) { return GameObject.Find("KontrolaFullScreenEkrana").transform.GetChild(n).gameObject.activeSelf; }

	// Waits up to SECONDS for the object NAME to show.
	static void WaitFor(string name, float seconds)
	{
		// Polls every 0.5 s. A 2 s limit allows at most four waits before the assertion.
		for (float t = 0; t < seconds && !Active(name); t += 0.5f) Player.Wait(0.5f);
		Assert.True(Active(name), name + " did not show");
	}

	// Notifications the game asked the activity for: (id, due time).
	static (int id, DateTime at)[] Scheduled()
	{
		// The last two call arguments are taken as id and seconds until due. The due time is only
		// approximate, counted from now.
		return AndroidJavaObject.Calls.Where(c => c.StartsWith("currentActivity.NotifikacijaStandardna(")).Select(c =>
		{
			// Counting from the end keeps the parse correct whatever comes before the last two
			// arguments.
			string[] p = c.TrimEnd(')').Split(", ");
			return (int.Parse(p[p.Length - 2]), DateTime.Now.AddSeconds(int.Parse(p[p.Length - 1])));
		}).ToArray();
	}

	[Fact]
	public void RoomButtonsAndNeedBubblesLeadWhereTheNeedIsMet()
	{
		// Toilet 5 and health 0 make the toilet and sick bubbles appear.
		Energies(60, 60, 5, 60, 20, 0, 25, 0);
		Home(2);
		Assert.Equal(24, Application.loadedLevel);
		Player.Click("KuhinjaSobaDugme");
		Assert.Equal(25, Application.loadedLevel);
		Player.Click("SpavacaSobaDugme");
		Assert.Equal(27, Application.loadedLevel);
		// needs the toilet: the bedroom's bubble goes to the bathroom
		WaitFor("IcoKupatiloBubble", 2);
		Player.Click("IcoKupatiloBubble");
		Assert.Equal(26, Application.loadedLevel);
		Player.Wait(6);
		Player.Click("DnevnaSobaDugme");
		Assert.Equal(24, Application.loadedLevel);
		// sick: its bubble opens the fridge screen (potions) over the room
		WaitFor("IcoBolestanBuuble", 10);
		Player.Click("IcoBolestanBuuble");
		Assert.True(ScreenOn(3));
		Assert.False(GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().soba.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EveryRoomOpensAndClosesForTheSmallAndTheBigPet()
	{
		foreach (int size in new[] { 2, 5 })
		{
			Home(size);
			// A pet under size 4 lives in scenes 24-27 and a bigger one in 15, 16, 17 and 2. The
			// last entry is the living room, where the game opens.
			int[] expected = size < 4 ? new[] { 25, 26, 27, 24 } : new[] { 15, 16, 17, 2 };
			string[] buttons = { "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "DnevnaSobaDugme" };
			Assert.Equal(expected[3], Application.loadedLevel);
			for (int i = 0; i < buttons.Length; i++)
			{
				Player.Wait(7);
				Player.Click(buttons[i]);
				Assert.Equal(expected[i], Application.loadedLevel);
			}
			Player.Wait(3);
		}
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NeedsLoadClampedTickEachSecondAndShowOnTheRoomButtons()
	{
		// Values outside the limits are clamped on load: 150 to 100, -20 to 0. The toilet need is
		// capped at 50.
		Energies(150, 5, 80, -20, 3, 2, 25, 0);
		Home(5);
		Player.Wait(3);
		KontrolaEnergija e = Needs();
		Assert.Equal(new[] { 100, 5, 50, 0, 3 }, Values(e));
		Assert.True(KontrolaEnergija.gladanJe && KontrolaEnergija.umoranJe && KontrolaEnergija.prljavJe && KontrolaEnergija.bolestanJe);
		Assert.False(KontrolaEnergija.smorenJe || KontrolaEnergija.prljaviZubi || KontrolaEnergija.pishkiMuSe);
		Assert.True(GameObject.Find("MusiceRotTusiranjeScena") != null);
		Assert.Equal(new[] { "100%", "5%", "78%", "0%" }, new[] { Meter("DnevnaSobaDugme"), Meter("KuhinjaSobaDugme"), Meter("KupatiloSobaDugme"), Meter("SpavacaSobaDugme") });
		Assert.True(GameObject.Find("SpavacaSobaDugme").transform.Find("CrvenoSve").gameObject.activeSelf);
		// 40 seconds more: fun falls 1 every 20 s, hunger, toilet and cleanliness 1 every 40 s, sleep stays at 0
		Player.Wait(40);
		// 100-2, 5-1, 50-1, 0 and 3-1 after 40 s.
		Assert.Equal(new[] { 98, 4, 49, 0, 2 }, Values(e));
		// saving the game stores them too (SaveGame finds them under the same name as the quit dialog)
		Player.Click("SettingsDugme");
		Player.Click("SaveGameDugme");
		Player.Click("EmptyDugme1");
		Assert.Equal(98, Prefs.GetInt("EnergijaSobaIgra"));
		Player.Click("xAboutDugme");
		Player.Click("xDugmeSettings");
		// the next room carries on from the same values
		Player.Click("KuhinjaSobaDugme");
		Assert.Equal(15, Application.loadedLevel);
		Assert.Equal(new[] { 98, 4, 49, 0, 2 }, Values(Needs()));
	}

	[Fact]
	public void TheTimeTheGameWasClosedIsAppliedAtTheNextLaunch()
	{
		Energies(100, 100, 50, 80, 25, 24, 25, 1200);
		Home(2);
		Assert.Equal(24, Application.loadedLevel);
		// 1200 s away: fun -60, hunger -30, toilet -15, sleep -60, cleanliness -7
		Assert.Equal(new[] { 40, 70, 35, 20, 18 }, Values(Needs()));
		// left asleep: the game opens in the bedroom and sleep rose 1 every 36 s instead
		Energies(100, 100, 50, 50, 25, 24, 25, 1200);
		Home(2, true);
		Assert.Equal(27, Application.loadedLevel);
		// 1200 / 36 = 33 in integer division, so sleep is 83.
		Assert.Equal(50 + 1200 / 36, Needs().VratiEnergijuSpavaca());
		Assert.True(SpavacaSoba.spavaAvatar);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EscapeAsksYesSavesSchedulesNotificationsAndQuitsNoCloses()
	{
		Energies(70, 70, 40, 70, 20, 24, 20, 0);
		Home(5);
		Player.Wait(1);
		Player.Key("Escape");
		Assert.True(Active("QuitGameDialog"));
		// The quit dialog stops time. No must restore timeScale 1.
		Assert.Equal(0f, Time.timeScale);
		Player.Click("NoDugme");
		Assert.False(Active("QuitGameDialog"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Engine.QuitRequested);

		Player.Key("Escape");
		// Cleared so that only the calls made by quitting are checked.
		AndroidJavaObject.Calls.Clear();
		Player.Click("YesDugme");
		Assert.True(Engine.QuitRequested);
		Assert.Equal("ne", Prefs.GetString("OstavljenDaSpava"));
		Assert.Equal(70, Prefs.GetInt("EnergijaSobaIgra"));
		DateTime closed = DateTime.FromBinary(Convert.ToInt64(Prefs.GetString("StaroVremeIzlaz")));
		Assert.True((DateTime.Now - closed).TotalSeconds < 5);
		Assert.Contains("currentActivity.BrisiSveNotifikacije(sss)", AndroidJavaObject.Calls);
		var due = Scheduled();
		Assert.Contains(due, n => n.id == 105);
		// one reminder, for the need that runs out first
		Assert.Single(due, n => n.id >= 110 && n.id <= 119);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseSavesAndSchedulesResumeCancelsAndAppliesTheTimeAway()
	{
		Energies(70, 70, 40, 50, 20, 24, 20, 0);
		Home(2, true);
		Assert.Equal(27, Application.loadedLevel);
		Player.Wait(1);
		// Cleared so that only the calls made by pausing are checked.
		AndroidJavaObject.Calls.Clear();
		Player.Command("pause");
		Assert.Equal("da", Prefs.GetString("OstavljenDaSpava"));
		Assert.Equal(50, Prefs.GetInt("EnergijaSpavacaSoba"));
		// asleep: the reminder is for when the pet has slept its fill
		Assert.Contains(Scheduled(), n => n.id == 112);

		// six minutes away, as the device clock says at the return
		Prefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-360).ToBinary().ToString());
		AndroidJavaObject.Calls.Clear();
		Player.Command("resume");
		Assert.Contains("currentActivity.BrisiSveNotifikacije(sss)", AndroidJavaObject.Calls);
		Assert.Equal(50 + 10, Needs().VratiEnergijuSpavaca());
		Assert.Equal(70 - 18, Needs().VratiEnergijuDnevna());
		// Resume cancels the notifications and schedules none.
		Assert.Empty(Scheduled());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheShareScreenHandsThePhotoToTheActivityAndCloseOrBackBringTheRoomBack()
	{
		Home(5);
		Player.Click("ScreenshotDugme");
		Player.Wait(1);
		Player.Click("ShareDugme");
		Assert.Contains("currentActivity.DefaultShareSlike(" + System.IO.Path.Combine(DataDir, "EmmaTheCat", "Photo01.png") + ")", AndroidJavaObject.Calls);
		Player.Click("xDugmeShare");
		Assert.False(ScreenOn(9));
		Assert.True(Active("ScreenshotDugme"));
		Player.Click("ScreenshotDugme");
		Player.Wait(1);
		Assert.True(ScreenOn(9));
		Player.Key("Escape");
		Assert.False(ScreenOn(9));
		Assert.True(Active("ScreenshotDugme"));

		// the activity reports Instagram installed: its button is shown among the laid-out ones and shares the photo
		GameObject.Find("Komunikacija").SendMessage("PodesavamAkoImaInstalirane", "instagram");
		Player.Click("ScreenshotDugme");
		Player.Wait(1);
		Assert.True(Active("InstagramDugme") && !Active("TwitterDugme"));
		Player.Click("InstagramDugme");
		Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith("currentActivity.ShareSlikeIN(" + System.IO.Path.Combine(DataDir, "EmmaTheCat")));
		Assert.Empty(Engine.Exceptions);
	}
}
