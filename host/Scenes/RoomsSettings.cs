using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static Build;

// The settings of the house and its sub-screens (how to play, language, legal and credits, privacy, save the pandas,
// save and load), the localizers of the room, the dialogs (rate, subscribe, saved / save error / no cloud, volume,
// notification permission, error, try these, before and after exercise), the screenshot's share screen and the selfie
// screen; and in the boot scene the save's reload loader and the activity's microphone dialogs.
public static partial class Scenes
{
	// The languages in JezikEkran's order, each under its own name (the Arabic one is shaped by JezikEkran.Start).
	static readonly string[] LanguageNames = {
		"English", "Français", "Español", "Русский", "Português", "Deutsch", "العربية", "Nederlands", "Türkçe", "Dansk",
		"Italiano", "Tiếng Việt", "Bahasa Melayu", "Bahasa Indonesia", "ไทย", "Polski", "Srpski", "Hrvatski", "中文",
		"Norsk", "Svenska", "日本語", "Čeština", "한국어", "Magyar", "Română" };

	// The settings screen's buttons with the interface text (xml index) each label shows; 90 and 91 are the two
	// Localization moves to 186 and 187.
	static readonly string[] SettingsButtons = { "MuzikaDugme", "NotifikacijeDugme", "WidgetDugme", "HowToPlayDugme", "JeziciDugme",
		"LegalAndSupportDugme", "SavePandsDugme", "SaveGameDugme", "LoadGameDugme" };
	static readonly int[] SettingsTexts = { 22, 23, 24, 25, 26, 27, 28, 90, 91 };

	// Boot (0) with what this part adds to it: the save's loader that reloads the house after a load, and the
	// microphone dialogs the activity asks Komunikacija to show (PrikaziPrviDijalog / PrikaziDrugiDijalog).
	static void BootWithSettings()
	{
		Boot();
		SaveGame save = GameObject.Find("SaveGame").GetComponent<SaveGame>();
		save.LoaderGoogleGlavna = Loader(save.gameObject, false).gameObject;
		Komunikacija kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		kom.mikrofonEkranAndroid = MicrophoneDialog(kom.gameObject, "MikrofonDijalog1");
		kom.mikrofonEkranAndroid2 = MicrophoneDialog(kom.gameObject, "MikrofonDijalog2");
	}

	static GameObject MicrophoneDialog(GameObject parent, string name)
	{
		GameObject d = Obj(name, parent, false);
		Camera cam = Camera("MikrofonKamera", false, d);
		cam.orthographic = true;
		cam.cullingMask = 1 << HudLayer;
		Button("xDugme", d).At(2f, 2f);
		Button("OkDugme", d).At(0, -1f);
		MIkrofonEkranGlavnaScena m = d.Add<MIkrofonEkranGlavnaScena>();
		m.HudCamera = cam;
		m.kojiZvuk = d.Add<KontrolaZvuka>(); // the boot scene has no sounds
		SetLayer(d, HudLayer);
		return d;
	}

	// Adds script T to G with BUTTONS, and gives it the room's references it has fields for.
	static T Part<T>(Room r, GameObject g, params string[] buttons) where T : MonoBehaviour
	{
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], g).At(-2f + 0.5f * i, -3f);
		T s = g.Add<T>();
		var shared = new Dictionary<string, object> { { "HudCamera", r.HudCamera }, { "kojiZvuk", r.Zvuk }, { "kontrolaProtoka", r.Protok }, { "kontrolaDijaloga", r.Dijalozi } };
		foreach (var kv in shared)
		{
			FieldInfo f = typeof(T).GetField(kv.Key);
			if (f != null) f.SetValue(s, kv.Value);
		}
		return s;
	}

	static GameObject NewScreen(Room r, string name) { return Obj(name, r.Ekrani.gameObject, false); }
	static GameObject NewDialog(Room r, string name) { return Obj(name, r.Dijalozi.gameObject, false); }

	// A label of the interface XML, shown by Localization at its size (the label's own scale times the text's).
	static TextMesh Label(Localization loc, GameObject parent, string name, int xml)
	{
		TextMesh t = Text(name, parent);
		t.transform.localScale = Vector3.one * 0.5f;
		loc.texts.Add(new Localization.Texts { textTransform = t.transform, xmlIndex = xml, description = name });
		return t;
	}

	// An OK button's label: "确定", or the shaped Arabic "OK" (OkDugmeText).
	static void OkLabel(GameObject dialog, string button)
	{
		Text("OkText", dialog.transform.Find(button).gameObject).gameObject.Add<OkDugmeText>();
	}

	static partial void SettingsParts(Room r)
	{
		GameObject kontrole = r.Zvuk.transform.parent.gameObject;

		// The localizers: Localization ("LocalizationController", its child 0 the subscription texts' xmlParserSubscribe,
		// beside xmlParser with the interface texts), and DressUpLocalization for the item names.
		GameObject lokObj = Obj("LocalizationController", kontrole);
		GameObject xmlObj = Obj("xmlParser", lokObj);
		Localization loc = lokObj.Add<Localization>();
		loc.texts = new Localization.TextElementList();
		xmlParser xml = xmlObj.Add<xmlParser>();
		GameObject xmlTexts = Obj("Tekstovi", xmlObj);
		xml.Tekstovi = new TextMesh[233];
		for (int i = 0; i < xml.Tekstovi.Length; i++) xml.Tekstovi[i] = Text("Tekst" + i, xmlTexts);
		xmlParserSubscribe sub = xmlObj.Add<xmlParserSubscribe>();
		DressUpLocalization dressLoc = Obj("DressUpLocalization", kontrole).Add<DressUpLocalization>();
		foreach (object d in new object[] { r.DressUp, r.DressLiving, r.DressKitchen, r.DressBathRoom, r.DressBedRoom })
		{
			FieldInfo f = d.GetType().GetField("dressLocalization");
			if (f != null && f.GetValue(d) == null) f.SetValue(d, dressLoc);
		}

		// 1: the settings screen, its toggles with their "off" marks, and the sub-screens it opens.
		GameObject settingsObj = r.Screen(1);
		Label(loc, settingsObj, "SettingsNaslov", 21);
		SettingsEkran settings = Part<SettingsEkran>(r, settingsObj, "xDugmeSettings");
		for (int i = 0; i < SettingsButtons.Length; i++)
		{
			GameObject b = Button(SettingsButtons[i], settingsObj).At(0, 3f - 0.7f * i);
			Label(loc, b, SettingsButtons[i].Replace("Dugme", "Text"), SettingsTexts[i]);
		}
		settings.muzikaIskljucena = Obj("MuzikaIskljucena", settingsObj.transform.Find("MuzikaDugme").gameObject, false);
		settings.notifikacijeIskljucene = Obj("NotifikacijeIskljucene", settingsObj.transform.Find("NotifikacijeDugme").gameObject, false);
		settings.widgetIskljucen = Obj("WidgetIskljucen", settingsObj.transform.Find("WidgetDugme").gameObject, false);

		GameObject howTo = NewScreen(r, "HowToPlayEkran");
		Part<HowToEkran>(r, howTo, "xDugmeHowToPlay", "TutorijalDugme");
		uniqueLocalization unique = howTo.Add<uniqueLocalization>();
		unique.texts = new uniqueLocalization.TextElementList();
		for (int i = 0; i < 3; i++)
			unique.texts.Add(new uniqueLocalization.Texts { textTransform = Text("HowToText" + i, howTo).transform, xmlIndex = 29 + i, description = "how to play " + i });
		settings.howToEkran = howTo;

		settings.jezikEkran = LanguageScreen(r, loc);

		GameObject pands = NewScreen(r, "SavePandsEkran");
		Part<SavePandsEkran>(r, pands, "xDugmeSavePands", "linkPanda");
		settings.savePandsEkran = pands;

		// 12, 13: legal and support, and the credits (their text four levels down: child 0, 3, 0, 0).
		Part<LegalAndSuppport>(r, r.Screen(12), "xDugmeLegalAndSupport", "FAQDugme", "PrivacyDugme", "CreditsDugme");
		GameObject creditsObj = r.Screen(13);
		GameObject creditsHolder = Obj("CreditsHolder", creditsObj);
		for (int i = 0; i < 3; i++) Obj("Ukras" + i, creditsHolder);
		Text("CreditsText", Obj("Maska", Obj("TekstHolder", creditsHolder)));
		Part<CreditsEkran>(r, creditsObj, "xDugmeCredits");

		GameObject privacy = NewScreen(r, "PrivacyEkran");
		PrivacyEkran pe = Part<PrivacyEkran>(r, privacy, "xDugmePrivacy", "AdMob", "Facebook", "Chartboost", "MoPub", "Flurry", "MailUs", "MobileCore");
		pe.sliderHolder = Obj("SliderHolder", privacy).transform;

		settings.saveGameEkran = SaveScreen(r);
		settings.loadGameEkran = LoadScreen(r);

		// The newsletter screen (opened from the coin shop) and its thank-you dialog; xmlParserSubscribe shows its texts.
		GameObject subscribe = SubscribeScreen(r, sub);
		ShopZaCoinsEkran shop = r.Screen(6).GetComponent<ShopZaCoinsEkran>();
		if (shop != null) shop.subscribeEkran = subscribe;
		GameObject thanks = r.Dialog("SubscribeDijalog");
		Part<SubscribeDijalog>(r, thanks, "xDugmeSubscribeDijalog", "OKDugme");
		OkLabel(thanks, "OKDugme");

		// The dialogs: rate (1 and 2), the cloud's answers to a save (saved, error, not reachable), volume,
		// notification permission, error (reloads through the room's loader), try these, before and after exercise.
		Part<Rate1Dijalog>(r, NewDialog(r, "Rate1Dijalog"), "xDugme", "SadDugme", "NormalDugme", "HappyDugme");
		Part<Rate2Dijalog>(r, r.Dialog("Rate2Dijalog"), "xDugme", "YesDugme", "NoDugme");
		GameObject saved = r.Dialog("UspesnoSnimljenoDijalog");
		Part<SuccsefulSave>(r, saved, "xDugme", "OKDugme");
		OkLabel(saved, "OKDugme");
		GameObject saveError = r.Dialog("GreskaSnimanjaDijalog");
		Part<ErrorSavingGame>(r, saveError, "xDugme", "OKDugme");
		OkLabel(saveError, "OKDugme");
		GameObject noNet = r.Dialog("ProveriNetDijalog");
		Part<CheckInternetConncetion>(r, noNet, "xDugme", "OKDugme");
		OkLabel(noNet, "OKDugme");
		GameObject volume = r.Dialog("VolumeAndoridDijalog");
		Part<VolumeAndoridDijalog>(r, volume, "OkDugme");
		OkLabel(volume, "OkDugme");
		GameObject notif = NewDialog(r, "NotifPermisijaDijalog");
		Part<notifPermisijaDijalog>(r, notif, "xDugmeNotifPerm", "OKDugme");
		OkLabel(notif, "OKDugme");
		GameObject error = NewDialog(r, "ErrorDijalog");
		Part<ErrorDijalog>(r, error, "xDugmeError", "OkDugme").loader = r.Loader;
		OkLabel(error, "OkDugme");
		GameObject tryThese = NewDialog(r, "TryTheseDijalog");
		Part<TryTheseDijalog>(r, tryThese, "xDugmeTryThese");
		SrediWave wave = tryThese.Add<SrediWave>();
		wave.wave = Text("TryTheseText", tryThese, "Try these!").gameObject;
		wave.waveArab = Text("TryTheseTextArapski", tryThese, "جرب هذه!").gameObject;
		GameObject pre = NewDialog(r, "PreVezbanjaDijalog");
		PreVezbanjaDijalog preD = Part<PreVezbanjaDijalog>(r, pre, "xDugmePreVezbanja", "OKDugme");
		preD.tekstovi = new[] { Text("PreVezbanjaText0", pre).gameObject, Text("PreVezbanjaText1", pre).gameObject };
		preD.closeDugme = Obj("CloseDugme", pre);
		Part<PosleVezbanjaDijalog>(r, NewDialog(r, "PosleVezbanjaDijalog"), "xDugmePosleVezbanja", "PlayGamesDugme");

		ShareScreen(r);
		foreach (GameObject g in new[] { settingsObj, howTo, settings.jezikEkran, pands, r.Screen(12), creditsObj, privacy, settings.saveGameEkran,
			settings.loadGameEkran, subscribe, r.Screen(9), thanks, saved, saveError, noNet, volume, notif, error, tryThese, pre,
			r.Dijalozi.transform.Find("Rate1Dijalog").gameObject, r.Dialog("Rate2Dijalog"), r.Dijalozi.transform.Find("PosleVezbanjaDijalog").gameObject })
			SetLayer(g, HudLayer);
		SelfieScreen(r);
	}

	// The language screen: child 0 holds "ZastaveSveSlider", whose child 2 holds the flags in rows of four; each
	// flag's name text (JezikEkran.Start shapes the Arabic one, row 1 item 2) carries its flag, frame and button.
	// The marker moves onto the chosen flag, so it is kept out of the slider's first children.
	static GameObject LanguageScreen(Room r, Localization loc)
	{
		GameObject s = NewScreen(r, "JezikEkran");
		GameObject holder = Obj("JezikHolder", s);
		GameObject slider = Obj("ZastaveSveSlider", holder);
		Label(loc, Obj("Naslov", slider), "JezikNaslov", 26);
		Obj("Pozadina", slider);
		Transform marker = Obj("Obelezivac", holder).transform;
		GameObject flags = Obj("Zastave", slider);
		JezikEkran j = Part<JezikEkran>(r, s, "xDugme");
		j.JezikSkripta = loc;
		j.sliderHolder = slider.transform;
		j.Obelezivac = marker;
		j.Providna = new Color(1f, 1f, 1f, 0.4f);
		j.Neprovidna = Color.white;
		j.zastaveDrzava = new GameObject[LanguageNames.Length];
		j.okvirIkonica = new GameObject[LanguageNames.Length];
		for (int i = 0; i < LanguageNames.Length; i++)
		{
			Transform row = i % 4 == 0 ? Obj("Red" + i / 4, flags).transform : flags.transform.GetChild(i / 4);
			GameObject name = Text("Jezik" + i, row.gameObject, LanguageNames[i]).gameObject.At(-1.5f + i % 4, -0.8f * (i / 4));
			j.zastaveDrzava[i] = Obj("Zastava" + i, name);
			j.zastaveDrzava[i].Add<SpriteRenderer>();
			j.okvirIkonica[i] = Obj("Okvir" + i, name);
			j.okvirIkonica[i].Add<SpriteRenderer>();
			Button("JezikDugme" + i, name);
		}
		return s;
	}

	// 14: the save screen: ten slots (used: "DugmeN" and the saved device, time, level and coins; empty: "EmptyDugmeN"),
	// and the dialog that asks before a used slot is saved over.
	static GameObject SaveScreen(Room r)
	{
		GameObject s = r.Screen(14);
		GameObject slider = Obj("SliderHolder", s);
		SaveGameEkran e = Part<SaveGameEkran>(r, s, "xAboutDugme");
		e.sliderHolder = slider.transform;
		e.Slotovi = new GameObject[10]; e.SlotoviPrazni = new GameObject[10];
		e.imenaUredjaja = new TextMesh[10]; e.level = new TextMesh[10]; e.brojKoina = new TextMesh[10]; e.vreme = new TextMesh[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject slot = Obj("Slot" + (i + 1), slider, false).At(0, 3f - i);
			Button("Dugme" + (i + 1), slot);
			e.imenaUredjaja[i] = Text("ImeUredjaja", slot);
			e.vreme[i] = Text("Vreme", slot);
			e.level[i] = Text("Level", slot);
			e.brojKoina[i] = Text("Koini", slot);
			e.Slotovi[i] = slot;
			e.SlotoviPrazni[i] = Obj("PrazanSlot" + (i + 1), slider, false).At(0, 3f - i);
			Button("EmptyDugme" + (i + 1), e.SlotoviPrazni[i]);
		}
		GameObject ask = Obj("OverWriteDijalog", s, false);
		Part<OverWriteDijalog>(r, ask, "xDugme", "YesDugme", "NoDugme").SaveGameSkripta = e;
		e.OverWriteDijalog = ask;
		return s;
	}

	// The load screen: the used slots ("DugmeN") and the dialog that asks before a slot is loaded.
	static GameObject LoadScreen(Room r)
	{
		GameObject s = NewScreen(r, "LoadGameEkran");
		GameObject slider = Obj("SliderHolder", s);
		LoadGameEkran e = Part<LoadGameEkran>(r, s, "xAboutDugme");
		e.sliderHolder = slider.transform;
		e.Slotovi = new GameObject[10];
		e.imenaUredjaja = new TextMesh[10]; e.level = new TextMesh[10]; e.brojKoina = new TextMesh[10]; e.vreme = new TextMesh[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject slot = Obj("Slot" + (i + 1), slider, false).At(0, 3f - i);
			Button("Dugme" + (i + 1), slot);
			e.imenaUredjaja[i] = Text("ImeUredjaja", slot);
			e.vreme[i] = Text("Vreme", slot);
			e.level[i] = Text("Level", slot);
			e.brojKoina[i] = Text("Koini", slot);
			e.Slotovi[i] = slot;
		}
		GameObject ask = Obj("AreYouSureToLoad", s, false);
		Part<AreYouSureToLoad>(r, ask, "xDugme", "YesDugme", "NoDugme").LoadGameSkripta = e;
		e.LoadDijalog = ask;
		return s;
	}

	// The newsletter form: name and e-mail fields with their placeholders, the error marks, the sending loader (its
	// Arabic text shaped by SrediLoadingArab), the form's twelve texts for xmlParserSubscribe.
	static GameObject SubscribeScreen(Room r, xmlParserSubscribe sub)
	{
		GameObject s = NewScreen(r, "SubscribeEkran");
		EmailSubscription e = Part<EmailSubscription>(r, s, "xDugmeSubscribe", "NameDugme", "EmailDugme", "SendDugme");
		e.nameField = InputField("NameField", s);
		e.emailField = InputField("EmailField", s);
		e.errorName = Text("ErrorName", s).gameObject;
		e.errorEmail = Text("ErrorEmail", s).gameObject;
		e.loader = Obj("Loader", s, false);
		Text("LoaderTekstArapski", e.loader, "جار الإرسال").gameObject.Add<SrediLoadingArab>();
		e.panel = Obj("Panel", s).transform;
		e.introTekst = Text("IntroTekst", s).gameObject;
		e.forma = Obj("Forma", s).transform;
		sub.Tekstovi = new TextMesh[12];
		for (int i = 0; i < 12; i++) sub.Tekstovi[i] = Text("SubscribeTekst" + i, s);
		sub.nameTXT = e.nameField;
		sub.emailTXT = e.emailField;
		return s;
	}

	static UnityEngine.UI.InputField InputField(string name, GameObject parent)
	{
		UnityEngine.UI.InputField f = Obj(name, parent).Add<UnityEngine.UI.InputField>();
		f.placeholder = Obj("Placeholder", f.gameObject).Add<UnityEngine.UI.Text>();
		f.textComponent = Obj("Text", f.gameObject).Add<UnityEngine.UI.Text>();
		return f;
	}

	// 9: the share screen: the picture just taken (ScreenShotKontroler sizes it and gives its material the photo), its
	// buttons; closing it brings the room back.
	static void ShareScreen(Room r)
	{
		GameObject s = r.Screen(9);
		GameObject slika = Obj("Slika", s);
		slika.Add<MeshRenderer>().material = new Material((Shader)null) { name = "SlikanaSlika1" };
		r.Slikaj.slika = slika;
		r.Slikaj.SlikanaSlika1 = slika.GetComponent<MeshRenderer>().material;
		ShareButtons(s, r.HudCamera, r.Soba);
	}

	// A share screen's buttons, seen by CAMERA: the share buttons SrediDugmice lays out (the apps the activity found
	// installed; the default share and Tumblr always), the close button; ShareEkran closes back to what its opener hid.
	static void ShareButtons(GameObject s, Camera camera, GameObject hidden)
	{
		SrediDugmice buttons = s.Add<SrediDugmice>();
		buttons.HudCamera = camera;
		string[] names = { "ShareDugme", "InstagramDugme", "TwitterDugme", "FacebookDugme", "TumblrDugme" };
		buttons.DugmiciDole = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++) buttons.DugmiciDole[i] = Button(names[i], s).At(-2f + i, -4f).transform;
		Button("xDugmeShare", s).At(3.5f, 4f);
		ShareEkran e = s.Add<ShareEkran>();
		e.HudCamera = camera;
		e.prethodniEkran = hidden;
	}

	// 8: the selfie screen: the camera picture and the posing pet (child 0, 1: KontrolaModelaSlikanje, which the
	// main camera sees: "3DModelKol"), the buttons, the first-time tutorial; the photo goes through ScreenShotKontroler.
	static void SelfieScreen(Room r)
	{
		GameObject s = r.Screen(8);
		GameObject holder = Obj("SlikanjeHolder", s);
		GameObject slikaPrava = Obj("SlikaPrava", holder, false);
		Material cameraPicture = new Material((Shader)null) { name = "SlikaKamere" };
		slikaPrava.Add<MeshRenderer>().material = cameraPicture;
		GameObject model = Obj("KontrolaModela", holder);
		GameObject avatar = Obj("ModelSlikanje", model).At(0, 0, 0);
		GameObject dete = Obj("ModelDete", avatar);
		KontrolaModelaSlikanje km = model.Add<KontrolaModelaSlikanje>();
		km.Avatar = avatar.transform;
		km.AvatarDete = dete.transform;
		km.avatarAnimator = dete.Add<Animator>();
		km.modelCollider = Button("3DModelKol", dete);
		km.kontrolaAnimacija = r.Animacija;
		km.MainKamera = r.MainCamera;

		SlikanjeSaKameru sk = Part<SlikanjeSaKameru>(r, s, "SwitchCameraDugme", "DonePhotoDugme", "BackDugme", "HelpDugme", "PauseDugme", "UnpauseDugme", "ResetDugme");
		sk.Slika = cameraPicture;
		sk.SlikaPrava = slikaPrava;
		sk.switchCameraDugme = s.transform.Find("SwitchCameraDugme").gameObject;
		sk.PauseDugme = s.transform.Find("PauseDugme").gameObject;
		sk.UnpauseDugme = s.transform.Find("UnpauseDugme").gameObject;
		sk.Tutorijal = Button("Tutorijal", s).At(0, 2f);
		sk.TutorijalDeo1 = Obj("TutorijalDeo1", sk.Tutorijal);
		sk.kontrolaModela = km;
		sk.slikajSkripta = r.Slikaj;
		SetLayer(s, HudLayer);
		SetLayer(model, 0);
	}
}
