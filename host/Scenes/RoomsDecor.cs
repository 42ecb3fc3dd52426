using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;
using static Build;

// Dress-up and decor in the rooms: the pet wears what was chosen in dress-up (the room's DressCharacter with the
// wardrobe of the dress-up scene); each room's decor data (DressLiving, DressKitchen, DressBathRoom, DressBedRoom) holds
// its categories over the room's materials and objects; its decor screen (full screen 11) has the category buttons,
// arrows, the select button and the colour wheel; the living room's console, the bathroom's mirrors and shower show
// their state.
public static partial class Scenes
{
	// The decor screen's category buttons (btn0-btn5), as many as the room's interface has.
	public static string DecorButton(int i) { return "DecorKategorija" + i; }

	// The categories of a decor list: (name, category type, items); items' name texts start at TEXT.
	static void DecorCategories(MonoBehaviour dress, int text, params (string name, int type, int count)[] cats)
	{
		FieldInfo f = dress.GetType().GetField("catArray");
		Type catType = f.FieldType.GetElementType();
		FieldInfo elements = catType.GetField("elements"), kind = catType.GetField("categoryType");
		Type elementType = elements.FieldType.BaseType.GetGenericArguments()[0];
		Array a = Array.CreateInstance(catType, cats.Length);
		for (int c = 0; c < cats.Length; c++)
		{
			object cat = DressSerialized(Activator.CreateInstance(catType));
			Set(cat, "categoryName", cats[c].name);
			kind.SetValue(cat, Enum.ToObject(kind.FieldType, cats[c].type));
			object list = Activator.CreateInstance(elements.FieldType);
			elements.SetValue(cat, list);
			MethodInfo add = elements.FieldType.GetMethod("Add");
			for (int i = 0; i < cats[c].count; i++) add.Invoke(list, new[] { DressItem(elementType, cats[c].name, i, text + c * 8 + i) });
			a.SetValue(cat, c);
		}
		f.SetValue(dress, a);
	}

	// A room surface (wall, floor, rug...) drawn with material M, which the decor data changes.
	static Material DecorSurface(string name, GameObject parent, float y)
	{
		Material m = DressMat(name + "Mat");
		Obj(name, parent).At(0, y, 8f).Add<MeshRenderer>().sharedMaterial = m;
		return m;
	}

	// The variants of a piece of furniture, off until the decor data shows one.
	static GameObject[] DecorVariants(string name, GameObject parent, int count)
	{
		GameObject[] g = new GameObject[count];
		for (int i = 0; i < count; i++) { g[i] = Obj(name + i, parent, false).At(0, 0, 8f); g[i].Add<MeshRenderer>(); }
		return g;
	}

	static Color[] DecorPalette(int n, int seed)
	{
		Color[] c = new Color[n];
		for (int i = 0; i < n; i++) c[i] = i == 0 ? Color.white : SalonColor(seed + i);
		return c;
	}

	static GameObject DressFind(string name)
	{
		foreach (GameObject root in Engine.Roots())
			foreach (Transform t in Walk(root.transform)) if (t.name == name) return t.gameObject;
		return null;
	}

	static void DressSetIf(object target, string field, object value)
	{
		if (value != null && target.GetType().GetField(field) != null) Set(target, field, value);
	}

	// The decor screen (full screen 11) with SCRIPT, the room's interface: BUTTONS category buttons, arrows, select,
	// coins, exit, the item's name and the colour wheel.
	static void DecorScreen(Room r, MonoBehaviour script, MonoBehaviour logic, int buttons)
	{
		GameObject s = script.gameObject;
		GameObject[] active = new GameObject[buttons], badges = new GameObject[buttons];
		for (int i = 0; i < buttons; i++) Set(script, "btn" + i, DressCategoryButton(DecorButton(i), s, -3f + 1.2f * i, out active[i], out badges[i]).At(-3f + 1.2f * i, -4f).transform);
		Set(script, "activeButtons", active);
		Set(script, "newItemBadges", badges);
		Set(script, "logicScript", logic);
		Set(script, "btnLeft", Button("DecorStrelicaLevo", s).At(-3f, -2f).transform);
		Set(script, "btnRight", Button("DecorStrelicaDesno", s).At(3f, -2f).transform);
		Set(script, "btnExit", Button("DecorX", s).At(4.5f, 4.5f).transform);
		Set(script, "btnSelect", DressSelectButton("DecorSelect", s).gameObject.At(0, -2.5f).transform);
		Set(script, "btnCoins", Button("DecorCoins", s).At(-4.5f, 4.5f).transform);
		Set(script, "ControlFlow", r.Protok.transform);
		Set(script, "ControlCoins", r.Coins.transform);
		Set(script, "soundScript", r.Zvuk);
		DressSetIf(script, "HUDCamera", r.HudCamera);
		DressSetIf(script, "hudCamera", r.HudCamera);
		Set(script, "ElementName", Text("ImeElementa", s).gameObject.At(0, -1.5f).GetComponent<TextMesh>());
		Set(script, "ElementNameFront", Text("ImeElementaNapred", s).gameObject.At(0, -1.5f, -0.1f).GetComponent<TextMesh>());
		Set(script, "coloringScript", DressColourWheel("DecorBoje", s, r.HudCamera, s.transform, 8).transform);
		Set(script, "forColoring", Obj("DecorBojePozadina", s, false));
		SetLayer(s, HudLayer);
	}

	static partial void DecorParts(Room r)
	{
		// The pet wears what dress-up saved; the room's own decor data is on, the other rooms' lists stay off.
		GameObject data = r.DressUp.transform.parent.gameObject;
		DressUpLocalization loc = r.DressUp.dressLocalization ?? Obj("DressUpLocalization", data).Add<DressUpLocalization>();
		Wardrobe(r.DressUp, r.Model, loc, r.Small);
		foreach (MonoBehaviour d in new MonoBehaviour[] { r.DressLiving, r.DressKitchen, r.DressBathRoom, r.DressBedRoom })
		{
			Set(d, "dressLocalization", loc);
			d.enabled = false;
		}
		OldDressUp(r);
		GameObject raste = Obj("ModelRaste", r.Screen(17));
		OldLook look = new OldLook(raste, "Raste");
		PodesiAvataraKadRaste p = raste.Add<PodesiAvataraKadRaste>();
		p.kapeObjekti = look.Kape; p.naocareObjekti = look.Naocare; p.odelaObjekti = look.Odela; p.Outfiti = look.Outfiti; p.bradeBrkoviObjekti = look.Brade;
		p.zevsBrada = look.Zevs; p.piratNaocare = look.Pirat; p.ronilacNaocare = look.Ronilac; p.kaubojKapa = look.Kauboj; p.mornarKapa = look.Mornar;
		p.skinMaterijal = look.Skin; p.okoMaterijal = look.Oko;
		SetLayer(raste, HudLayer);
		GameObject decor = Obj("Dekor", r.Trid);
		GameObject screen = r.Screen(11);
		if (r.Script is DnevnaSoba) LivingDecor(r, decor, screen);
		else if (r.Script is KuhinjaSoba) KitchenDecor(r, decor, screen);
		else if (r.Script is KupatiloSoba) BathroomDecor(r, decor, screen);
		else if (r.Script is SpavacaSoba) BedroomDecor(r, decor, screen);
		data.SetActive(true);
	}

	// The older look of the pet (DressUpSoba's prefs kojeKape, KojeNaocare, kojeOdelo, kojiOutfit, kojeBradeBrkovi,
	// kojiSkin, kojeOko): hats, glasses, costumes, outfits, beards, the costumes' extra pieces, skin and eye materials.
	class OldLook
	{
		public GameObject[] Kape, Naocare, Odela, Outfiti, Brade;
		public GameObject Zevs, Pirat, Ronilac, Kauboj, Mornar;
		public Material Skin, Oko;
		public OldLook(GameObject parent, string prefix)
		{
			Kape = Pieces<MeshRenderer>(parent, prefix + "Kapa", DressUpSoba.KapeLeveli.Length);
			Naocare = Pieces<MeshRenderer>(parent, prefix + "Naocare", DressUpSoba.NaocareLeveli.Length);
			Odela = Pieces<SkinnedMeshRenderer>(parent, prefix + "Odelo", 13);
			Outfiti = Pieces<SkinnedMeshRenderer>(parent, prefix + "Outfit", 4);
			Brade = Pieces<MeshRenderer>(parent, prefix + "BradaBrkovi", DressUpSoba.BradeBrkoviLeveli.Length);
			Zevs = Obj(prefix + "ZevsBrada", parent, false); Pirat = Obj(prefix + "PiratNaocare", parent, false); Ronilac = Obj(prefix + "RonilacNaocare", parent, false);
			Kauboj = Obj(prefix + "KaubojKapa", parent, false); Mornar = Obj(prefix + "MornarKapa", parent, false);
			Skin = DressMat(prefix + "Skin"); Oko = DressMat(prefix + "Oko");
			DressSkin<SkinnedMeshRenderer>(prefix + "Telo", parent, Skin);
			DressSkin<MeshRenderer>(prefix + "Oci", parent, Oko);
		}
		static GameObject[] Pieces<T>(GameObject parent, string name, int n) where T : Renderer
		{
			GameObject[] g = new GameObject[n];
			for (int i = 0; i < n; i++) { g[i] = Obj(name + i, parent, false); g[i].Add<T>().sharedMaterial = DressMat(name + i); }
			return g;
		}
	}

	// The in-room dress-up of the older look (DressUpSoba): the pet's older pieces, the category buttons with their blue
	// marks, the arrows, the select looks (worn, new, own, locked by level, to buy), the item's texts and the colour
	// wheel "MenjanjeBojaSlider" that tints hats, skins and outfits. It is a screen after the numbered ones; nothing in
	// the game turns it on (KontrolaProtokaKrozEkrane has no call for it) and its close button only plays a sound.
	static void OldDressUp(Room r)
	{
		GameObject s = Obj("DressUpSoba", r.Ekrani.gameObject, false);
		// its sounds go up to 64 (the styling tune)
		for (int i = r.Zvuk.Zvuci.Length; i < 65; i++) r.Zvuk.Zvuci = r.Zvuk.Zvuci.Concat(new[] { r.Zvuk.gameObject.Add<AudioSource>() }).ToArray();
		OldLook look = new OldLook(Obj("StaraOdeca", r.Model), "Stara");
		DressUpSoba d = s.Add<DressUpSoba>();
		d.animacije = r.Animacija;
		d.kontrolaNovcica = r.Coins;
		d.kojiZvuk = r.Zvuk;
		d.kontrolaProtoka = r.Protok;
		d.HudCamera = r.HudCamera;
		d.xml = Obj("TekstoviDressUp", s).Add<xmlParser>();
		d.xml.enabled = false;
		d.PandaModel = r.Pet.transform;
		d.Velicina3DModela = r.Velicina.transform;
		d.kapeObjekti = look.Kape; d.naocareObjekti = look.Naocare; d.odelaObjekti = look.Odela; d.Outfiti = look.Outfiti; d.bradeBrkoviObjekti = look.Brade;
		d.zevsBrada = look.Zevs; d.piratNaocare = look.Pirat; d.ronilacNaocare = look.Ronilac; d.kaubojKapa = look.Kauboj; d.mornarKapa = look.Mornar;
		d.skinMaterijal = look.Skin; d.okoMaterijal = look.Oko;
		d.fieldOfViewPrimaknuteKamere = 40f;
		string[] kategorije = { "KapeDuggme", "OciDuggme", "NaocareDuggme", "OdelaDuggme", "SkinDuggme", "OutfitDuggme", "BradeBrkoviDuggme" };
		d.PlaviDugmici = new GameObject[kategorije.Length];
		for (int i = 0; i < kategorije.Length; i++) d.PlaviDugmici[i] = Obj("PlaviDugme", Obj("Okvir", Button(kategorije[i], s).At(-3f + i, -4f)), false);
		string[] izbor = { "UpaljenoDuggme", "UpaljenoDuggme", "UpaljenoDuggme", "ZakljucanoDuggme", "OtkljucanoDuggme" };
		d.DugmiciSelect = new GameObject[izbor.Length];
		for (int i = 0; i < izbor.Length; i++) d.DugmiciSelect[i] = Button(izbor[i], s, false).At(0, -2.5f);
		foreach (string b in new[] { "StrelicaLevoDuggme", "StrelicaDesnoDuggme", "CloseDuggme", "PremiumDuggme", "CoinsHolderDuggme" }) Button(b, s).At(s.transform.childCount - 14f, 2f);
		d.imeDelaText = Text("ImeDela", s);
		d.unlocksAtText = Text("OtkljucavaSeNa", s);
		d.cenaItemaText = Text("CenaItema", s);
		d.imeZakljucanoText = Text("ImeZakljucano", s);
		d.notEnoughtEkran = r.Protok.notEnoughCoinsDijalog;
		d.MenjanjeBoja = Obj("MenjanjeBoja", s, false);
		SliderClickerRotational wheel = DressColourWheel("MenjanjeBojaSlider", d.MenjanjeBoja, r.HudCamera, s.transform, 8);
		wheel.gameObject.SetActive(true);
		wheel.imeFunkcije = "ObojiElement";
		SetLayer(s, HudLayer);
	}

	// Living room: wallpapers (1 and 3 are opened by colouring their picture), floors, rugs, game consoles, easels.
	static void LivingDecor(Room r, GameObject decor, GameObject screen)
	{
		DressLiving d = r.DressLiving;
		d.enabled = true;
		DecorCategories(d, 150, ("Tapeta", 2, 6), ("Pod", 1, 6), ("Tepih", 0, 6), ("Konzola", 3, 4), ("Stafelaj", 4, 3));
		GameObject zid = Obj("DnevnaZidHolder", decor), tepih = Obj("DnevnaTepihHolder", decor), konzole = Obj("Konzole", decor), stafelaji = Obj("Stafelaji", decor);
		Material zidMat = DecorSurface("DnevnaZid", zid, 2f), podMat = DecorSurface("DnevnaPod", decor, -2f), tepihMat = DecorSurface("DnevnaTepih", tepih, -2.5f);
		GameObject[] dodaci = DecorVariants("ZidDodatak", zid, 6), igre = DecorVariants("Konzola", konzole, 4), stalci = DecorVariants("Stafelaj", stafelaji, 3);
		for (int i = 0; i < 6; i++)
		{
			d.catArray[0].elements[i].mat = zidMat; d.catArray[0].elements[i].Object1 = dodaci[i];
			d.catArray[1].elements[i].mat = podMat; d.catArray[2].elements[i].mat = tepihMat;
			d.catArray[0].elements[i].materialChange = d.catArray[1].elements[i].materialChange = d.catArray[2].elements[i].materialChange = true;
		}
		foreach (int i in new[] { 1, 3 }) { d.catArray[0].elements[i].usesPainting = true; d.catArray[0].elements[i].price = 0; }
		for (int i = 0; i < 4; i++) d.catArray[3].elements[i].Object1 = igre[i];
		for (int i = 0; i < 3; i++) d.catArray[4].elements[i].Object1 = stalci[i];
		konzole.Add<SetGameConsole>().consoles = igre;

		LivingRoomDecorInterface s = screen.Add<LivingRoomDecorInterface>();
		DecorScreen(r, s, d, 5);
		s.livingRoom = zid.transform;
		s.carpet = tepih.transform;
		s.gameConsoles = konzole.transform;
		s.paintingConsoles = stafelaji.transform;
		s.jaje1 = DressFind("EasterEggDugme1");
		s.jaje6 = DressFind("EasterEggDugme6");
	}

	// Kitchen: fridges, floors, windows, wallpapers (the odd ones take a colour), tablecloths.
	static void KitchenDecor(Room r, GameObject decor, GameObject screen)
	{
		DressKitchen d = r.DressKitchen;
		d.enabled = true;
		DecorCategories(d, 200, ("Frizider", 0, 5), ("Pod", 2, 6), ("Prozor", 1, 4), ("Tapeta", 3, 8), ("Stolnjak", 4, 5));
		GameObject kuhinja = Obj("KuhinjaHolder", decor), sto = Obj("StoHolder", decor);
		Material podMat = DecorSurface("KuhinjaPod", kuhinja, -2f), zidMat = DecorSurface("KuhinjaZid", kuhinja, 2f), stoMat = DecorSurface("Stolnjak", sto, -1f);
		GameObject[] frizideri = DecorVariants("Frizider", kuhinja, 5), prozori = DecorVariants("Prozor", kuhinja, 4);
		for (int i = 0; i < 5; i++) { d.catArray[0].elements[i].Object1 = frizideri[i]; d.catArray[4].elements[i].mat = stoMat; }
		for (int i = 0; i < 6; i++) d.catArray[1].elements[i].mat = podMat;
		for (int i = 0; i < 4; i++) d.catArray[2].elements[i].Object1 = prozori[i];
		d.palette = new DressKitchen.ColoringPalette[8];
		for (int i = 0; i < 8; i++)
		{
			d.catArray[3].elements[i].mat = zidMat;
			d.catArray[3].elements[i].colorable = i % 2 == 1;
			d.palette[i] = new DressKitchen.ColoringPalette { name = "Zid" + i, list = DecorPalette(i % 2 == 1 ? 6 : 1, i) };
		}

		KitchenDecorInterface s = screen.Add<KitchenDecorInterface>();
		DecorScreen(r, s, d, 5);
		s.kitchenRoom = kuhinja.transform;
		s.kitchenTable = sto.transform;
		s.jaje9 = DressFind("EasterEggDugme9");
	}

	// Bathroom: mirrors, toilets, rugs, wallpapers, tiles, doors (the odd rugs, walls, tiles and doors take a colour);
	// the mirrors show dirty teeth and the shower the dirt, except while decorating.
	static void BathroomDecor(Room r, GameObject decor, GameObject screen)
	{
		DressBathRoom d = r.DressBathRoom;
		d.enabled = true;
		DecorCategories(d, 250, ("Ogledalo", 1, 4), ("WC", 0, 4), ("Tepih", 3, 6), ("Tapeta", 5, 8), ("Plocice", 4, 6), ("VrataWC", 2, 5));
		GameObject kupatilo = Obj("Kupatilo3D", decor);
		d.wallpaperMat = DecorSurface("KupatiloZid", kupatilo, 2f);
		d.tilesMat = DecorSurface("KupatiloPod", kupatilo, -2f);
		d.tilesStrechedMat = DecorSurface("KupatiloPodRastegnut", kupatilo, -2.2f);
		d.carpetMat = DecorSurface("KupatiloTepih", kupatilo, -2.5f);
		d.doorMat = DecorSurface("KupatiloVrata", kupatilo, 0f);
		GameObject[] ogledala = DecorVariants("Ogledalo", kupatilo, 4), solje = DecorVariants("WCSolja", kupatilo, 4);
		for (int i = 0; i < 4; i++) { d.catArray[0].elements[i].Object1 = ogledala[i]; d.catArray[1].elements[i].Object1 = solje[i]; }
		for (int c = 2; c < 6; c++) for (int i = 0; i < d.catArray[c].elements.Length; i++) d.catArray[c].elements[i].colorable = i % 2 == 1;
		d.palette = new DressBathRoom.ColoringPalette { name = "Zid", list = DecorPalette(6, 0) };
		d.paletteTiles = new DressBathRoom.ColoringPalette { name = "Plocice", list = DecorPalette(6, 6) };
		d.paletteDoors = new DressBathRoom.ColoringPalette { name = "Vrata", list = DecorPalette(6, 12) };
		d.paletteCarpets = new DressBathRoom.ColoringPalette { name = "Tepisi", list = DecorPalette(6, 18) };

		KupatiloSoba k = (KupatiloSoba)r.Script;
		if (k.mirorrsControll.GetComponent<SetMirrors>() == null) k.mirorrsControll.Add<SetMirrors>().mirrorsAnims = new[] { Obj("PrljaviZubiOgledalo", k.mirorrsControll, false) };
		if (k.showerControll.GetComponent<TusKontroler>() == null) { Obj("PrljavTus", k.showerControll, false).transform.SetSiblingIndex(0); k.showerControll.Add<TusKontroler>(); }

		BathroomDecorInterface s = screen.Add<BathroomDecorInterface>();
		DecorScreen(r, s, d, 6);
		s.bathroom3d = kupatilo.transform;
		s.mirorrsControll = k.mirorrsControll;
		s.showerControll = k.showerControll;
		s.vrataWc = k.vrata;
		s.jaje3 = DressFind("EasterEggDugme3");
	}

	// Bedroom: beds, lamps, decorations, closets (the first takes a colour), wallpapers, sheets (the odd wallpapers and
	// sheets take a colour; palette 20 is the closet's).
	static void BedroomDecor(Room r, GameObject decor, GameObject screen)
	{
		DressBedRoom d = r.DressBedRoom;
		d.enabled = true;
		DecorCategories(d, 280, ("Krevet", 0, 5), ("Lampa", 1, 4), ("Dekoracija", 2, 4), ("Orman", 3, 4), ("Tapeta", 4, 8), ("Posteljina", 5, 6));
		GameObject spavaca = Obj("SpavacaHolder", decor), lampe = Obj("LampeHolder", decor);
		d.wallpaperMat = DecorSurface("SpavacaZid", spavaca, 2f);
		d.sheetsAndPillowsMat = DecorSurface("Posteljina", spavaca, -1f);
		string[] names = { "Krevet", "LampaVarijanta", "Dekoracija", "Orman" };
		for (int c = 0; c < 4; c++)
		{
			GameObject[] v = DecorVariants(names[c], c == 1 ? lampe : spavaca, d.catArray[c].elements.Length);
			for (int i = 0; i < v.Length; i++) d.catArray[c].elements[i].Object1 = v[i];
		}
		d.catArray[3].elements[0].colorable = true;
		d.catArray[3].elements[0].mat = d.catArray[3].elements[0].Object1.GetComponent<MeshRenderer>().sharedMaterial = DressMat("OrmanMat");
		for (int c = 4; c < 6; c++) for (int i = 0; i < d.catArray[c].elements.Length; i++) d.catArray[c].elements[i].colorable = i % 2 == 1;
		d.palette = new DressBedRoom.ColoringPalette[21];
		for (int i = 0; i < 20; i++) d.palette[i] = new DressBedRoom.ColoringPalette { name = "Paleta" + i, list = DecorPalette(i % 2 == 1 ? 6 : 1, i) };
		d.palette[20] = new DressBedRoom.ColoringPalette { name = "Orman", list = DecorPalette(7, 20) };

		BedroomDecorInterface s = screen.Add<BedroomDecorInterface>();
		DecorScreen(r, s, d, 6);
		s.lampTrans = lampe.transform;
		s.jaje4 = DressFind("EasterEggDugme4");
		s.jaje8 = DressFind("EasterEggDugme8");
	}
}
