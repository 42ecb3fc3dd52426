using System;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// The mini-games screen of the house: game buttons, the tired dialog on the way to a game, the way back, the list's rules.
public class MiniGamesMenuTests : TestScene
{
	// A later launch into the big pet's living room, with SLEEP energy and POTIONS owned energy potions; then the menu.
	void Menu(int sleep, int potions = 0, int health = 24)
	{
		// These keys skip the first launch, the age question and the tutorial.
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", 5);
		Prefs.SetString("OstavljenDaSpava", "ne");
		// The daily reward counts as given today, so its dialog does not cover the menu.
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		Prefs.SetInt("EnergijaSpavacaSoba", sleep);
		Prefs.SetInt("trenutnaVrednostZdravlja", health);
		// Only index 2 is counted by the tired dialog: one potion here shows "1" there.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, potions, 0 });
		Launch();
		Engine.Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		Player.Wait(1);
		Player.Click("MiniGamesDugme");
		Assert.True(ScreenOn(4));
	}

	/// <summary>
	/// Screen 4 is the mini-games screen, 3 the fridge, 6 the coins shop, 15 the piano.
	/// </summary>
	static bool ScreenOn(int n) { return GameObject.Find("KontrolaFullScreenEkrana").transform.GetChild(n).gameObject.activeSelf; }

	// Taps a list entry or button of the menu and waits out its short delay.
	static void Tap(string name) { Player.Click(name); Player.Wait(0.2f); }

	static void WaitForScene(int index)
	{
		// Up to 20 waits of 0.25 s, 5 s in all; the Equal then fails with the level actually
		// loaded.
		for (int i = 0; i < 20 && Application.loadedLevel != index; i++) Player.Wait(0.25f);
		Assert.Equal(index, Application.loadedLevel);
	}

	[Fact]
	public void ATiredPetDrinksInTheTiredDialogThenTheGameLoadsAndTheWayBackOpensTheMenu()
	{
		Menu(5, 1);
		// the list downloaded from the network stays empty and hidden
		Transform net = GameObject.Find("HolderIspodNative").transform.Find("SliderHolderSaNeta");
		Assert.False(net.gameObject.activeSelf);
		Assert.Equal(0, net.childCount);
		Assert.False(Prefs.HasKey("NumOfGames") || Prefs.HasKey("GamesType0"));

		Tap("Igra14");
		// The game waits behind the dialog: the level is still 2.
		Assert.True(Active("2ToTiredDialog"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("1", GameObject.Find("BrojPotionaText").GetComponent<TextMesh>().text);
		Player.Click("PotionDugme");
		WaitForScene(14);
		Assert.Equal(100, Prefs.GetInt("EnergijaSpavacaSoba"));
		// The potion is used up and the energy filled to 100 before game 14 loads.
		Assert.Equal(new[] { 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.True(KontrolaProtokaKrozEkrane.izMiniIgrica);

		// back in the house, the room opens on the mini-games screen
		Player.Scene(2);
		Assert.True(ScreenOn(4));
		// The flag is cleared once the room has read it.
		Assert.False(KontrolaProtokaKrozEkrane.izMiniIgrica);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OtherAppsOpenInTheStoreThePianoIsAScreenAndTheWayOutDependsOnWhereTheMenuWasOpened()
	{
		// Energy 80 is not tired, so the games start without the dialog.
		Menu(80);
		AndroidJavaObject.Calls.Clear();
		Tap("Igra16");
		Tap("Igra9");
		Assert.Contains("currentActivity.OtvoriExternuIgru(com.emmathegardener.flowergardengames)", AndroidJavaObject.Calls);
		Assert.Contains("currentActivity.OtvoriExternuIgru(com.kimmysuperstarcat.virtualpet)", AndroidJavaObject.Calls);
		Assert.Equal(2, Application.loadedLevel);
		Player.Key("Escape");
		Assert.False(ScreenOn(4));
		Assert.True(Active("0LivingRoom"));
		// Escape from the menu goes back to the room, not to the quit dialog.
		Assert.False(Active("QuitGameDialog"));

		// opened from the coins shop (its "more games"), the cross goes back to the shop
		Player.Click("CoinsHolderDugme");
		Player.Click("MiniGamesShopDugme");
		Assert.True(ScreenOn(4));
		Tap("xMiniDugme");
		Assert.True(ScreenOn(6));
		// This flag too is cleared once used.
		Assert.False(ShopZaCoinsEkran.miniGamesIzShopa);

		// the piano is a screen of the room, not a scene
		Player.Scene(2);
		Player.Click("MiniGamesDugme");
		Tap("Igra15");
		Assert.True(ScreenOn(15));
		Assert.False(ScreenOn(4));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATiredPetWithoutAPotionIsSentToTheFridgeAndTheCrossKeepsItHome()
	{
		Menu(5, 0);
		Tap("Igra7");
		Assert.True(Active("2ToTiredDialog"));
		Assert.True(KontrolaProtokaKrozEkrane.toTiredIzMiniGames);
		Assert.Equal("0", GameObject.Find("BrojPotionaText").GetComponent<TextMesh>().text);
		Player.Click("xDugmeToTired");
		Assert.False(Active("2ToTiredDialog"));
		Player.Wait(2);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(ScreenOn(4));

		Tap("Igra7");
		// With no potion the button opens the fridge, and the energy stays at 5.
		Player.Click("PotionDugme");
		Assert.True(ScreenOn(3));
		Assert.False(Active("2ToTiredDialog"));
		Assert.True(KontrolaEnergija.umoranJe);
		Assert.Equal(5, Prefs.GetInt("EnergijaSpavacaSoba"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithNoNativeAdTheSlotStaysHiddenAndTheListScrollsBetweenItsBounds()
	{
		// Health 1 makes the pet sick; that shows once the menu closes.
		Menu(80, 0, 1);
		Assert.False(Komunikacija.instance.unifiedNativeAdFullyLoadedMiniGames);
		Assert.False(Active("NativeMini"));
		Assert.Equal(-1f, GameObject.Find("HolderIspodNative").transform.localPosition.y);
		Assert.Equal(2.73f, GameObject.Find("HolderIspodNativeStrelice").transform.localPosition.y);
		Transform list = GameObject.Find("SliderHolder").transform;
		Player.Drag("Igra14", "Igra4");
		// One drag stops at the list's upper bound, 7.8; the drag back stops at the lower one,
		// 1.03.
		Assert.Equal(7.8f, list.localPosition.y, 3);
		Player.Drag("Igra4", "Igra21");
		Assert.Equal(1.03f, list.localPosition.y, 3);
		// a drag is not a tap: no game was started
		Assert.Equal(2, Application.loadedLevel);

		// the title is text 57 of the mini-games texts (in the game's language); closing the menu shows the sick pet's pulsing potions button
		Assert.EndsWith(" 57", GameObject.Find("NaslovMiniGames").GetComponent<TextMesh>().text);
		Tap("xMiniDugme");
		Assert.True(KontrolaEnergija.bolestanJe);
		Assert.True(Active("PulseBolestan"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheSoundSwitchTurnsTheGameSilentAndBack()
	{
		Menu(80);
		Assert.False(Active("SoundOffLabel"));
		Player.Click("SoundOnOffDugme");
		// MuzikaOn 2 is off and 1 is on.
		Assert.Equal(2, Prefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(SettingsEkran.muzika);
		Assert.True(Active("SoundOffLabel"));
		Player.Click("SoundOnOffDugme");
		Assert.Equal(1, Prefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Active("SoundOffLabel"));
		Assert.Empty(Engine.Exceptions);
	}
}
