using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;
using static Build;

// Dress-up and decor in the rooms: the pet wears what was chosen in dress-up (the room's DressCharacter with the
// wardrobe of the dress-up scene); the decor lists of the four rooms (DressLiving, DressKitchen, DressBathRoom,
// DressBedRoom), the room's own one over the room's materials and objects; the decor screen (full screen 11) with the
// category buttons, arrows, the select button and the colour wheel; the living room's consoles (SetGameConsole); the
// older in-room dress-up (DressUpSoba) and the grown pet on the level-up screen (PodesiAvataraKadRaste) in its look.
public static partial class Scenes
{
	// The decor screen's category buttons (btn0-btn5), as many as the room's interface has.
	public static string DecorButton(int i) { return "DecorKategorija" + i; }

	// The decor lists' categories, of the living room, kitchen, bathroom and bedroom: (name, category type, items).
	static readonly (string name, int type, int count)[][] DecorLists = {
		new[] { ("Tapeta", 2, 6), ("Pod", 1, 6), ("Tepih", 0, 6), ("Konzola", 3, 4), ("Stafelaj", 4, 3) },
		new[] { ("Frizider", 0, 5), ("Pod", 2, 6), ("Prozor", 1, 4), ("Tapeta", 3, 8), ("Stolnjak", 4, 5) },
		new[] { ("Ogledalo", 1, 4), ("WC", 0, 4), ("Tepih", 3, 6), ("Tapeta", 5, 8), ("Plocice", 4, 6), ("VrataWC", 2, 5) },
		new[] { ("Krevet", 0, 5), ("Lampa", 1, 4), ("Dekoracija", 2, 4), ("Orman", 3, 4), ("Tapeta", 4, 8), ("Posteljina", 5, 6) } };

	// The categories of ROOM's decor list.
	static void DecorCategories(MonoBehaviour dress, int room)
	{
		var cats = DecorLists[room];
		int first = WardrobeSizes.Length + DecorLists.Take(room).Sum(l => l.Length);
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
			for (int i = 0; i < cats[c].count; i++) add.Invoke(list, new[] { DressItem(elementType, cats[c].name, first + c, i) });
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
		for (int i = 0; i < buttons; i++) Set(script, "btn" + i, DressCategoryButton(DecorButton(i), s, -3f + 1.2f * i, -4f, out active[i], out badges[i]).transform);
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
		// The pet wears what dress-up saved; the decor lists of all rooms, the room's own one running; the older look in
		// its dress-up and on the grown pet of the level-up screen (17).
		GameObject data = r.DressUp.transform.parent.gameObject;
		DressUpLocalization loc = r.DressUp.dressLocalization ?? Obj("DressUpLocalization", data).Add<DressUpLocalization>();
		Wardrobe(r.DressUp, r.Model, loc, r.Small);
		foreach (MonoBehaviour d in new MonoBehaviour[] { r.DressLiving, r.DressKitchen, r.DressBathRoom, r.DressBedRoom }) Set(d, "dressLocalization", loc);
		DecorData(r);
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

	// The four rooms' decor lists, in every room (the level-up screen lists what each opens); only the room's own list
	// runs (ExecuteInThisScene) and holds the room's materials and objects.
	static void DecorData(Room r)
	{
		DressLiving l = r.DressLiving;
		DecorCategories(l, 0);
		// wallpapers 1 and 3 are opened by colouring their picture (LibraryScreen sets unlockedWithPaintingLiving0)
		foreach (int i in new[] { 1, 3 }) { l.catArray[0].elements[i].usesPainting = true; l.catArray[0].elements[i].price = 0; }
		for (int c = 0; c < 3; c++) for (int i = 0; i < 6; i++) l.catArray[c].elements[i].materialChange = true;

		DressKitchen k = r.DressKitchen;
		DecorCategories(k, 1);
		k.palette = new DressKitchen.ColoringPalette[8];
		for (int i = 0; i < 8; i++)
		{
			k.catArray[3].elements[i].colorable = i % 2 == 1;
			k.palette[i] = new DressKitchen.ColoringPalette { name = "Zid" + i, list = DecorPalette(i % 2 == 1 ? 6 : 1, i) };
		}

		DressBathRoom b = r.DressBathRoom;
		DecorCategories(b, 2);
		for (int c = 2; c < 6; c++) for (int i = 0; i < b.catArray[c].elements.Length; i++) b.catArray[c].elements[i].colorable = i % 2 == 1;
		b.palette = new DressBathRoom.ColoringPalette { name = "Zid", list = DecorPalette(6, 0) };
		b.paletteTiles = new DressBathRoom.ColoringPalette { name = "Plocice", list = DecorPalette(6, 6) };
		b.paletteDoors = new DressBathRoom.ColoringPalette { name = "Vrata", list = DecorPalette(6, 12) };
		b.paletteCarpets = new DressBathRoom.ColoringPalette { name = "Tepisi", list = DecorPalette(6, 18) };

		// the bedroom's first closet takes a colour from palette 20, the odd wallpapers and sheets from their own
		DressBedRoom s = r.DressBedRoom;
		DecorCategories(s, 3);
		s.catArray[3].elements[0].colorable = true;
		for (int c = 4; c < 6; c++) for (int i = 0; i < s.catArray[c].elements.Length; i++) s.catArray[c].elements[i].colorable = i % 2 == 1;
		s.palette = new DressBedRoom.ColoringPalette[21];
		for (int i = 0; i < 20; i++) s.palette[i] = new DressBedRoom.ColoringPalette { name = "Paleta" + i, list = DecorPalette(i % 2 == 1 ? 6 : 1, i) };
		s.palette[20] = new DressBedRoom.ColoringPalette { name = "Orman", list = DecorPalette(7, 20) };

		l.ExecuteInThisScene = r.Script is DnevnaSoba;
		k.ExecuteInThisScene = r.Script is KuhinjaSoba;
		b.ExecuteInThisScene = r.Script is KupatiloSoba;
		s.ExecuteInThisScene = r.Script is SpavacaSoba;
		// the others stay off: DressKitchen loads its materials whatever the flag says, DressBathRoom gives the bathroom's
		// colours to the next scene when it goes off
		foreach (MonoBehaviour d in new MonoBehaviour[] { l, k, b, s }) d.enabled = (bool)d.GetType().GetField("ExecuteInThisScene").GetValue(d);
	}

	// Living room: the wall with its wallpaper's decorations, the floor, the rug, the game consoles, the easels.
	static void LivingDecor(Room r, GameObject decor, GameObject screen)
	{
		DressLiving d = r.DressLiving;
		GameObject zid = Obj("DnevnaZidHolder", decor), tepih = Obj("DnevnaTepihHolder", decor), konzole = Obj("Konzole", decor), stafelaji = Obj("Stafelaji", decor);
		Material zidMat = DecorSurface("DnevnaZid", zid, 2f), podMat = DecorSurface("DnevnaPod", decor, -2f), tepihMat = DecorSurface("DnevnaTepih", tepih, -2.5f);
		GameObject[] dodaci = DecorVariants("ZidDodatak", zid, 6), igre = DecorVariants("Konzola", konzole, 4), stalci = DecorVariants("Stafelaj", stafelaji, 3);
		for (int i = 0; i < 6; i++)
		{
			d.catArray[0].elements[i].mat = zidMat; d.catArray[0].elements[i].Object1 = dodaci[i];
			d.catArray[1].elements[i].mat = podMat; d.catArray[2].elements[i].mat = tepihMat;
		}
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

	// Kitchen: the fridges, the floor, the windows, the wall, the tablecloth.
	static void KitchenDecor(Room r, GameObject decor, GameObject screen)
	{
		DressKitchen d = r.DressKitchen;
		GameObject kuhinja = Obj("KuhinjaHolder", decor), sto = Obj("StoHolder", decor);
		Material podMat = DecorSurface("KuhinjaPod", kuhinja, -2f), zidMat = DecorSurface("KuhinjaZid", kuhinja, 2f), stoMat = DecorSurface("Stolnjak", sto, -1f);
		GameObject[] frizideri = DecorVariants("Frizider", kuhinja, 5), prozori = DecorVariants("Prozor", kuhinja, 4);
		for (int i = 0; i < 5; i++) { d.catArray[0].elements[i].Object1 = frizideri[i]; d.catArray[4].elements[i].mat = stoMat; }
		for (int i = 0; i < 6; i++) d.catArray[1].elements[i].mat = podMat;
		for (int i = 0; i < 4; i++) d.catArray[2].elements[i].Object1 = prozori[i];
		for (int i = 0; i < 8; i++) d.catArray[3].elements[i].mat = zidMat;

		KitchenDecorInterface s = screen.Add<KitchenDecorInterface>();
		DecorScreen(r, s, d, 5);
		s.kitchenRoom = kuhinja.transform;
		s.kitchenTable = sto.transform;
		s.jaje9 = DressFind("EasterEggDugme9");
	}

	// Bathroom: the mirrors, the toilets, the rug, wall, tiles and door materials; the mirrors show dirty teeth and the
	// shower the dirt, except while decorating (unless the bathroom's builder has them already).
	static void BathroomDecor(Room r, GameObject decor, GameObject screen)
	{
		DressBathRoom d = r.DressBathRoom;
		GameObject kupatilo = Obj("Kupatilo3D", decor);
		d.wallpaperMat = DecorSurface("KupatiloZid", kupatilo, 2f);
		d.tilesMat = DecorSurface("KupatiloPod", kupatilo, -2f);
		d.tilesStrechedMat = DecorSurface("KupatiloPodRastegnut", kupatilo, -2.2f);
		d.carpetMat = DecorSurface("KupatiloTepih", kupatilo, -2.5f);
		d.doorMat = DecorSurface("KupatiloVrata", kupatilo, 0f);
		GameObject[] ogledala = DecorVariants("Ogledalo", kupatilo, 4), solje = DecorVariants("WCSolja", kupatilo, 4);
		for (int i = 0; i < 4; i++) { d.catArray[0].elements[i].Object1 = ogledala[i]; d.catArray[1].elements[i].Object1 = solje[i]; }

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

	// Bedroom: the beds, lamps, decorations and closets (the first one's own material takes its colour), the wall and
	// the sheets.
	static void BedroomDecor(Room r, GameObject decor, GameObject screen)
	{
		DressBedRoom d = r.DressBedRoom;
		GameObject spavaca = Obj("SpavacaHolder", decor), lampe = Obj("LampeHolder", decor);
		d.wallpaperMat = DecorSurface("SpavacaZid", spavaca, 2f);
		d.sheetsAndPillowsMat = DecorSurface("Posteljina", spavaca, -1f);
		string[] names = { "Krevet", "LampaVarijanta", "Dekoracija", "Orman" };
		for (int c = 0; c < 4; c++)
		{
			GameObject[] v = DecorVariants(names[c], c == 1 ? lampe : spavaca, d.catArray[c].elements.Length);
			for (int i = 0; i < v.Length; i++) d.catArray[c].elements[i].Object1 = v[i];
		}
		d.catArray[3].elements[0].mat = d.catArray[3].elements[0].Object1.GetComponent<MeshRenderer>().sharedMaterial = DressMat("OrmanMat");

		BedroomDecorInterface s = screen.Add<BedroomDecorInterface>();
		DecorScreen(r, s, d, 6);
		s.lampTrans = lampe.transform;
		s.jaje4 = DressFind("EasterEggDugme4");
		s.jaje8 = DressFind("EasterEggDugme8");
	}
}
