/*
 * Builds the boot, loader and age-question scenes in code: each method creates named objects, adds
 * their components and wires the component fields to objects it made earlier. Boot builds the
 * Komunikacija object with its textures, an inactive loader, the ad, achievement and easter
 * objects, and a separate SaveGame root. Loader is shared by Boot and LoaderScene, and LoaderScene
 * and Age each add a camera first.
 */
using UnityEngine;
using static Build;

// The boot scene (0), the loader (1) and the age question (31).
public static partial class Scenes
{
	// The loader: child "splash 1", child 4 with the normal (2, 4) and Arabic (3, 5) art, and the progress bar.
	static BeetweenScenesManager Loader(GameObject parent, bool active)
	{
		// The Obj calls run in order, so Pozadina, splash 1, LoaderBar, LoaderBarPozadina and
		// Tekstovi become children 0 to 4; adding a child before Tekstovi would move it off child
		// 4.
		GameObject g = Obj("BeetweenScenesManager", parent, active);
		Obj("Pozadina", g);
		Obj("splash 1", g).Add<SpriteRenderer>();
		GameObject bar = Obj("LoaderBar", g);
		Obj("LoaderBarPozadina", g);
		GameObject art = Obj("Tekstovi", g);
		// Only Loading0 and Loading1 start active (i < 2); Loading2 to Loading5 are created
		// hidden.
		for (int i = 0; i < 6; i++) Obj("Loading" + i, art, i < 2).Add<SpriteRenderer>();
		BeetweenScenesManager m = g.Add<BeetweenScenesManager>();
		m.loader_bar = bar.transform;
		return m;
	}

	static void Boot()
	{
		GameObject k = Obj("Komunikacija");
		Komunikacija kom = k.Add<Komunikacija>();
		kom.tekturaZaNokti = Assets.Texture("tekturaZaNokti", 512, 512);
		kom.tekturaZaNoktiBezStikera = Assets.Texture("tekturaZaNoktiBezStikera", 512, 512);
		kom.tekturaMaskaZaGlitter = Assets.Texture("tekturaMaskaZaGlitter", 512, 512);
		kom.tekturaZaSminku = Assets.Texture("tekturaZaSminku", 1024, 1024);
		kom.tekturaZaSminkuGlitter = Assets.Texture("tekturaZaSminkuGlitter", 1024, 1024);
		// This loader is a child of Komunikacija and starts inactive.
		kom.loader = Loader(k, false).gameObject;
		GameObject native = Obj("NativeInterstitial", k, false);
		native.Add<NativeInterstitialController>();
		kom.nativeInterstitial = native;
		GameObject gp = Obj("GooglePlay", k);
		kom.saljiSkor = gp.Add<GPlaySkripta>();
		// The achievement counter gets the same GPlaySkripta instance that kom.saljiSkor holds.
		Obj("brojacAchivement", k).Add<AchCounter>().gPlay = kom.saljiSkor;
		GameObject easter = Obj("EasterKontrola", k);
		Obj("EasterPopup", easter, false);
		easter.Add<EasterKontrola>();
		// SaveGame is a root object of its own, not a child of Komunikacija.
		Obj("SaveGame").Add<SaveGame>();
	}

	static void LoaderScene()
	{
		Camera("Main Camera", true);
		Loader(null, true);
	}

	static void Age()
	{
		Camera("Main Camera", true);
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		GameObject ekran = Obj("GodineEkran");
		ekran.layer = HudLayer;
		GameObject loader = Obj("LoaderGame", ekran, false);
		Obj("splash 1", loader).Add<SpriteRenderer>();
		loader.Add<LoaderIzAge>();
		GameObject sliderObj = Obj("GodineSlider", ekran);
		UnityEngine.UI.ScrollRect scroll = sliderObj.Add<UnityEngine.UI.ScrollRect>();
		// The content must be a RectTransform, so it is created with one, and SetParent with false
		// keeps its local values rather than preserving its world position.
		scroll.content = (RectTransform)new GameObject("GodineContent", typeof(RectTransform)).transform;
		scroll.content.SetParent(sliderObj.transform, false);
		SnapujSlider slider = sliderObj.Add<SnapujSlider>();
		slider.scrollRect = scroll;
		GodineEkran g = ekran.Add<GodineEkran>();
		g.HudCamera = hud;
		g.zvuk = ekran.Add<AudioSource>();
		g.loaderGame = loader;
		g.slider = slider;
		foreach (string b in new[] { "xDugme", "OkDugme", "StrelicaDoleDugme", "StrelicaGoreDugme", "DugmeMuskiPol", "DugmeZenskiPol" }) Button(b, ekran);
		g.aktivanMuskiPol = Obj("AktivanMuskiPol", ekran, false);
		g.neaktivanMuskiPol = Obj("NeaktivanMuskiPol", ekran);
		g.aktivanZenskiPol = Obj("AktivanZenskiPol", ekran, false);
		g.neaktivanZenskiPol = Obj("NeaktivanZenskiPol", ekran);
		GameObject texts = Obj("Tekstovi", ekran);
		xmlParserPrvaScena x = texts.Add<xmlParserPrvaScena>();
		x.Tekstovi = new TextMesh[6];
		// Slot i gets Tekst i, filling all six slots from Tekst0 to Tekst5.
		for (int i = 0; i < 6; i++) x.Tekstovi[i] = Text("Tekst" + i, texts);
	}
}
