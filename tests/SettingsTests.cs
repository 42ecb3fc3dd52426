using System;
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// Settings, language, save and load, the dialogs of the house (rate, newsletter, permission, volume, cloud answers),
// the screenshot's share screen and the selfie screen.
public class SettingsTests : TestScene
{
	// A later launch into the living room of the big pet (age asked, tutorial seen, today's reward given); SESSION is the
	// session count before it (0: the first, no volume reminder).
	void Home(int session = 0)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", 5);
		Prefs.SetString("OstavljenDaSpava", "ne");
		Prefs.SetInt("Sesija", session);
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		Prefs.SetInt("brojKoina", 500);
		Prefs.SetInt("TrenutniLevel", 7);
		Launch();
		Engine.Frames(2);
	}

	static GameObject Dialog(string name) { return GameObject.Find("KontrolaDijaloga").transform.Find(name).gameObject; }
	static void Tell(string method, string arg) { GameObject.Find("Komunikacija").SendMessage(method, arg); Engine.Frame(); }
	string SlotFile(int n) { return Path.Combine(DataDir, "playerInfo" + n + ".dat"); }

	// Types TEXT into the form field that BUTTON focuses.
	static void Fill(string button, string text) { Player.Click(button); Player.Type(text); }

	[Fact]
	public void MusicAndNotificationsAreKeptForTheNextStartAndEachSubScreenOpensAndCloses()
	{
		Home();
		Player.Click("SettingsDugme");
		Assert.True(Active("1SettingsEkran"));
		Assert.False(Active("Soba"));
		Assert.False(Active("MuzikaIskljucena") || Active("NotifikacijeIskljucene"));
		Player.Click("MuzikaDugme");
		Player.Click("NotifikacijeDugme");
		Assert.Equal(2, Prefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(2, Prefs.GetInt("NotificationOn"));
		Assert.False(Komunikacija.notifDozvojene);
		Assert.True(Active("MuzikaIskljucena") && Active("NotifikacijeIskljucene"));

		// each sub-screen replaces the settings, and its x brings them back
		var subScreens = new[] {
			("HowToPlayDugme", "HowToPlayEkran", "xDugmeHowToPlay"), ("JeziciDugme", "JezikEkran", "xDugme"),
			("SavePandsDugme", "SavePandsEkran", "xDugmeSavePands"), ("SaveGameDugme", "14SaveGameEkran", "xAboutDugme"),
			("LoadGameDugme", "LoadGameEkran", "xAboutDugme"), ("LegalAndSupportDugme", "12LegalAndSupportEkran", "xDugmeLegalAndSupport") };
		foreach (var (button, screen, close) in subScreens)
		{
			Player.Click(button);
			Assert.True(Active(screen), screen);
			Assert.False(Active("1SettingsEkran"));
			Player.Click(close);
			Assert.False(Active(screen));
			Assert.True(Active("1SettingsEkran"));
		}
		// the credits open from legal and support and go back to it
		Player.Click("LegalAndSupportDugme");
		Player.Click("CreditsDugme");
		Assert.StartsWith("Product Owner - Alex Turner", Text("CreditsText"));
		Player.Click("xDugmeCredits");
		Assert.True(Active("12LegalAndSupportEkran"));
		Player.Key("Escape");
		Assert.True(Active("1SettingsEkran"));
		Player.Click("xDugmeSettings");
		Assert.True(Active("Soba"));
		Assert.False(GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().DecaSuUpaljena());

		// the next start applies both, and the screen shows them off
		Home();
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Komunikacija.notifDozvojene);
		Player.Click("SettingsDugme");
		Assert.True(Active("MuzikaIskljucena") && Active("NotifikacijeIskljucene"));
		Player.Click("MuzikaDugme");
		Assert.Equal(1, Prefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheHowTosTutorialButtonStartsTheTutorial()
	{
		Home();
		Player.Click("SettingsDugme");
		Player.Click("HowToPlayDugme");
		Player.Click("TutorijalDugme");
		Player.Wait(1);
		Assert.Equal(22, Application.loadedLevel);
		Assert.True(Active("TutTekst0"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ChoosingArabicSavesItAndTheLocalizersShowItShapedAtTheirSizes()
	{
		Home();
		Player.Click("SettingsDugme");
		TextMesh music = GameObject.Find("MuzikaText").GetComponent<TextMesh>(), save = GameObject.Find("SaveGameText").GetComponent<TextMesh>();
		xmlParserSubscribe form = GameObject.Find("LocalizationController").transform.GetChild(0).GetComponent<xmlParserSubscribe>();
		// Localization starts in the language it is built for (Kineski, hard-coded), and keeps it as the choice
		Assert.Equal("文本 22", music.text);
		Assert.Equal("Kineski", Prefs.GetString("jezik"));
		Assert.Equal("文本 186", save.text);
		Assert.Equal(0.3f, save.transform.localScale.x, 3);

		// English: text 90 shows 186 at its full size
		Player.Click("JeziciDugme");
		Player.Click("JezikDugme0");
		Player.Wait(0.5f);
		Assert.Equal("Engleski", Prefs.GetString("jezik"));
		Assert.Equal("Text 186", save.text);
		Assert.Equal(0.5f, save.transform.localScale.x, 3);
		Assert.Equal(ArabicFixer.Fix("العربية"), Text("Jezik6"));
		Player.Click("JezikDugme6");
		Player.Wait(0.5f);
		Assert.Equal("Arapski", Prefs.GetString("jezik"));
		Assert.Equal("Arapski", Prefs.GetString("language"));
		Player.Click("xDugme");
		// the settings texts and the form's texts, shaped; text 91 shows 187 at 0.6 of its size outside English
		Assert.Equal(ArabicFixer.Fix("نص 22"), music.text);
		Assert.NotEqual("نص 22", music.text);
		Assert.Equal(0.5f, music.transform.localScale.x, 3);
		Assert.Equal(ArabicFixer.Fix("نص 186"), save.text);
		Assert.Equal(0.3f, save.transform.localScale.x, 3);
		Assert.Equal(ArabicFixer.Fix("نص 187"), Text("LoadGameText"));
		Assert.Equal(ArabicFixer.Fix("نص 9"), form.Tekstovi[0].text);
		Assert.Equal("البريد الإلكتروني", form.emailTXT.placeholder.GetComponent<UnityEngine.UI.Text>().text); // not shaped: only the texts are
		Assert.Equal(ArabicFixer.Fix("عنصر 0"), GameObject.Find("DressUpLocalization").GetComponent<DressUpLocalization>().VratiMiTekstBezEntera(0));
		// the screens that fill their texts when they open: credits right to left, the OK labels
		Player.Click("LegalAndSupportDugme");
		Player.Click("CreditsDugme");
		Assert.StartsWith(ArabicFixer.Fix("مالك المنتج Alex Turner"), Text("CreditsText"));
		Assert.Equal(TextAlignment.Right, GameObject.Find("CreditsText").GetComponent<TextMesh>().alignment);
		Player.Click("xDugmeCredits");
		Player.Click("xDugmeLegalAndSupport");
		Player.Click("xDugmeSettings");
		Tell("NijeDostupanClaud", "");
		Assert.Equal(ArabicFixer.Fix("حسنا"), Text("ProveriNetDijalog/OKDugme/OkText"));
		Player.Click("OKDugme");

		// the next room: xmlParser reads the choice as it wakes; Localization starts in Kineski again, as written
		Player.Wait(7);
		Player.Click("KuhinjaSobaDugme");
		Assert.Equal(15, Application.loadedLevel);
		Assert.Equal(ArabicFixer.Fix("نص 0"), GameObject.Find("xmlParser").GetComponent<xmlParser>().Tekstovi[0].text);
		Assert.Equal("Kineski", Prefs.GetString("jezik"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ChoosingThaiShowsTheEnglishTextsInTheThaiFontNowAndAtTheNextLaunch()
	{
		Home();
		Player.Click("SettingsDugme");
		Player.Click("JeziciDugme");
		Player.Click("JezikDugme14");
		Player.Wait(0.5f);
		Player.Click("xDugme");
		Assert.Equal("Tajlandski", Prefs.GetString("jezik"));
		Assert.Equal("Text 22", Text("MuzikaText"));
		xmlParserSubscribe form = GameObject.Find("LocalizationController").transform.GetChild(0).GetComponent<xmlParserSubscribe>();
		Assert.Equal("Text 9", form.Tekstovi[0].text);
		Assert.Equal("taiFont", form.Tekstovi[0].font.name);

		// the next launch: xmlParser reads the choice as it wakes
		Home();
		TextMesh room = GameObject.Find("xmlParser").GetComponent<xmlParser>().Tekstovi[0];
		Assert.Equal("Text 0", room.text);
		Assert.Equal("taiFont", room.font.name);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SavingAsksBeforeOverwritingAndLoadingAsksThenRestoresTheSavedGame()
	{
		Home();
		Player.Click("SettingsDugme");
		Player.Click("SaveGameDugme");
		Assert.True(Active("EmptyDugme1"));
		Assert.False(Active("Dugme1") || Active("EmptyDugme2"));
		Player.Click("EmptyDugme1");
		Assert.True(File.Exists(SlotFile(1)));
		Assert.Equal(1, Prefs.GetInt("brojSacuvanihProgresa"));
		Assert.Equal(new[] { "7", "500" }, new[] { Text("Slot1/Level"), Text("Slot1/Koini") });
		Assert.True(Active("Dugme1") && Active("EmptyDugme2"));
		// the cloud copy is answered by the device: saved
		Tell("UspesnoSnimljenoNaClaud", "");
		Assert.True(Active("UspesnoSnimljenoDijalog"));
		Player.Click("OKDugme");
		Assert.False(Active("UspesnoSnimljenoDijalog"));

		// over a used slot it asks first: No keeps the old save, Yes writes the game as it is now
		Player.Click("xAboutDugme");
		Player.Click("xDugmeSettings");
		Player.Key("N");
		Assert.Equal(600, Prefs.GetInt("brojKoina"));
		Player.Click("SettingsDugme");
		Player.Click("SaveGameDugme");
		Player.Click("Dugme1");
		Assert.True(Active("OverWriteDijalog"));
		Player.Click("NoDugme");
		Assert.False(Active("OverWriteDijalog"));
		Assert.Equal("500", Text("Slot1/Koini"));
		Player.Click("Dugme1");
		Player.Click("YesDugme");
		Assert.Equal("600", Text("Slot1/Koini"));
		Assert.Equal(1, Prefs.GetInt("brojSacuvanihProgresa"));
		int[] energies = { Prefs.GetInt("EnergijaSobaIgra"), Prefs.GetInt("EnergijaKuhinja") };

		// the game goes on: more coins, music off, energies fall; a level and choices made elsewhere
		Player.Click("xAboutDugme");
		Player.Click("MuzikaDugme");
		Player.Click("xDugmeSettings");
		Player.Key("N");
		Player.Wait(41);
		Prefs.SetInt("TrenutniLevel", 9);
		Prefs.SetInt("kojeKape", 3);
		Prefs.SetInt("SelektovanZidDnevna", 2);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", new[] { 1, 1, 1, 1, 1, 1, 1, 1 });
		GameObject before = GameObject.Find("Soba");

		// loading asks; No stays, Yes restores the save and reloads the house
		Player.Click("SettingsDugme");
		Player.Click("LoadGameDugme");
		Assert.Equal("600", Text("LoadGameEkran/SliderHolder/Slot1/Koini"));
		Player.Click("Dugme1");
		Assert.True(Active("AreYouSureToLoad"));
		Player.Click("NoDugme");
		Assert.Equal(700, Prefs.GetInt("brojKoina"));
		Player.Click("Dugme1");
		Player.Click("YesDugme");
		Player.Wait(1);
		Assert.False(before);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(600, Prefs.GetInt("brojKoina"));
		Assert.Equal("600", Text("CoinsText"));
		Assert.Equal(7, Prefs.GetInt("TrenutniLevel"));
		Assert.Equal(1, Prefs.GetInt("MuzikaOn"));
		Assert.True(SettingsEkran.muzika);
		Assert.Equal(-1, Prefs.GetInt("kojeKape"));
		Assert.Equal(0, Prefs.GetInt("SelektovanZidDnevna"));
		Assert.Equal("1|1|1|1|1|1|1|1", Prefs.GetString("kolicinaNamirnicaDrinks"));
		KontrolaEnergija needs = GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>();
		Assert.Equal(energies, new[] { needs.VratiEnergijuDnevna(), needs.VratiEnergijuKuhinja() });
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ADamagedSlotFileFailsToLoadAndChangesNothingAMissingOneOnlyReloads()
	{
		Prefs.SetInt("brojSacuvanihProgresa", 2);
		Home();
		File.WriteAllBytes(SlotFile(1), new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 });
		GameObject room = GameObject.Find("Soba");
		Player.Click("SettingsDugme");
		Player.Click("LoadGameDugme");
		Player.Click("Dugme1");
		Player.Click("YesDugme");
		Player.Wait(1);
		// the formatter's error is reported, the dialog closes, the house stays as it was
		Assert.IsAssignableFrom<System.Runtime.Serialization.SerializationException>(Assert.Single(Engine.Exceptions));
		Assert.False(Active("AreYouSureToLoad"));
		Assert.True(room);
		Assert.Equal(500, Prefs.GetInt("brojKoina"));
		Engine.Exceptions.Clear();
		// no file for slot 2: nothing is read, and the house is reloaded as after a load
		Player.Click("Dugme2");
		Player.Click("YesDugme");
		Player.Wait(1);
		Assert.False(room);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(500, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheHappyFaceAsksToRateWhoseYesGoesToTheActivityTheOtherFacesClose()
	{
		Home();
		GameObject rate1 = Dialog("Rate1Dijalog");
		foreach (string face in new[] { "xDugme", "SadDugme", "NormalDugme" })
		{
			rate1.SetActive(true);
			Player.Click(face);
			Assert.False(rate1.activeSelf, face);
			Assert.False(Active("Rate2Dijalog"));
		}
		rate1.SetActive(true);
		Player.Click("HappyDugme");
		Assert.False(rate1.activeSelf);
		Assert.True(Active("Rate2Dijalog"));
		Assert.Equal(1f, Time.timeScale);
		Player.Click("NoDugme");
		Assert.False(Active("Rate2Dijalog"));
		Assert.True(Komunikacija.moguNotifikacije);
		rate1.SetActive(true);
		Player.Click("HappyDugme");
		Player.Click("YesDugme");
		Assert.False(Active("Rate2Dijalog"));
		// Komunikacija.RazneFunkcije("RateUS") ran: it holds back the notifications while the player is in the store
		Assert.False(Komunikacija.moguNotifikacije);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheNewsletterRefusesBadAddressesAndAValidOneFailsWithoutTheNetwork()
	{
		Home();
		Player.Click("CoinsHolderDugme");
		Player.Click("SubscribeShopDugme");
		Assert.True(Active("SubscribeEkran"));
		Fill("NameDugme", "Ana");
		Fill("EmailDugme", "ana@example.com");
		Assert.Equal("Ana", GameObject.Find("NameField").GetComponent<UnityEngine.UI.InputField>().text);
		// started without a network: the activity is asked to say so, nothing is sent
		AndroidJavaObject.Calls.Clear();
		Player.Click("SendDugme");
		Assert.Contains("currentActivity.ToastujPoruku(nemanet)", AndroidJavaObject.Calls);
		Assert.False(Active("ErrorEmail"));

		// the activity reports a network: the address is checked
		Tell("ProverioNet", "ima");
		Fill("EmailDugme", "");
		Player.Click("SendDugme");
		Assert.True(Active("ErrorEmail"));
		Fill("EmailDugme", "ana@example");
		Assert.False(Active("ErrorEmail"));
		Player.Click("SendDugme");
		Assert.True(Active("ErrorEmail"));
		// a name of digits is refused
		Fill("NameDugme", "123");
		Fill("EmailDugme", "ana@example.com");
		Player.Click("SendDugme");
		Assert.True(Active("ErrorName"));
		// a valid one is sent: the request finds no network, and the failure path runs
		Fill("NameDugme", "Ana");
		Player.Click("SendDugme");
		Player.Wait(0.5f);
		Assert.Contains("NIJE Uspeno Subscribovao", Log);
		Assert.Contains("currentActivity.LogujFlurryDogadjaj(Subrscribe: SubrscribeGreska)", AndroidJavaObject.Calls);
		Assert.False(Active("ErrorEmail") || Active("ErrorName") || Active("Loader") || Active("SubscribeDijalog"));
		Assert.Equal(500, Prefs.GetInt("brojKoina"));
		Assert.False(Prefs.HasKey("emailSubscribe"));
		Player.Click("xDugmeSubscribe");
		Assert.True(Active("6ShopZaCoinsEkran"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheScreenshotIsAPhotoInTheGamesFolderShownOnTheShareScreen()
	{
		Home();
		string folder = Path.Combine(DataDir, "EmmaTheCat");
		File.WriteAllBytes(Path.Combine(folder, "Photo01.png"), new byte[0]);
		AndroidJavaObject.Calls.Clear();
		Player.Click("ScreenshotDugme");
		Player.Wait(1);
		// the next free number, the gallery told
		string photo = Path.Combine(folder, "Photo02.png");
		Assert.Equal(2, Prefs.GetInt("brojka"));
		Assert.Contains("currentActivity.OsveziGaleriju(" + photo + ")", AndroidJavaObject.Calls);
		// the share screen over the room shows it at the screen's proportions
		Assert.True(Active("9ShareEkran"));
		Assert.False(Active("Soba"));
		GameObject picture = GameObject.Find("9ShareEkran/Slika");
		Assert.Equal(Screen.width, picture.GetComponent<MeshRenderer>().material.mainTexture.width);
		Assert.Equal(6f * Screen.width / Screen.height, picture.transform.localScale.x, 3);
		Assert.True(GameObject.Find("HUDCamera"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheSelfieScreenShowsTheCameraSwitchesItPosesPausesResetsGoesBackAndTakesThePhoto()
	{
		Home();
		Player.Click("SlikajSeDugme");
		Player.Wait(0.5f);
		Assert.True(Active("8SlikanjeKameromEkran"));
		Assert.False(Active("Soba"));
		// the first time the tutorial shows; the front camera's 4:3 picture fills the screen's height, mirrored
		Assert.True(Active("Tutorijal"));
		Transform picture = GameObject.Find("SlikaPrava").transform;
		float x = 6.7f * Screen.height / Screen.width;
		Assert.Equal(new Vector3(-x, x * 4 / 3, 1), picture.localScale);
		Player.Click("Tutorijal");
		Assert.False(Active("Tutorijal"));
		// the other camera, the back one, is turned upside down
		Player.Click("SwitchCameraDugme");
		Player.Wait(0.5f);
		Assert.Equal(new Vector3(-x, -x * 4 / 3, 1), picture.localScale);

		// the pet is dragged, paused and unpaused, and reset to where it stood
		Transform pet = GameObject.Find("ModelSlikanje").transform;
		Animator anim = GameObject.Find("ModelDete").GetComponent<Animator>();
		Player.Drag("3DModelKol", "ResetDugme");
		Assert.NotEqual(Vector3.zero, pet.localPosition);
		Player.Click("PauseDugme");
		Assert.False(anim.enabled);
		Assert.True(Active("UnpauseDugme") && !Active("PauseDugme"));
		Player.Click("UnpauseDugme");
		Assert.True(anim.enabled);
		Player.Click("ResetDugme");
		Assert.Equal(Vector3.zero, pet.localPosition);
		Player.Drag("3DModelKol", "HelpDugme");
		Player.Click("BackDugme");
		Assert.False(Active("8SlikanjeKameromEkran"));
		Assert.True(Active("Soba"));
		Assert.Equal(Vector3.zero, pet.localPosition);

		// again: no tutorial now; done takes the photo and shows it to share
		Player.Click("SlikajSeDugme");
		Player.Wait(0.5f);
		Assert.False(Active("Tutorijal"));
		Player.Click("DonePhotoDugme");
		Player.Wait(1);
		Assert.True(File.Exists(Path.Combine(DataDir, "EmmaTheCat", "Photo01.png")));
		Assert.True(Active("9ShareEkran"));
		Assert.False(Active("8SlikanjeKameromEkran"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PermissionVolumeNoCloudAndErrorDialogsOpenWhenTheirTimeComesAndCloseWithTheirButtons()
	{
		// the second session: the volume reminder comes with the room
		Home(1);
		Assert.True(Active("VolumeAndoridDijalog"));
		Assert.True(KontrolaDijaloga.aktivanDijalog);
		Player.Click("OkDugme");
		Assert.False(Active("VolumeAndoridDijalog"));
		Assert.False(KontrolaDijaloga.aktivanDijalog);

		// the activity asks for the microphone: the dialog stops the game until it is closed (x, or OK to the settings)
		Tell("PrikaziPrviDijalog", "microphone");
		Assert.True(Active("MikrofonDijalog1"));
		Assert.Equal(0f, Time.timeScale);
		Player.Click("xDugme");
		Assert.False(Active("MikrofonDijalog1"));
		Assert.Equal(1f, Time.timeScale);
		Tell("PrikaziDrugiDijalog", "microphone");
		Assert.True(Active("MikrofonDijalog2"));
		Player.Click("OkDugme");
		Assert.False(Active("MikrofonDijalog2"));
		Assert.Equal(1f, Time.timeScale);

		// the cloud answers a save: not reachable (check the network), or an error
		Tell("NijeDostupanClaud", "");
		Assert.True(Active("ProveriNetDijalog"));
		Assert.Equal("确定", Text("ProveriNetDijalog/OKDugme/OkText"));
		Player.Click("OKDugme");
		Assert.False(Active("ProveriNetDijalog"));
		Tell("GreskaUSnimanju", "");
		Assert.True(Active("GreskaSnimanjaDijalog"));
		Player.Click("xDugme");
		Assert.False(Active("GreskaSnimanjaDijalog"));
		Assert.True(Active("Soba"));
		Assert.Empty(Engine.Exceptions);
	}
}
