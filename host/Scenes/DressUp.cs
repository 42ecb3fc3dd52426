using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Build;

// The dress-up scene, 3 for the big pet and 23 for the small one: the pet in front of the camera with its wardrobe
// (DressCharacter "DressUpCharacter"), the interface (CharacterDressUpInterface) with the scrolling category bar
// (Slajder_i_Kliker), arrows, the select button (SelectButtonInterface) and the colour wheel (SliderClickerRotational),
// the screens over it (the rooms' full game, coin shop and what it opens; the Easter egg) and their flow
// (KontrolaProtokaKrozEkrane), and the loader back to the room
// it was opened from. The wardrobe is made by Wardrobe, which the rooms use too, so the pet shows the same look there.
public static partial class Scenes
{
	// DressCharacter's categories: hats, furs, eyes, glasses, outfits, costumes (items in each; Easter eggs open outfits
	// 28-30 and hats 15-16, gifts unlock outfits 24-27).
	public static readonly int[] WardrobeSizes = { 22, 7, 19, 8, 31, 17 };
	public static readonly string[] WardrobeNames = { "Kapa", "Krzno", "Oko", "Naocare", "Odeca", "Kostim" };
	static readonly DressCharacter.Category.Type[] WardrobeTypes = { DressCharacter.Category.Type.Hats, DressCharacter.Category.Type.Furs,
		DressCharacter.Category.Type.EyeColor, DressCharacter.Category.Type.Glasses, DressCharacter.Category.Type.Clothes, DressCharacter.Category.Type.Costumes };
	// The dress-up buttons of the categories, in CharacterDressUpInterface's order (btn0-btn5, btn6 the eye colour).
	public static readonly string[] DressCategoryButtons = { "KapeDugme", "KrznoDugme", "OciDugme", "NaocareDugme", "OdecaDugme", "KostimiDugme" };
	// The select button's looks, in SelectButtonInterface.SelectButtonType's order.
	public static readonly string[] SelectLooks = { "Izabrano", "ZakljucanoDoNivoa", "Izaberi", "Premium", "Kupi", "ZakljucanoSpecijalno", "ZakljucanoUskrs", "ZakljucanoBojanka" };

	// The sizes of all the item categories, counted through the wardrobe and then the living room's, kitchen's,
	// bathroom's and bedroom's decor; an item's name text is its number in that count (0-220, below the texts the
	// game keeps for the coloring book, the games and the Easter outfits from 312 on).
	static int[] CategorySizes() { return WardrobeSizes.Concat(DecorLists.SelectMany(l => l.Select(c => c.count))).ToArray(); }

	// A shop item of a category as the inspector lists give it: the first three free and open, then two priced, one
	// free, one premium, the rest priced. The items past the first three, counted in the same way (137), open at
	// levels 2 to 67 in turn and round again, so each level opens two or three (the level-up screens list at least two).
	static int ItemLevel(int category, int i)
	{
		if (i < 3) return 1;
		int n = CategorySizes().Take(category).Sum(s => s - 3) + i - 3;
		return 2 + n % (LevelKontroler.maksimalniLevel - 1);
	}
	static int ItemPrice(int i) { return i == 3 ? 150 : i == 4 ? 400 : i >= 7 ? 250 : 0; }
	static bool ItemPremium(int i) { return i == 6; }

	// Unity's serialization of a list element made in code: empty strings and arrays, nested serializable classes made.
	static T DressSerialized<T>(T o)
	{
		foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(o) != null) continue;
			if (f.FieldType == typeof(string)) f.SetValue(o, "");
			else if (f.FieldType.IsArray) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			else if (f.FieldType.IsClass && f.FieldType.GetCustomAttribute<SerializableAttribute>() != null && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
				f.SetValue(o, Activator.CreateInstance(f.FieldType));
		}
		return o;
	}

	// Item I of a Dress* list's CATEGORY (numbered as CategorySizes counts): its name, name text, level, price, whether
	// it is worn at first, tiling 1.
	static object DressItem(Type type, string name, int category, int i)
	{
		object e = DressSerialized(Activator.CreateInstance(type));
		Set(e, "elementName", name + i);
		Set(e, "unlockAtLvl", ItemLevel(category, i));
		Set(e, "price", ItemPrice(i));
		Set(e, "premium", ItemPremium(i));
		Set(e, "active", i == 0);
		Set(e, "current", i == 0);
		Set(e, "localizationIndex", CategorySizes().Take(category).Sum() + i);
		FieldInfo props = type.GetField("materialElements");
		if (props != null) { Set(props.GetValue(e), "xTiling", 1); Set(props.GetValue(e), "yTiling", 1); }
		return e;
	}

	static Material DressMat(string name) { return new Material((Shader)null) { name = name }; }

	static Renderer DressSkin<T>(string name, GameObject parent, Material m) where T : Renderer
	{
		T r = Obj(name, parent).Add<T>();
		r.sharedMaterial = m;
		return r;
	}

	// The pet's wardrobe on MODEL, in D's lists: fur, head and eye materials on its body, hats, glasses and outfits under
	// "Dodaci", costume parts under "Kostimi" (all off until DressCharacter shows them); the hair shows without a
	// costume, the costume hair with one (DressCharacter's two parents).
	static void Wardrobe(DressCharacter d, GameObject model, DressUpLocalization loc, bool small)
	{
		d.maliModel = small;
		d.dressLocalization = loc;
		d.adultFurMat = DressMat("adultFur");
		d.babyFurMat = DressMat("babyFur");
		d.headFurMat = DressMat("headFur");
		d.eyesMat = DressMat("eyes");
		DressSkin<SkinnedMeshRenderer>("Telo", model, small ? d.babyFurMat : d.adultFurMat);
		DressSkin<SkinnedMeshRenderer>("Glava", model, d.headFurMat);
		DressSkin<MeshRenderer>("Oci", model, d.eyesMat);
		GameObject dodaci = Obj("Dodaci", model), kostimi = Obj("Kostimi", model);
		d.allButCostumesParent = new[] { Obj("Kosa", model) };
		d.costumesParent = new[] { Obj("KosaKostima", model, false) };
		Material odeca = DressMat("OdecaMat"), kostim = DressMat("KostimMat");
		d.catArray = new DressCharacter.Category[WardrobeSizes.Length];
		for (int c = 0; c < WardrobeSizes.Length; c++)
		{
			var cat = new DressCharacter.Category { categoryName = WardrobeNames[c], categoryType = WardrobeTypes[c], elements = new DressCharacter.ElementList() };
			for (int i = 0; i < WardrobeSizes[c]; i++)
			{
				var e = (DressCharacter.Element)DressItem(typeof(DressCharacter.Element), WardrobeNames[c], c, i);
				if (c == 0 || c == 3 || c == 4)
				{
					e.simpleObjects = true;
					e.Object1 = Obj(WardrobeNames[c] + i, dodaci, false);
					e.Object1.Add<MeshRenderer>();
				}
				if (c == 4)
				{
					e.mat = odeca;
					e.hasDiferentStyles = true;
					e.materialID = i;
					e.Object1.GetComponent<MeshRenderer>().sharedMaterial = odeca;
					if (i >= 24 && i < 28) { e.unlocksDirectly = true; e.typeSpecial = (DressCharacter.TypeOfSpecialUnlock)(i - 24); }
				}
				if (c == 5)
				{
					e.partsOfCostumes = new[] { Obj(WardrobeNames[c] + i, kostimi, false) };
					e.mat = kostim;
					e.hasDiferentStyles = true;
					e.materialID = i;
				}
				cat.elements.Add(e);
			}
			d.catArray[c] = cat;
		}
	}

	// A HUD button that SelectButtonInterface dresses: one look a state, the price under "Kupi", the level under the lock.
	static SelectButtonInterface DressSelectButton(string name, GameObject parent)
	{
		GameObject b = Button(name, parent);
		SelectButtonInterface s = b.Add<SelectButtonInterface>();
		s.izgledi = new GameObject[SelectLooks.Length];
		for (int i = 0; i < SelectLooks.Length; i++) s.izgledi[i] = Obj(SelectLooks[i], b, false);
		s.buyPriceText = Text("Cena", s.izgledi[4]);
		s.unlockAtLevelText = Text("Nivo", s.izgledi[1]);
		return s;
	}

	// The colour wheel: N colour buttons round a turning holder, a background to drag on; it tells TARGET the colour.
	static SliderClickerRotational DressColourWheel(string name, GameObject parent, Camera hud, Transform target, int n)
	{
		GameObject g = Obj(name, parent, false);
		SliderClickerRotational s = g.Add<SliderClickerRotational>();
		s.HUDCamera = hud;
		s.InterfejsSkripta = target;
		s.pozadina_za_kliktanje = Button(name + "Pozadina", g).At(0, -3.5f, 1f).transform;
		s.objekat_koji_se_pomera = Obj("Tocak", g).At(0, -3.5f).transform;
		s.parent_od_dugmica = s.objekat_koji_se_pomera;
		for (int i = 0; i < n; i++) Button("Boja" + i, s.objekat_koji_se_pomera.gameObject).At(-1.75f + 0.5f * i, 0.5f).Add<SpriteRenderer>();
		return s;
	}

	// A category button with its "chosen" mark (child 0) and its new-items badge (child 1: a backing, then the count).
	static GameObject DressCategoryButton(string name, GameObject parent, float x, float y, out GameObject active, out GameObject badge)
	{
		GameObject b = Button(name, parent).At(x, y);
		active = Obj("Aktivno", b, false);
		badge = Obj("NovoBadge", b, false);
		Obj("Pozadina", badge);
		Text("Broj", badge);
		return b;
	}

	static void DressUpScene(int index)
	{
		bool small = index == 23;
		Camera main = Camera("Main Camera", true);
		main.gameObject.Add<Animator>();
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;

		GameObject kontrole = Obj("Kontrole");
		KontrolaZvuka zvuk = Obj("SoundController", kontrole).Add<KontrolaZvuka>();
		zvuk.zvuciImplementirani = true;
		zvuk.Zvuci = new AudioSource[60];
		for (int i = 0; i < zvuk.Zvuci.Length; i++) zvuk.Zvuci[i] = zvuk.gameObject.Add<AudioSource>();
		DressUpLocalization loc = Obj("DressUpLocalization", kontrole).Add<DressUpLocalization>();

		// The pet and its wardrobe, then the interface that dresses it (DressCharacter wakes first: it loads what is worn).
		GameObject soba = Obj("Soba");
		GameObject pet = Obj("Panda3DModel", soba).At(0, 0, 5);
		GameObject model = Obj("PandaModel", Obj("Velicina3DModela", pet));
		Animator petAnim = model.Add<Animator>();
		DressCharacter dress = Obj("DressUpCharacter", kontrole).Add<DressCharacter>();
		Wardrobe(dress, model, loc, small);

		KontrolaAnimacija anim = Obj("KontrolaAnimacija", kontrole).Add<KontrolaAnimacija>();
		anim.niz_animacija = new KontrolaAnimacija.Animacija[80];
		for (int i = 0; i < anim.niz_animacija.Length; i++)
			anim.niz_animacija[i] = new KontrolaAnimacija.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = 2f };
		anim.avatarAnimatorKuce = petAnim;
		anim.pustiZvuk = zvuk;
		anim.samoObicanIdle = true;
		anim.glavnaKamera = main.gameObject;
		anim.hudKamera = hud.gameObject;
		anim.trideSve = pet;
		anim.objekatZaSlushanje = Obj("SlusanjeIsmaranje", pet, false);

		CoinsKontroler coins = Obj("CoinsKontroler", kontrole).Add<CoinsKontroler>();

		// The screens over the dress-up (the coin shop, the full game, the Easter egg) and its flow, which reloads scenes
		// through the loader; its Start (daily reward, volume) belongs to a room.
		GameObject ekrani = Obj("KontrolaFullScreenEkrana");
		foreach (string s in RoomScreens) Obj(s, ekrani, false);
		GameObject dijalozi = Obj("KontrolaDijaloga");
		foreach (string d in new[] { "NotEnoughCoinsDijalog", "RewardDijalog" }) Obj(d, dijalozi, false);
		GameObject loader = Loader(null, false).gameObject;
		KontrolaProtokaKrozEkrane protok = Obj("KontrolaProtokaKrozEkrane", kontrole).Add<KontrolaProtokaKrozEkrane>();
		protok.enabled = false;
		protok.ekrani = ekrani.Add<KontrolaFullScreenEkrana>();
		protok.dijalozi = dijalozi.Add<KontrolaDijaloga>();
		protok.soba = soba;
		protok.loader = loader;
		protok.notEnoughCoinsDijalog = dijalozi.transform.GetChild(0).gameObject;
		protok.rewardDijalog = dijalozi.transform.GetChild(1).gameObject;
		protok.rewardText = Text("RewardText", protok.rewardDijalog);
		GameObject eggScreen = ekrani.transform.GetChild(10).gameObject;
		Button("xDugmeCollected", eggScreen);
		Button("GoToDressUp", eggScreen).At(1, 0);
		EggsCollectedEkran eggs = eggScreen.Add<EggsCollectedEkran>();
		eggs.kontrolaProtoka = protok;
		eggs.kojiZvuk = zvuk;
		eggs.HudCamera = hud;
		eggs.dressLocalization = loc;

		// The interface: the category bar that scrolls, the eye-colour button, arrows, select, coins, exit, the salons.
		GameObject hudRoot = Obj("HUD", soba);
		GameObject ui = Obj("DressUpInterface", hudRoot);
		CharacterDressUpInterface c = ui.Add<CharacterDressUpInterface>();
		c.logicScript = dress;
		c.soundScript = zvuk;
		c.animacije = anim;
		c.mainCamAnim = main.GetComponent<Animator>();
		c.HUDCamera = hud;
		c.ControlFlow = protok.transform;
		c.ControlCoins = coins.transform;
		c.loader = loader;

		GameObject bar = Obj("Kategorije", ui).At(0, -4f);
		Slajder_i_Kliker slajder = bar.Add<Slajder_i_Kliker>();
		slajder.HUDCamera = hud;
		slajder.InterfejsSkripta = ui.transform;
		slajder.pozadina_za_kliktanje = Button("PozadinaKategorija", bar).At(0, 0, 1f).transform;
		slajder.strelicaLevoKategorije = Button("StrelicaLevoKategorije", bar).At(-4.5f, 0).transform;
		slajder.strelicaDesnoKategorije = Button("StrelicaDesnoKategorije", bar).At(4.5f, 0).transform;
		GameObject pomera = Obj("PomeraSe", bar).At(1.5f, 0);
		slajder.objekat_koji_se_pomera = pomera.transform;
		slajder.parent_od_dugmica = pomera.transform;
		dress.slajder = slajder;
		c.activeButtons = new GameObject[7];
		c.newItemBadges = new GameObject[6];
		Transform[] btns = new Transform[7];
		for (int i = 0; i < 6; i++) btns[i] = DressCategoryButton(DressCategoryButtons[i], pomera, i * 1f, 0, out c.activeButtons[i], out c.newItemBadges[i]).transform;
		GameObject badge6;
		btns[6] = DressCategoryButton("BojaOciDugme", ui, 4f, 2f, out c.activeButtons[6], out badge6).transform;
		c.btn0 = btns[0]; c.btn1 = btns[1]; c.btn2 = btns[2]; c.btn3 = btns[3]; c.btn4 = btns[4]; c.btn5 = btns[5]; c.btn6 = btns[6];
		c.btnLeft = Button("StrelicaLevoDugme", ui).At(-3f, -2f).transform;
		c.btnRight = Button("StrelicaDesnoDugme", ui).At(3f, -2f).transform;
		c.btnExit = Button("xDugme", ui).At(4.5f, 4.5f).transform;
		c.btnSelect = DressSelectButton("SelectDugme", ui).gameObject.At(0, -2.5f).transform;
		GameObject coinsDugme = Button("CoinsHolderDugme", ui).At(-4.5f, 4.5f);
		c.btnCoins = coinsDugme.transform;
		coins.brojCoinaTextovi = new[] { Text("CoinsText", coinsDugme) };
		c.dugmeManikir = Button("NailSalonDugme", ui).At(4.5f, 1f);
		c.dugmeSminkanje = Button("SminkanjeDugme", ui).At(4.5f, 0f);
		c.btnNailSaloon = c.dugmeManikir.transform;
		c.btnSminkanje = c.dugmeSminkanje.transform;
		c.ElementName = Text("ImeElementa", ui).gameObject.At(0, -1.5f).GetComponent<TextMesh>();
		c.ElementNameFront = Text("ImeElementaNapred", ui).gameObject.At(0, -1.5f, -0.1f).GetComponent<TextMesh>();
		c.coloringScript = DressColourWheel("BojeSlider", ui, hud, ui.transform, 8).transform;
		c.forColoring = Obj("BojePozadina", ui, false);
		c.jaje2 = Button("EasterEggDugme2", ui).At(-4f, 2f).transform;
		c.jaje5 = Button("EasterEggDugme5", ui).At(-4f, 1f).transform;

		// The debug HUD (off): TempHUD steps every SetCharacterScript, here the pet's: fur, eyes, hats as hair, glasses,
		// outfits, the birthday cake's digits, the animation. Its buttons are UI buttons wired in the editor.
		SetCharacterScript sc = model.Add<SetCharacterScript>();
		sc.hairObjects = Enumerable.Range(0, WardrobeSizes[0]).Select(i => dress.catArray[0].elements[i].Object1).ToArray();
		sc.glassesObjects = Enumerable.Range(0, WardrobeSizes[3]).Select(i => dress.catArray[3].elements[i].Object1).ToArray();
		sc.clothesObjects = Enumerable.Range(0, WardrobeSizes[4]).Select(i => dress.catArray[4].elements[i].Object1).ToArray();
		sc.adultMaterial = dress.adultFurMat;
		sc.headMaterial = dress.headFurMat;
		sc.eyesMaterial = dress.eyesMat;
		GameObject torta = Obj("Torta", pet, false);
		sc.cakeNumbers = Enumerable.Range(0, 3).Select(i => { GameObject g = Obj("TortaBroj" + i, torta); g.Add<SkinnedMeshRenderer>(); return g; }).ToArray();
		Obj("TempHUD", hudRoot, false).Add<TempHUD>();

		// The screens the select button and the coin shop open, as the rooms have them: the full game (5), the coin shop
		// (6), the special offer (7), the newsletter, the mini games (4) and the piano they list.
		Room r = new Room { Index = index, Small = small, MainCamera = main, HudCamera = hud, Soba = soba, Pet = pet, Velicina = pet.transform.GetChild(0).gameObject,
			Loader = loader, Protok = protok, Ekrani = protok.ekrani, Dijalozi = protok.dijalozi, Zvuk = zvuk, Coins = coins };
		ShopScreens(r);
		r.Screen(6).GetComponent<ShopZaCoinsEkran>().subscribeEkran = SubscribeScreen(r, Obj("xmlParserSubscribe", kontrole).Add<xmlParserSubscribe>());

		SetLayer(hudRoot, HudLayer);
		SetLayer(ekrani, HudLayer);
		SetLayer(dijalozi, HudLayer);
		MiniGamesScreen(r);
		PianoScreen(r);
	}
}
