using System.Linq;
using UnityEngine;
using static Build;

// The shower (18) and the teeth brushing (19), opened from the bathroom; both go back to it (26 for the small pet,
// 16 for the big one) through their own loader.
public static partial class Scenes
{
	static KontrolaZvuka BathSounds(GameObject kontrole)
	{
		KontrolaZvuka z = Obj("SoundController", kontrole).Add<KontrolaZvuka>();
		z.zvuciImplementirani = true;
		z.Zvuci = new AudioSource[60];
		for (int i = 0; i < z.Zvuci.Length; i++) z.Zvuci[i] = z.gameObject.Add<AudioSource>();
		return z;
	}

	// The coin counter of the HUD (its five widths, the text that CoinsKontroler writes).
	static GameObject BathCoins(GameObject hud, GameObject kontrole)
	{
		GameObject holder = Button("CoinsHolderDugme", hud).At(-7f, 4.2f);
		CoinsHolderDugme d = holder.Add<CoinsHolderDugme>();
		d.brojCoinaTxt = Text("CoinsText", holder);
		GameObject[] g = Enumerable.Range(1, 5).Select(i => Obj("Grafika" + i, holder, false)).ToArray();
		d.grafika1 = g[0]; d.grafika2 = g[1]; d.grafika3 = g[2]; d.grafika4 = g[3]; d.grafika5 = g[4];
		Obj("CoinsKontroler", kontrole).Add<CoinsKontroler>().brojCoinaTextovi = new[] { d.brojCoinaTxt };
		return holder;
	}

	// The coin that flies to the counter (child 0 moves) and, for the shower and the teeth, its stars.
	static GameObject BathCoin(GameObject hud)
	{
		GameObject novcic = Obj("Novcic", hud, false).At(0f, 1f);
		Obj("NovcicSlika", novcic);
		return novcic;
	}

	// ---------- 18: the shower ----------
	// The main camera looks along +z from (0, -10, -17.9): the soap is dragged at depth 84.2 (z 66.3), the shower head
	// at depth 124.9 (z 108.3, clamped to x -6..6, y -3..3). The pet stands at (1, -18, 66.3); the soap makes foam while
	// it is in x -4..6, y -27..(-5.3 to -11.3 by size). The shower's water fills the box below the head down to the tub.
	static void Shower()
	{
		Camera main = Camera("Main Camera", true);
		main.transform.localPosition = new Vector3(0f, -10f, -17.9f);
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		GameObject kontrole = Obj("Kontrole");
		KontrolaZvuka zvuk = BathSounds(kontrole);

		GameObject scena = Obj("TusiranjeSoba");
		GameObject trid = Obj("Kupanje3D", scena);
		GameObject panda = Obj("Panda3DModel", trid).At(1f, -18f, 66.3f);
		GameObject rotacija = Obj("Rotacija3DModela", panda);
		GameObject velicina = Obj("Velicina3DModela", rotacija);
		Animator mala = Obj("PandaMala", velicina, false).Add<Animator>();
		Animator velika = Obj("PandaVelika", velicina, false).Add<Animator>();
		string[] kol = { "StomakKol", "GlavaKol", "LevoUvoColider", "DesnoUvoColider" };
		Vector3[] kolPoz = { Vector3.zero, new Vector3(0f, 9f, 0f), new Vector3(-3f, 12f, 0f), new Vector3(3f, 12f, 0f) };
		for (int i = 0; i < kol.Length; i++) Button(kol[i], rotacija).At(kolPoz[i].x, kolPoz[i].y).GetComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
		Transform ustaMali = Obj("PozicijaUstaMali", rotacija).At(0f, 5f).transform;
		Transform ustaVeliki = Obj("PozicijaUstaVeliki", rotacija).At(0f, 7f).transform;
		GameObject muve = Obj("Muve", trid, false).At(1f, -10f, 66.3f);
		GameObject sapun = Button("Sapunce", trid).At(5f, -20f, 66.3f);
		GameObject sapunAnim = Obj("SapunAnim", trid, false);
		Transform penaVeliki = Obj("DrzacPeneVeliki", trid).At(0f, 0f, 66.3f).transform;
		Transform penaMali = Obj("DrzacPeneMali", trid).At(0f, 0f, 66.3f).transform;
		GameObject tus = Button("TUSSS", trid).At(0f, 2f, 108.3f);
		GameObject voda = Obj("VodaTus", tus, false).At(0f, -25f, -42f);
		voda.transform.localScale = new Vector3(3f, 50f, 90f);
		ParticleSystem.CollisionModule sudar = voda.Add<ParticleSystem>().collision;
		sudar.enabled = true;
		SkinnedMeshRenderer crevo = Obj("TusCrevo", trid).Add<SkinnedMeshRenderer>();
		GameObject kada = Obj("Kada", trid).At(0f, -46f, 66.3f);
		kada.Add<BoxCollider>().size = new Vector3(40f, 2f, 40f);
		proveraKolzije prskanje = kada.Add<proveraKolzije>();
		GameObject slusanje = Obj("SlusanjeIsmaranje", trid, false);
		GameObject kapljice = Obj("KapljiceEfekat", trid, false);

		// What the scripts copy: foam (4 kinds; child 0 is scaled), the splash, the stars of a coin.
		GameObject sabloni = Obj("Sabloni", null, false);
		GameObject[] pene = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			pene[i] = Obj("Pena" + i, sabloni);
			pene[i].Add<BoxCollider>();
			pene[i].Add<Animation>();
			pene[i].Add<proveraKolizijePena>();
			Obj("PenaSlika", pene[i]);
		}
		GameObject splash = Obj("Prskanje", sabloni);
		splash.Add<DestroyGameObject>().vreme = 0.5f;
		prskanje.splash = splash;
		GameObject zvezdice = Obj("ZvezdiceNovcic", sabloni);
		zvezdice.Add<KretanjeZvezdica>().speed = 20f;

		// HUD: close, photo, coins, the hint hands; the share screen the photo opens; the loader back to the bathroom.
		GameObject hudRoot = Obj("HUD", scena);
		Button("CloseDuggme", hudRoot).At(7.5f, 4.2f);
		Button("ScreenShotDugme", hudRoot).At(6.3f, 4.2f);
		GameObject coins = BathCoins(hudRoot, kontrole);
		GameObject novcic = BathCoin(hudRoot);
		GameObject ruka1 = Obj("RukaSapun", hudRoot, false).At(4f, -2f);
		GameObject ruka2 = Obj("RukaTus", hudRoot, false).At(0f, 2f);
		GameObject share = Obj("ShareEkran", null, false);
		GameObject slika = Obj("Slika", share);
		GameObject loader = Loader(null, false).gameObject;
		SetLayer(hudRoot, HudLayer);
		SetLayer(share, HudLayer);

		KontrolaAnimacijaTusiranje a = Obj("KontrolaAnimacijaTusiranje", kontrole).Add<KontrolaAnimacijaTusiranje>();
		a.animatorMaliTusiranje = mala;
		a.animatorVelikiTusiranje = velika;
		a.kojiZvuk = zvuk;
		a.ShareEkran = share;
		a.ObjekatZaSlusanje = slusanje;
		a.kapljiceEfekat = kapljice;

		TusiranjeSoba t = scena.Add<TusiranjeSoba>();
		a.tusiranjeSoba = t;
		t.LoaderZaSobuKupatilo = loader;
		t.animacije = a;
		t.Pozicija3DModel = panda.transform;
		t.Scale3DModela = velicina.transform;
		t.Rotacija3DModela = rotacija.transform;
		t.HudCamera = hud;
		t.zvuci = zvuk;
		t.SapunAnim = sapunAnim;
		t.SapunCeoTransform = sapun.transform;
		t.drzacPeneVeliki = penaVeliki;
		t.drzacPeneMali = penaMali;
		t.penaPrefab = pene;
		t.vodaTus = voda;
		t.TusCeoTransform = tus.transform;
		t.TusBlandShape = crevo;
		t.Hand1 = ruka1;
		t.Hand2 = ruka2;
		t.muve = muve;
		t.pozicijaUstaMali = ustaMali;
		t.pozicijaUstaVeliki = ustaVeliki;
		t.slika = slika;
		t.UgasiObjekat = hudRoot;
		t.shareSlikeEkran = share;
		ShareButtons(share, hud, scena);
		t.novcic = novcic;
		t.zvezdiceEfekat = zvezdice;
		t.targetNovcic = coins;
	}

	// ---------- 19: brushing the teeth ----------
	// Everything is on the HUD layer around x = 100 (KontrolaPranjaZuba turns the brush by x 99, 101 and 102.4): the
	// pet's face with the six mouth colliders (upper row y 0.6, lower row y -0.6; left, middle, right at x 99.5, 100.5,
	// 101.5), its eyes and head; the glass at the left edge with the brush, whose tip casts a ray into the mouth.
	static readonly string[] MouthColliders = { "UstaKolGoreLevo", "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolDoleDesno" };

	static void Teeth()
	{
		Camera main = Camera("Main Camera", true);
		main.transform.localPosition = new Vector3(100f, 0f, -10f);
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		hud.transform.localPosition = new Vector3(100f, 0f, -10f);
		GameObject kontrole = Obj("Kontrole");
		KontrolaZvuka zvuk = BathSounds(kontrole);

		GameObject scena = Obj("PranjeZuba").At(100f, 0f, 0f);
		GameObject pozadina = Obj("Pozadina", scena).At(0f, 0f, 6f);
		PodesiPozadinePranjeZuba pp = pozadina.Add<PodesiPozadinePranjeZuba>();
		pp.sredinaOgledalo = Obj("SredinaOgledalo", pozadina);
		pp.GlavnaKamera = main;

		GameObject pas = Obj("PandaPranjeZuba", scena).At(0.5f, 0f, 0f);
		Animator anim = pas.Add<Animator>();
		anim.Behaviours.Add(new SkriptaZaStanjaScenaPranjaZuba());
		pas.Add<PodesiMaterijalePranjeZuba>();
		SkinnedMeshRenderer prljavstina = Obj("ZubiPrljavstina", pas).Add<SkinnedMeshRenderer>();
		for (int i = 0; i < MouthColliders.Length; i++)
			Button(MouthColliders[i], pas).At(-1f + i % 3, i < 3 ? 0.6f : -0.6f).GetComponent<BoxCollider>().size = new Vector3(1f, 0.8f, 1f);
		Button("LevoOkoKoliderZaKlik", pas).At(-1f, 2.5f);
		Button("DesnoOkoKoliderZaKlik", pas).At(1f, 2.5f);
		Button("GlavaKoliderZaKlik", pas).At(0f, 3.6f, 2f).GetComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
		Transform oko1 = Obj("OkoLevoPrati", pas, false).At(-1f, 2.5f, -0.5f).transform;
		Transform oko2 = Obj("OkoDesnoPrati", pas, false).At(1f, 2.5f, -0.5f).transform;
		Transform pravo1 = Obj("OkoLevo", pas).At(-1f, 2.5f, -0.5f).transform;
		Transform pravo2 = Obj("OkoDesno", pas).At(1f, 2.5f, -0.5f).transform;
		Transform usta = Obj("PozicijaUsta", pas).transform;
		Transform drzacPene = Obj("DrzacPene", pas).At(0f, 0f, 3f).transform;

		GameObject casa = Obj("Casa", scena).At(-7f, -3f, 0f);
		GameObject cetkica = Button("Cetkica", casa).At(0.5f, 1f);
		Transform vrh = Obj("VrhCetkice", cetkica).transform;
		zalepiLevoCasa zl = casa.Add<zalepiLevoCasa>();
		zl.GlavnaKamera = hud;
		zl.cetkica = cetkica.transform;

		// What the scripts copy: toothpaste foam (its collider turned on for every second one), the stars of a coin.
		GameObject sabloni = Obj("Sabloni", null, false);
		GameObject pena = Obj("PenaPasta", sabloni);
		CapsuleCollider penaKol = pena.Add<CapsuleCollider>();
		penaKol.enabled = false;
		penaKol.isTrigger = true;
		pena.Add<Rigidbody>().isKinematic = true;
		pena.Add<KolizijaSaStrokomNaZubima>();
		GameObject zvezdice = Obj("ZvezdicePranje", sabloni);
		KretanjeZvezdicaPranjeZuba kz = zvezdice.Add<KretanjeZvezdicaPranjeZuba>();
		kz.speed = 0.5f;
		kz.freq = 6f;

		GameObject dugmici = Obj("HUD", scena);
		Button("CloseDugme", dugmici).At(7.5f, 4.2f);
		Button("ScreenShotDugme", dugmici).At(6.3f, 4.2f);
		BathCoins(dugmici, kontrole);
		GameObject novcic = BathCoin(scena);
		GameObject efekat = Obj("EfekatOpraniZubi", scena, false);
		GameObject ruka = Obj("RukaCetkica", scena, false).At(-6f, -1f);
		GameObject slusanje = Obj("SlusanjeIsmaranje", scena, false);
		GameObject share = Obj("ShareEkran", null, false).At(100f, 0f, 0f);
		GameObject slika = Obj("Slika", share);
		GameObject loader = Loader(null, false).gameObject;
		SetLayer(scena, HudLayer);
		SetLayer(share, HudLayer);

		KontrolaAnimacijaPranjeZuba a = Obj("KontrolaAnimacijaPranjeZuba", kontrole).Add<KontrolaAnimacijaPranjeZuba>();
		a.animatorPasPranjeZuba = anim;
		a.zvuci = zvuk;
		a.slushanjeObjekat = slusanje;
		a.ShareEkran = share;

		KontrolaPranjaZuba k = Obj("KontrolaPranjaZuba", scena).Add<KontrolaPranjaZuba>();
		a.kontrolaPranjaZuba = k;
		k.oko1 = oko1;
		k.oko2 = oko2;
		k.pravoOko1 = pravo1;
		k.pravoOko2 = pravo2;
		k.prljavstinaZubiSkinnedMeshRenderer = prljavstina;
		k.kojiZvuk = zvuk;
		k.HudCamera = hud;
		k.penaPasta = pena;
		k.animacijePranjeZuba = a;
		k.CetkicaCelaTransform = cetkica.transform;
		k.drzacPene = drzacPene;
		k.pozicijaUsta = usta;
		k.vrhCetkice = vrh;
		k.efekatKadOpereZube = efekat;
		k.Hand = ruka;
		k.novcic = novcic;
		k.zvezdiceEfekat = zvezdice;

		PranjeZubaSobaPosebnaScena p = Obj("PranjeZubaSobaPosebnaScena", scena).Add<PranjeZubaSobaPosebnaScena>();
		p.kojiZvuk = zvuk;
		p.LoaderZaSobuKupatilo = loader;
		p.HudCamera = hud;
		p.animacijePranjeZuba = a;
		p.slika = slika;
		p.UgasiObjekat = dugmici;
		p.shareSlikeEkran = share;
		ShareButtons(share, hud, p.gameObject);
	}
}
