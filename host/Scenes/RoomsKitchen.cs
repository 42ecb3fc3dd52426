using System.Linq;
using UnityEngine;
using static Build;

// The kitchen and bathroom parts of the house: the kitchen's plates of food (KontrolaHraneNova), the eating effect, the
// fridge screen where potions are bought (full screen 3 of every room), the tired and sick dialogs (drink an owned
// potion), and the bathroom's door to the toilet, mirrors, shower cabin, wall and its in-room teeth HUD.
public static partial class Scenes
{
	// The foods of the plates by kind (KontrolaHraneNova's arrays and the name prefixes it parses), eight of each.
	static readonly string[] FoodKinds = { "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies" };

	static partial void KitchenBathroomParts(Room r)
	{
		Fridge(r);
		PotionDialogs(r);
		if (r.Script is KuhinjaSoba) KitchenPlates(r, (KuhinjaSoba)r.Script);
		if (r.Script is KupatiloSoba) BathroomParts(r, (KupatiloSoba)r.Script);
	}

	// Four plates (three in view, the fourth turns in with the arrows), each with its food holder and a count badge
	// (text, its parent, the badge: KontrolaHraneNova turns on brojHraneNaTanjiru's parent's parent for potions); the
	// foods not on a plate wait under "OstalaHrana"; the arrows sit under "Strelice".
	static void KitchenPlates(Room r, KuhinjaSoba s)
	{
		GameObject tanjiri = Obj("Tanjiri", r.Hud).At(0f, -2.5f);
		KontrolaHraneNova h = tanjiri.Add<KontrolaHraneNova>();
		h.TanjiriHolderiHrane = new Transform[4];
		h.brojHraneNaTanjiru = new TextMesh[4];
		h.tanjiriSvi = new GameObject[4];
		s.tanjiriAnim = new Animator[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject t = Obj("Tanjir" + i, tanjiri).At(-2.5f + 2.5f * i, 0f);
			s.tanjiriAnim[i] = t.Add<Animator>();
			h.tanjiriSvi[i] = t;
			h.TanjiriHolderiHrane[i] = Obj("HolderHrane", t).transform;
			GameObject badge = Obj("Kolicina", t, false).At(0.6f, 0.6f);
			h.brojHraneNaTanjiru[i] = Text("BrojHrane", Obj("Krug", badge));
		}
		GameObject ostala = Obj("OstalaHrana", tanjiri).At(0f, 100f);
		h.holderZaOstaluHranu = ostala.transform;
		Transform[][] kinds = new Transform[FoodKinds.Length][];
		for (int k = 0; k < FoodKinds.Length; k++)
		{
			kinds[k] = new Transform[8];
			for (int i = 0; i < 8; i++) kinds[k][i] = Button(FoodKinds[k] + i, ostala, false).transform;
		}
		h.hranaDrinks = kinds[0];
		h.hranaFastFood = kinds[1];
		h.hranaFruits = kinds[2];
		h.hranaMeals = kinds[3];
		h.hranaSweets = kinds[4];
		h.hranaVeggies = kinds[5];
		h.hranaPotions = Enumerable.Range(0, 4).Select(i => Button("HranaPotions" + i, ostala, false).transform).ToArray();
		GameObject strelice = Obj("Strelice", r.Hud);
		r.Buttons["StrelicaLevoDugme"].transform.SetParent(strelice.transform, false);
		r.Buttons["StrelicaLevoDugme"].At(-6f, -2.5f);
		r.Buttons["StrelicaDesnoDugme"].transform.SetParent(strelice.transform, false);
		r.Buttons["StrelicaDesnoDugme"].At(6f, -2.5f);
		h.strelice = strelice;
		s.kontrolaHrane = h;
		SetLayer(tanjiri, HudLayer);
		SetLayer(strelice, HudLayer);

		// The sparkle that flies from the eaten food to the level and kitchen buttons; the fridge and the cupboard; a glass
		// whose shape and drink colour SetTypeOfGlass picks (the makers' G key).
		s.efekatHrana.Add<KuhinjaEfekat>();
		Button("FriziderKol", r.Trid).At(-4f, 0f, 8f);
		Button("KomodaKol", r.Trid).At(4f, -1f, 8f);
		GameObject casa = Obj("Casa", r.Trid).At(3f, -1f, 7f);
		casa.Add<SkinnedMeshRenderer>();
		SetTypeOfGlass g = casa.Add<SetTypeOfGlass>();
		g.assetsForGlass = Enumerable.Range(0, 5).Select(i => Obj("CasaDodatak" + i, casa, false)).ToArray();
		g.dringSkin = Obj("Pice", casa).Add<SkinnedMeshRenderer>();
		g.drinkMaterial = new Material((Shader)null) { name = "Pice" };
		g.colors = new[] { Color.white, Color.red, Color.yellow, Color.green, new Color(0.5f, 0.3f, 0.1f) };
	}

	// Full screen 3, the fridge: four potions (health, hunger, energy, size) bought for coins; a bought one falls into
	// the basket; the size potion and its shelf are there unless the pet is already a baby.
	static void Fridge(Room r)
	{
		GameObject ekran = r.Screen(3);
		Frizider7Potions f = ekran.Add<Frizider7Potions>();
		f.kontrolaSvihEkrana = r.Protok;
		f.kontrolaProtokaKrozEkrane = r.Protok;
		f.HudCamera = r.HudCamera;
		f.KontrolerNovcica = r.Coins;
		f.kojiZvuk = r.Zvuk;
		f.notCoinsDijalog = r.Dialog("NotEnoughCoinsDijalog");
		Button("xDugme", ekran).At(7.5f, 4.2f);
		TextMesh coins = Text("CoinsText", Button("CoinsHolderDugme", ekran).At(-7f, 4.2f));
		r.Coins.brojCoinaTextovi = r.Coins.brojCoinaTextovi.Concat(new[] { coins }).ToArray();
		GameObject police = Obj("Police", ekran).At(0f, 1f);
		GameObject sabloni = Obj("PadajuciPotioni", ekran, false);
		f.ceneProizvoda = new TextMesh[4];
		f.ceneProizvodaIza = new TextMesh[4];
		f.hraneZaPozicije = new Transform[4];
		f.hraneKojePadaju = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject b = Button("Hrana" + i, police).At(-3f + 2f * i, 0f);
			f.ceneProizvoda[i] = Text("Cena", b);
			f.ceneProizvodaIza[i] = Text("CenaIza", b);
			f.hraneZaPozicije[i] = b.transform;
			GameObject pada = Obj("Hrana" + i, sabloni);
			pada.Add<PadajPotion>();
			f.hraneKojePadaju[i] = pada;
		}
		f.potionBaby = police.transform.Find("Hrana3").gameObject;
		f.policaBaby = Obj("PolicaBaby", police).At(3f, -0.6f);
		GameObject korpa = Obj("Korpa", ekran).At(0f, -3.5f);
		korpa.Add<HolderKorpa>();
		f.holderZaKupljenuHranu = korpa.transform;
		SetLayer(ekran, HudLayer);
	}

	// The sick dialog (drink a health potion) and the tired dialog (drink an energy potion); with none owned, their
	// button opens the fridge. (The mini-games part adds the same tired dialog if no other part did.)
	static void PotionDialogs(Room r)
	{
		GameObject bolestan = r.Dialog("BolestanDijalog");
		if (bolestan.GetComponent<BolestanDijalog>() == null)
		{
			BolestanDijalog b = bolestan.Add<BolestanDijalog>();
			b.HudCamera = r.HudCamera;
			Button("xDugmeHealth", bolestan).At(2f, 2f);
			b.brojPotionaText = Text("BrojPotionaText", Button("HealthDugme", bolestan));
			b.kojiZvuk = r.Zvuk;
			b.energije = r.Energija;
			b.kontrolaProtoka = r.Protok;
			b.kontrolaDijaloga = r.Dijalozi;
			SetLayer(bolestan, HudLayer);
		}
		GameObject umoran = r.Dialog("2ToTiredDialog");
		if (umoran.GetComponent<ToTiredDijalog>() == null)
		{
			ToTiredDijalog t = umoran.Add<ToTiredDijalog>();
			t.HudCamera = r.HudCamera;
			Button("xDugmeToTired", umoran).At(2f, 2f);
			t.brojPotionaText = Text("BrojPotionaText", Button("PotionDugme", umoran));
			t.kojiZvuk = r.Zvuk;
			t.energije = r.Energija;
			t.kontrolaProtoka = r.Protok;
			t.kontrolaDijaloga = r.Dijalozi;
			SetLayer(umoran, HudLayer);
		}
	}

	// The bathroom: the toilet beside the door (the door slides along x from 0 to 6.9), the sink and the shower cabin
	// that open the teeth and shower scenes, the mirrors' dirty-teeth marks (SetMirrors), the shower cabin's dirt
	// (TusKontroler, child 0), the wall in the decor colour, and the teeth HUD that the room can show over itself.
	static void BathroomParts(Room r, KupatiloSoba s)
	{
		Transform trid = r.Trid.transform;
		trid.Find("ToiletsColl").gameObject.At(4f, -1f, 5f);
		trid.Find("UmivaoniciKolider").gameObject.At(-3f, 0f, 6f);
		trid.Find("TusKabinaKolider").gameObject.At(-5f, 0f, 7f);
		trid.Find("TUSSSKolajder").gameObject.At(-5f, 2f, 7f);
		trid.Find("Tepih").gameObject.At(0f, -2f, 4f);
		if (s.mirorrsControll.GetComponent<SetMirrors>() == null)
			s.mirorrsControll.Add<SetMirrors>().mirrorsAnims = new[] { Obj("PrljaviZubiOgledalo0", s.mirorrsControll, false), Obj("PrljaviZubiOgledalo1", s.mirorrsControll, false) };
		if (s.showerControll.GetComponent<TusKontroler>() == null)
		{
			Obj("PrljavTus", s.showerControll, false).transform.SetSiblingIndex(0);
			s.showerControll.Add<TusKontroler>();
		}
		GameObject zid = Obj("ZidKupatilo", r.Trid).At(0f, 0f, 12f);
		zid.Add<SpriteRenderer>();
		zid.Add<PodesibojuZida>();

		GameObject zubi = Obj("PranjeZubaSoba", r.Hud, false);
		PranjeZubaSoba p = zubi.Add<PranjeZubaSoba>();
		p.kontrolaProtokaKrozEkrane = r.Protok;
		p.kojiZvuk = r.Zvuk;
		p.animacije = r.Animacija;
		p.everyPlay = r.EveryPlay;
		p.slikaj = r.Slikaj;
		p.HudCamera = r.HudCamera;
		p.pozPandePoSobama = r.Pozicije;
		p.DugmiciUgasiti = r.RoomButtons.Values.Select(d => d.gameObject).ToArray();
		Button("CloseDugme", zubi).At(7.5f, 4.2f);
		foreach (string n in new[] { "NotifDressUpZubi", "NotifDecorZubi" })
		{
			GameObject notif = Obj(n, zubi, false).At(n.Contains("Dress") ? 5f : 4f, 3.6f);
			Obj("Krug", notif);
			Text("Broj", notif);
			if (n.Contains("Dress")) p.notifDresUp = notif; else p.notifDecor = notif;
		}
		r.Slikaj.PranjeZubaSoba = zubi;
		SetLayer(zubi, HudLayer);
	}
}
