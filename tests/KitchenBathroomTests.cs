using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Prefs = UnityEngine.PlayerPrefs;

// The kitchen (feeding, the fridge, the potion dialogs), the bathroom's toilet, the shower (18) and the teeth (19).
public class KitchenBathroomTests : TestScene
{
	// A later launch of the small pet (age asked, tutorial seen, today's reward given) with these needs, coins and potions
	// (health, hunger, energy, size), saved a moment ago; the game opens in the living room (24).
	void Home(int food = 60, int toilet = 40, int sleep = 80, int clean = 20, int health = 24, int teeth = 20, int coins = 500, string potions = "0|0|0|0", int size = 2)
	{
		Prefs.SetString("PrviPut", "sad");
		Prefs.SetString("PitaoZaGodine", "aaaa");
		Prefs.SetString("tutorijal111", "sss");
		Prefs.SetInt("VelicinaPande", size);
		Prefs.SetString("OstavljenDaSpava", "ne");
		Prefs.SetInt("danZadnjeDodele", DateTime.Today.Day);
		Prefs.SetInt("mesecZadnjeDodele", DateTime.Today.Month);
		Prefs.SetInt("godinaZadnjeDodele", DateTime.Today.Year);
		Prefs.SetInt("brojKoina", coins);
		Prefs.SetInt("EnergijaSobaIgra", 80);
		Prefs.SetInt("EnergijaKuhinja", food);
		Prefs.SetInt("EnergijaKupatilo", toilet);
		Prefs.SetInt("EnergijaSpavacaSoba", sleep);
		Prefs.SetInt("trenutnaVrednostCistoce", clean);
		Prefs.SetInt("trenutnaVrednostZdravlja", health);
		Prefs.SetInt("trenutnaVrednostCistoceZuba", teeth);
		// Potion counts, separated by |, in the order health, hunger, energy, size.
		Prefs.SetString("kolicinaNamirnicaPotions", potions);
		// Saved just now, so no time away is applied at launch.
		Prefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
		Launch();
		Engine.Frames(2);
	}

	static KontrolaEnergija Needs() { return GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>(); }

	// The food on plate N (none if it is empty or its food is hidden).
	static string OnPlate(int n)
	{
		Transform holder = GameObject.Find("Tanjiri").transform.GetChild(n).Find("HolderHrane");
		// Only the first child of the holder counts as the plate's food.
		return holder.childCount > 0 && holder.GetChild(0).gameObject.activeSelf ? holder.GetChild(0).name : null;
	}

	// The count on plate N's badge, or null while the badge is off.
	static string Badge(int n) { GameObject b = GameObject.Find("Tanjir" + n + "/Kolicina/Krug/BrojHrane"); return b == null ? null : b.GetComponent<TextMesh>().text; }

	// How clean each part of the mouth is: the teeth's blend shapes 2-7 (upper right, middle, left, lower right, middle,
	// left), 0 when dirty, 100 when clean (70 counts as brushed).
	static float[] Teeth() { SkinnedMeshRenderer r = GameObject.Find("ZubiPrljavstina").GetComponent<SkinnedMeshRenderer>(); return Enumerable.Range(2, 6).Select(r.GetBlendShapeWeight).ToArray(); }

	// Takes the brush, brings it over the mouth collider PART in five frames (from then on the finger is on that part)
	// and scrubs there until FRAMES frames have passed, lets go.
	static void Brush(string part, int frames = 30)
	{
		Player.Press(Player.Target("Cetkica"));
		GameObject target = Player.Target(part);
		Vector3 from = Input.mousePosition, to = Player.ScreenPoint(target);
		for (int i = 1; i <= frames; i++)
		{
			// From frame 5 the pointer sits on the part: Lerp's factor min(1, i/5) reaches 1
			// there, so the collider is set at that frame.
			if (i == 5) { Engine.PointerCollider = target.GetComponent<Collider>(); Engine.PointerPoint = target.transform.position; }
			// Every other frame moves 4 px sideways, so the finger keeps moving while it scrubs.
			Input.mousePosition = Vector3.Lerp(from, to, Math.Min(1f, i / 5f)) + new Vector3(i % 2 * 4f, 0, 0);
			Engine.Frame();
		}
		Player.Release();
		// One more frame lets the game handle the release.
		Engine.Frame();
	}

	static void ToBathroom() { Player.Click("KupatiloSobaDugme"); Assert.Equal(26, Application.loadedLevel); Player.Wait(1); }

	[Fact]
	public void FoodDraggedToTheMouthIsEatenAndPotionsOnThePlatesCountDown()
	{
		Home(food: 40, sleep: 50, potions: "0|0|2|0");
		Player.Click("KuhinjaSobaDugme");
		Assert.Equal(25, Application.loadedLevel);
		string food = OnPlate(1);
		Assert.StartsWith("Hrana", food);
		Player.Drag(food, "PozicijaUsta");
		// One food: 40 + 10 = 50.
		Assert.Equal(50, Needs().VratiEnergijuKuhinja());
		Assert.False(Active(food));
		// food is never used up: it comes back to its plate
		Player.Wait(0.6f);
		Assert.Equal(food, OnPlate(1));

		// the right arrow turns the last of the list in: the owned energy potions, two of them
		Player.Click("StrelicaDesnoDugme");
		Assert.Equal("HranaPotions2", OnPlate(3));
		Assert.Equal("2", Badge(3));
		Player.Drag("HranaPotions2", "PozicijaUsta");
		// The energy potion fills sleep to 100.
		Assert.Equal(100, Needs().VratiEnergijuSpavaca());
		Assert.Equal("1", Badge(3));
		Player.Wait(3.5f);
		Player.Drag("HranaPotions2", "PozicijaUsta");
		// none left: it leaves the plates, and paging on shows only food
		Assert.Null(Badge(3));
		Assert.DoesNotContain("Potions", OnPlate(3));
		Player.Click("StrelicaDesnoDugme");
		Assert.DoesNotContain("Potions", OnPlate(2));
		Player.Click("DnevnaSobaDugme");
		// The counts are saved on leaving the kitchen.
		Assert.Equal("0|0|0|0", Prefs.GetString("kolicinaNamirnicaPotions"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheFridgeSellsPotionsForCoinsThatTheSickAndTiredDialogsLetThePetDrink()
	{
		Home(sleep: 5, health: 0, coins: 350);
		Player.Click("PotionsDugme");
		Player.Click("Hrana0");
		Player.Click("Hrana2");
		// Health and energy potions cost 200 together: 350 - 200 = 150.
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		Assert.Equal(2, GameObject.Find("Korpa").transform.childCount);
		Player.Click("xDugme");
		Assert.Equal("1|0|1|0", Prefs.GetString("kolicinaNamirnicaPotions"));

		// sick comes first: the sick dialog offers the health potion
		Player.Click("Animacija3Dugme");
		Assert.Equal("1", Text("BolestanDijalog/HealthDugme/BrojPotionaText"));
		Player.Click("HealthDugme");
		Assert.False(KontrolaEnergija.bolestanJe);
		Assert.False(Active("BolestanDijalog"));
		Assert.Equal("0|0|1|0", Prefs.GetString("kolicinaNamirnicaPotions"));
		Player.Wait(3.5f);
		// then tired: the tired dialog offers the energy potion
		Player.Click("Animacija3Dugme");
		Assert.Equal("1", Text("2ToTiredDialog/PotionDugme/BrojPotionaText"));
		Player.Click("PotionDugme");
		Assert.Equal(100, Needs().VratiEnergijuSpavaca());
		Assert.Equal("0|0|0|0", Prefs.GetString("kolicinaNamirnicaPotions"));

		// 150 coins do not buy the size potion (3000)
		Player.Wait(3.5f);
		Player.Click("PotionsDugme");
		Player.Click("Hrana3");
		Assert.True(Active("NotEnoughCoinsDijalog"));
		Assert.Equal(150, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SwipingTheToiletDoorLetsThePetPeeAndResetsTheToiletNeed()
	{
		Home(toilet: 30);
		ToBathroom();
		Assert.False(KontrolaEnergija.mozeDaPiski);
		// 40 seconds later it needs to go
		Player.Wait(40);
		// 40 s take the toilet need from 30 to 29, and only then may the pet go.
		Assert.Equal(29, Needs().VratiEnergijuKupatilo());
		Assert.True(KontrolaEnergija.mozeDaPiski);
		Player.Drag("Vrata", "ToiletsColl");
		// The door slides to x 6.9, then closes back to 0, and the toilet need resets to 50.
		Assert.Equal(6.9f, GameObject.Find("Vrata").transform.position.x, 3);
		Player.Wait(6f);
		Assert.Equal(50, Needs().VratiEnergijuKupatilo());
		Assert.Equal(0f, GameObject.Find("Vrata").transform.position.x, 3);
		Assert.False(KontrolaEnergija.mozeDaPiski);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SoapAndShowerCleanTheDirtyPetForCoinsAndCloseGoesBackToTheBathroom()
	{
		// Cleanliness 2 makes the pet dirty (flies shown).
		Home(clean: 2, coins: 350);
		ToBathroom();
		Player.Click("TusKabinaKolider");
		Player.Wait(0.5f);
		Assert.Equal(18, Application.loadedLevel);
		Assert.True(Active("Muve"));
		Player.Drag("Sapunce", "StomakKol");
		Assert.True(GameObject.Find("DrzacPeneMali").transform.childCount > 0);
		Player.Drag("TUSSS", "StomakKol");
		Player.Wait(1);
		Assert.Equal(0, GameObject.Find("DrzacPeneMali").transform.childCount);
		Assert.False(Active("Muve"));
		// Soap then shower sets cleanliness to 25 and gives 5 coins: 350 + 5 = 355.
		Assert.Equal(25, Prefs.GetInt("trenutnaVrednostCistoce"));
		Assert.Equal(355, Prefs.GetInt("brojKoina"));
		Assert.Equal("355", Text("CoinsText"));
		Player.Click("CloseDuggme");
		Player.Wait(0.5f);
		Assert.Equal(26, Application.loadedLevel);
		Assert.Equal(25, Needs().VratiEnergijuCistoce());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BrushingEveryPartOfTheMouthCleansTheTeethForTheRewardAndCloseGoesBack()
	{
		// Teeth at 5 start every part dirty (weight 0).
		Home(teeth: 5, coins: 350);
		ToBathroom();
		Player.Click("UmivaoniciKolider");
		Player.Wait(0.5f);
		Assert.Equal(19, Application.loadedLevel);
		Assert.All(Teeth(), w => Assert.Equal(0f, w));
		Brush("UstaKolGoreLevo");
		// Index 2 is the upper left part.
		Assert.True(Teeth()[2] >= 70);
		Assert.False(Active("EfekatOpraniZubi"));
		foreach (string part in new[] { "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolDoleDesno" }) Brush(part);
		Assert.All(Teeth(), w => Assert.Equal(100f, w));
		Assert.True(Active("EfekatOpraniZubi"));
		Assert.Equal(2, GameObject.Find("PandaPranjeZuba").GetComponent<Animator>().GetInteger("IntSwitch"));
		// All six parts done: teeth 25, 25 points and 5 coins, which arrive within 1.5 s.
		Assert.Equal(25, Prefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(25, Prefs.GetInt("TrenutniPoeni"));
		Brush("UstaKolGoreSredina");                 // the clean teeth brushed again count no more
		Assert.Equal(25, Prefs.GetInt("TrenutniPoeni"));
		Player.Wait(1.5f);
		Assert.Equal(355, Prefs.GetInt("brojKoina"));
		Player.Click("CloseDugme");
		Player.Wait(0.5f);
		Assert.Equal(26, Application.loadedLevel);
		Assert.False(KontrolaEnergija.prljaviZubi);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ThePetRefusesFoodWhenSickFullOrNeedingTheToiletAndFoodAwayFromTheMouthGoesBack()
	{
		// Food 100 and health 0: refused first as sick, then as full.
		Home(food: 100, health: 0, potions: "1|0|0|0");
		Player.Click("KuhinjaSobaDugme");
		string food = OnPlate(0);
		// sick: no food, but the health potion
		Player.Drag(food, "PozicijaUsta");
		Assert.Equal(food, OnPlate(0));
		Player.Click("StrelicaDesnoDugme");
		Player.Drag("HranaPotions0", "PozicijaUsta");
		Assert.False(KontrolaEnergija.bolestanJe);
		// full: still no food; dropped elsewhere, it goes back to its plate
		Player.Wait(3.5f);
		Player.Drag(food, "PozicijaUsta");
		Assert.Equal(100, Needs().VratiEnergijuKuhinja());
		Assert.Equal(food, OnPlate(0));
		Player.Drag(food, "StrelicaLevoDugme");
		// Food dropped off the mouth returns to its plate's holder position.
		Assert.Equal(GameObject.Find("Tanjir0/HolderHrane").transform.position, GameObject.Find(food).transform.position);
		Assert.Empty(Engine.Exceptions);

		// hungry but bursting: the toilet bubble and no food
		Home(food: 50, toilet: 4);
		Player.Click("KuhinjaSobaDugme");
		food = OnPlate(1);
		Player.Drag(food, "PozicijaUsta");
		Assert.Equal(50, Needs().VratiEnergijuKuhinja());
		Assert.Equal(food, OnPlate(1));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AHealthPotionDrunkFromTheSickDialogInTheKitchenStaysDrunkAfterLeavingIt()
	{
		Home(health: 0, potions: "1|2|1|0");
		Player.Click("KuhinjaSobaDugme");
		Player.Click("Animacija3Dugme");
		Player.Click("HealthDugme");
		Assert.False(KontrolaEnergija.bolestanJe);
		Player.Wait(3.5f);
		Player.Click("DnevnaSobaDugme");
		Assert.Equal("0|2|1|0", Prefs.GetString("kolicinaNamirnicaPotions"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithoutPotionsTheDialogsOpenTheFridgeWhichHasNoSizePotionForABaby()
	{
		// Size 1 is the baby, whose fridge has no size potion and no PolicaBaby shelf.
		Home(health: 0, size: 1);
		Player.Click("Animacija3Dugme");
		Assert.Equal("0", Text("BolestanDijalog/HealthDugme/BrojPotionaText"));
		Player.Click("HealthDugme");
		Assert.True(Active("3FriziderEkran"));
		Assert.True(KontrolaEnergija.bolestanJe);
		Assert.False(Active("Hrana3"));
		Assert.False(Active("PolicaBaby"));
		Player.Click("xDugme");
		Assert.False(Active("3FriziderEkran"));
		Assert.True(Active("DnevnaSobaDugme"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShowerRinseWithoutSoapAndACleanPetEarnNothingAndTheBigPetGoesBackTo16()
	{
		// a clean pet (no flies) is soaped and rinsed: clean, but no coins; Escape goes back to the big pet's bathroom
		Home(clean: 20, coins: 350, size: 5);
		Player.Click("KupatiloSobaDugme");
		Player.Wait(1);
		Player.Click("TUSSSKolajder");
		Player.Wait(0.5f);
		Assert.Equal(18, Application.loadedLevel);
		Assert.False(Active("Muve"));
		Player.Drag("Sapunce", "StomakKol");
		Player.Drag("TUSSS", "StomakKol");
		Player.Wait(1);
		Assert.Equal(25, Prefs.GetInt("trenutnaVrednostCistoce"));
		Assert.Equal(350, Prefs.GetInt("brojKoina"));
		Player.Key("Escape");
		Player.Wait(0.5f);
		// The size-5 pet's bathroom is 16, not 26.
		Assert.Equal(16, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);

		// a dirty pet only rinsed stays dirty
		Home(clean: 2, coins: 350, size: 5);
		Player.Click("KupatiloSobaDugme");
		Player.Wait(1);
		Player.Click("TusKabinaKolider");
		Player.Wait(0.5f);
		Player.Drag("TUSSS", "StomakKol");
		Player.Wait(1);
		Assert.Equal(2, Prefs.GetInt("trenutnaVrednostCistoce"));
		Assert.True(Active("Muve"));
		Assert.Equal(350, Prefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TeethAreDoneOnlyWhenAllSixPartsAreBrushedAndCleanTeethStartCleanWithoutCoins()
	{
		// five parts brushed well: the lower left (only brushed a little with the lower middle) keeps them from done
		Home(teeth: 5, coins: 350, size: 5);
		Player.Click("KupatiloSobaDugme");
		Player.Wait(1);
		Player.Click("UmivaoniciKolider");
		Player.Wait(0.5f);
		foreach (string part in new[] { "UstaKolGoreLevo", "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleDesno", "UstaKolDoleSredina" }) Brush(part);
		// Index 5 is the lower left part, still under 70.
		Assert.True(Teeth()[5] < 70);
		Assert.False(Active("EfekatOpraniZubi"));
		// Unfinished brushing leaves the saved teeth value unchanged.
		Assert.Equal(5, Prefs.GetInt("trenutnaVrednostCistoceZuba"));
		Player.Click("CloseDugme");
		Player.Wait(0.5f);
		Assert.Equal(16, Application.loadedLevel);
		Assert.Empty(Engine.Exceptions);

		// teeth that were clean (10 or more) start clean: brushing gives no coins
		Home(teeth: 15, coins: 350, size: 5);
		Player.Click("KupatiloSobaDugme");
		Player.Wait(1);
		Player.Click("UmivaoniciKolider");
		Player.Wait(0.5f);
		Assert.All(Teeth(), w => Assert.Equal(100f, w));
		Brush("UstaKolGoreSredina");
		Player.Wait(1.5f);
		Assert.True(Active("EfekatOpraniZubi"));
		Assert.Equal(350, Prefs.GetInt("brojKoina"));
		Assert.Equal(25, Prefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Empty(Engine.Exceptions);
	}
}
