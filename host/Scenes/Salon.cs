/*
 * Builds the nail salon and make-up scenes from code, plus the sticker and ring assets the salon
 * loads by path. SalonCam is the one point shared by the salon's main camera, SalonRay (which
 * places nail locators and ring markers on the camera's lines of sight) and the three posing
 * spots, so moving the camera means moving all three together. SalonColor and SalonPicture
 * generate the colours and procedural textures, SalonMesh gives each coloured part its own
 * material, and SalonShopStrip lays out the polish, sticker and ring shops the same way. Both
 * scenes end by handing their share screen to ShareButtons with the camera that sees it and the
 * object shown again on close.
 */
using System;
using UnityEngine;
using UnityStandIn;
using static Build;

// The nail salon (21) and make-up (28). The salon: a hand in front of the main camera (fingers, ring places, nail
// locators), the bottom menu (MainMenuManikir), the three shops, the posing screen, HUD dialogs far to the right
// (their own camera), and the nail canvas far to the left, which an orthographic camera draws into the render texture
// that BojenjeNoktijuSve reads into the nail textures (shared with Komunikacija). Make-up: a face with a mesh collider
// that TexturePainter paints through the hit's texture coordinate, and the brushes of each kind.
public static partial class Scenes
{
	/// <summary>
	/// The salon's main camera position. SalonRay and the posing spots are computed from it, so it
	/// must equal where NailSalon puts the main camera.
	/// </summary>
	static readonly Vector3 SalonCam = new Vector3(0, 0, -4f);
	/// <summary>
	/// Item counts of the three shops. Each sizes its shop's element, colour and holder arrays and
	/// SalonShopStrip's pages. SalonStickers also sets how many sticker sprites SalonPrefabs
	/// registers.
	/// </summary>
	public const int SalonPolishes = 30, SalonStickers = 24, SalonRings = 12;
	/// <summary>
	/// Paths under which SalonPrefabs registers the on-nail sticker, the shop sticker and the shop
	/// ring.
	/// </summary>
	public const string StickerPrefab = "ResourcesManikir/Stickers/StickerManikirZaPrst", ShopStickerPrefab = "ResourcesManikir/Stickers/StikerManikir", RingPrefab = "ResourcesManikir/Rings/HolderPrstenjePrefab";

	// Where the pointer over P meets the depth DEPTH in front of the salon camera (what ScreenToWorldPoint answers).
	static Vector3 SalonRay(Vector3 p, float depth) { return SalonCam + (p - SalonCam) * (depth / (p.z - SalonCam.z)); }

	/// <summary>
	/// Each mesh gets its own material named like its object, so recolouring one "Boja" part leaves
	/// the others alone. The renderer is returned so callers can reach its sharedMaterial or
	/// gameObject.
	/// </summary>
	static Renderer SalonMesh(string name, GameObject parent, Color color, Texture texture = null)
	{
		GameObject g = Obj(name, parent);
		MeshRenderer r = g.Add<MeshRenderer>();
		r.sharedMaterial = new Material((Shader)null) { name = name, color = color, mainTexture = texture };
		return r;
	}

	/// <summary>
	/// Calls PIXEL once per texel and stores rows bottom-up, the order SetPixels reads them, so y 0
	/// is the bottom row. Example: size 32 gives 1024 calls, and texel (3, 2) goes to index 2 * 32
	/// + 3 = 67.
	/// </summary>
	static Texture2D SalonPicture(string name, int size, Func<int, int, Color> pixel)
	{
		Texture2D t = new Texture2D(size, size, TextureFormat.ARGB32, false) { name = name };
		Color[] c = new Color[size * size];
		for (int y = 0; y < size; y++) for (int x = 0; x < size; x++) c[y * size + x] = pixel(x, y);
		t.SetPixels(c);
		return t;
	}

	// A different colour for each number (hue steps round the wheel).
	static Color SalonColor(int i)
	{
		// An HSV-to-RGB conversion. The hue steps 0.37 of the wheel per number (h in sextants
		// 0–6), saturation is 0.5 for even and 1 for odd numbers, and value alternates 0.6 and 1
		// every two numbers. Example i = 1: h = 2.22, s = 1, v = 0.6, f = 0.22, so p = 0, q ≈
		// 0.468, t = 0.132.
		float h = (i * 0.37f) % 1f * 6f, s = 0.5f + 0.5f * (i % 2), v = 0.6f + 0.4f * ((i / 2) % 2), f = h - (int)h;
		float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
		// Picks the sextant. For non-negative i, h stays below 6, so the default case is sextant
		// 5. The example above lands in case 2 as (0, 0.6, 0.132). i = 0 lands in case 0 as (0.6,
		// 0.3, 0.3).
		switch ((int)h % 6)
		{
			case 0: return new Color(v, t, p);
			case 1: return new Color(q, v, p);
			case 2: return new Color(p, v, t);
			case 3: return new Color(p, q, v);
			case 4: return new Color(t, p, v);
			default: return new Color(v, p, q);
		}
	}

	// The nail stickers' art (a coloured diamond each, named by its number as SacuvajSveStikere parses it) and prefabs.
	static void SalonPrefabs()
	{
		// Registers a sprite builder for each sticker under its bare number, the last part of the
		// path.
		for (int i = 0; i < SalonStickers; i++)
		{
			// The copy matters because a C# for loop shares one i across iterations. Without it,
			// every builder would see i after the loop ends, SalonStickers.
			int n = i;
			Engine.RegisterAsset("ResourcesManikir/Stickers/" + n, () =>
			{
				// Offset by 5, so sticker n has the colour of polish n + 5.
				Color c = SalonColor(n + 5);
				// A diamond. Texels whose Manhattan distance from the centre (15.5, 15.5) is under
				// 15 are coloured, and the corners are transparent. For example, (0, 15) is at
				// 15.5 + 0.5 = 16, so it is outside. At 100 pixels per unit the sprite is 0.32
				// units wide.
				Texture2D t = SalonPicture(n.ToString(), 32, (x, y) => Math.Abs(x - 15.5f) + Math.Abs(y - 15.5f) < 15 ? c : new Color(0, 0, 0, 0));
				return Sprite.Create(t, new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 100f);
			});
		}
		// A sticker on a nail: child 0/0 the picture (drawn on the nail canvas where ProracunajSvojuPoziciju puts it),
		// child 1 the command buttons: close, rotate-and-scale, the frame lines, OK.
		Engine.RegisterPrefab(StickerPrefab, () =>
		{
			GameObject s = Obj("StickerManikirZaPrst");
			// The 0.3 × 0.3 collider matches the square whose corners the command buttons and
			// frame lines mark.
			s.Add<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.05f);
			GameObject slika = Obj("Slika", Obj("Holder", s));
			slika.Add<SpriteRenderer>();
			slika.Add<ProracunajSvojuPoziciju>();
			GameObject komande = Obj("KomandnaDugmad", s);
			// CommandButtons gets the three colliders: close at the top-left corner,
			// rotate-and-scale at the bottom-right, OK at the top-right.
			CommandButtons cb = komande.Add<CommandButtons>();
			cb.xColl = Button("CloseButton", komande).At(-0.2f, 0.2f).GetComponent<BoxCollider>();
			cb.rotColl = Button("RotScaleButton", komande).At(0.2f, -0.2f).GetComponent<BoxCollider>();
			GameObject linije = Obj("Linije", komande);
			// The four frame markers sit at the square's corners: i 0 at (-0.15, 0.15), 1 at
			// (0.15, 0.15), 2 at (-0.15, -0.15), 3 at (0.15, -0.15).
			for (int i = 0; i < 4; i++) Obj("Linija" + i, linije).At(i % 2 == 0 ? -0.15f : 0.15f, i < 2 ? 0.15f : -0.15f);
			cb.okColl = Button("OkButton", komande).At(0.2f, 0.2f).GetComponent<BoxCollider>();
			StikerControlManikir c = s.Add<StikerControlManikir>();
			c.comandButtons = komande;
			c.whiteLine = linije.transform;
			return s;
		});
		// A sticker in the sticker shop: child 0/0 its picture.
		Engine.RegisterPrefab(ShopStickerPrefab, () =>
		{
			GameObject s = Obj("StikerManikir");
			Obj("Slika", Obj("Holder", s)).Add<SpriteRenderer>();
			return s;
		});
		// A ring in the ring shop: the heart, diamond and gold rings (PodesiPrsten turns one on and colours it).
		Engine.RegisterPrefab(RingPrefab, () =>
		{
			GameObject r = Obj("HolderPrstenjePrefab");
			PodesiPrstenPojedinacan p = r.Add<PodesiPrstenPojedinacan>();
			string[] tipovi = { "Srce", "Dijamant", "Zlato" };
			// Both arrays are index-aligned with tipovi: prstenje[k] is a variant built hidden,
			// and deloviBoje[k] is its white colour part.
			p.prstenje = new GameObject[3];
			p.deloviBoje = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				p.prstenje[i] = Obj(tipovi[i], r, false);
				p.deloviBoje[i] = SalonMesh("Boja", p.prstenje[i], Color.white).gameObject;
			}
			return r;
		});
	}

	// A ring on a finger place: child 0 the coloured band, child 1 the stone.
	static GameObject SalonRing(string name, GameObject parent)
	{
		// The band is made first so it is child 0 and the stone child 1; code that reaches them by
		// child index depends on that order.
		GameObject r = Obj(name, parent, false);
		SalonMesh("Boja", r, Color.white);
		SalonMesh("Kamen", r, Color.white);
		return r;
	}

	// A shop page strip: a ScrollRect with its SliderLakovi, buttons LakDugme1..N on three pages, their price tags.
	static SliderLakovi SalonShopStrip(GameObject shop, int count, out GameObject[] buttons, out GameObject[] prices)
	{
		// The strip sits in front of the shop at z -1, scaled 0.004. Buttons scaled 100 inside it
		// therefore come out 0.4 world units wide.
		GameObject skrol = Obj("Skrol", shop).At(0, 0.3f, -1f);
		skrol.transform.localScale = Vector3.one * 0.004f;
		UnityEngine.UI.ScrollRect rect = skrol.Add<UnityEngine.UI.ScrollRect>();
		// ScrollRect.content must be a RectTransform, so the object is created with one and the
		// cast holds. SetParent with false keeps the local values. The -300 offset centres page 0,
		// whose buttons are around x 300.
		rect.content = (RectTransform)new GameObject("Sadrzaj", typeof(RectTransform)).transform;
		rect.content.SetParent(skrol.transform, false);
		rect.content.localPosition = new Vector3(-300, 0, 0);
		SliderLakovi slider = skrol.Add<SliderLakovi>();
		slider.rectScroll = rect;
		buttons = new GameObject[count];
		prices = new GameObject[count];
		// Items per page is count / 3 rounded up, so everything fits on three pages: 30 polishes
		// give 10, 24 stickers give 8, 12 rings give 4. With count 0 the loop never runs, so
		// nothing is divided by zero.
		int perPage = (count + 2) / 3;
		for (int i = 0; i < count; i++)
		{
			int page = i / perPage, j = i % perPage;
			// Pages are 675 units apart, with rows of five 120 apart around the page centre and
			// rows 160 apart. Example: polish i = 13 is on page 1 at j = 3, so x = 300 + 675 + 120
			// = 1095 and y = 80.
			GameObject b = Button("LakDugme" + (i + 1), rect.content.gameObject).At(300 + 675 * page + (j % 5 - 2) * 120, 80 - 160 * (j / 5));
			b.transform.localScale = Vector3.one * 100;
			buttons[i] = b;
			// Only the price tag's pieces are made here; the caller receives them through PRICES.
			prices[i] = Obj("Cena", b).At(0, -0.4f);
			Obj("Novcic", prices[i]);
			Text("CenaTekst", prices[i]);
		}
		slider.tackiceStanja = new GameObject[3];
		// One dot per page, and only the first starts shown.
		for (int i = 0; i < 3; i++) slider.tackiceStanja[i] = Obj("Tackica" + i, shop, i == 0).At(-0.3f + 0.3f * i, -1.2f, -1f);
		Button("DugmeClose", shop).At(3.2f, 1.9f, -1f);
		Button("DugmeStrelicaLevo", shop).At(-3.2f, 0.3f, -1f);
		Button("DugmeStrelicaDesno", shop).At(3.2f, 0.3f, -1f);
		return slider;
	}

	static TextMesh SalonCoins(GameObject shop)
	{
		// The coin counter sits at the shop's top-left. NailSalon collects one per shop for
		// CoinsKontroler.
		GameObject holder = Button("CoinsHolderDugme", shop).At(-3.2f, 1.9f, -1f);
		return Text("CoinsText", holder);
	}

	static void NailSalon()
	{
		// The main camera goes exactly to SalonCam, which SalonRay assumes. The orthographic HUD
		// camera goes to x 100, where the HUD root is built later, far from the hand.
		Camera main = Camera("Main Camera", true);
		main.transform.position = SalonCam;
		Camera hud = Camera("HUDCamera", false);
		hud.orthographic = true;
		hud.transform.position = new Vector3(100, 0, -10);

		// The same texture objects as Komunikacija's (it saves and loads them as PNG files).
		Texture2D nokti = Assets.Texture("tekturaZaNokti", 512, 512);
		Texture2D noktiBez = Assets.Texture("tekturaZaNoktiBezStikera", 512, 512);
		Texture2D glitter = Assets.Texture("tekturaMaskaZaGlitter", 512, 512);

		// Twelve AudioSources on one controller, shared by every salon script below.
		KontrolaZvuka zvuk = Obj("SoundController").Add<KontrolaZvuka>();
		zvuk.zvuciImplementirani = true;
		zvuk.Zvuci = new AudioSource[12];
		for (int i = 0; i < zvuk.Zvuci.Length; i++) zvuk.Zvuci[i] = zvuk.gameObject.Add<AudioSource>();

		// The nail canvas: its camera draws the nails without stickers (a quad), the polish strokes and the stickers
		// (ProracunajSvojuPoziciju puts finger 0-3 at -102.5/-97.5, -2.8/1.8 around it) into the render texture.
		RenderTexture rt = new RenderTexture(512, 512, 24) { name = "NoktiRT" };
		// Both render textures are 512 × 512, the size of the nail textures above.
		RenderTexture rtMask = new RenderTexture(512, 512, 24) { name = "NoktiMaskaRT" };
		// The stroke canvas sits at x -100 and the mask canvas at x -200, each with its own
		// orthographic camera as a child.
		GameObject platno = Obj("PlatnoNokti").At(-100, 0, 0);
		Camera rtCam = Camera("RTKamera", false, platno);
		rtCam.orthographic = true;
		rtCam.targetTexture = rt;
		// The underlay, scaled 10 × 10, shows the stickerless nail texture; the strokes holder is
		// placed at z -9.5.
		SalonMesh("PodlogaNokti", platno, Color.white, noktiBez).gameObject.At(0, 0, -8.5f).transform.localScale = new Vector3(10, 10, 1);
		GameObject potezi = Obj("Potezi", platno).At(0, 0, -9.5f);
		GameObject platnoMaska = Obj("PlatnoMaska").At(-200, 0, 0);
		Camera maskCam = Camera("RTKameraMaska", false, platnoMaska);
		maskCam.orthographic = true;
		maskCam.targetTexture = rtMask;
		GameObject poteziMaska = Obj("PoteziMaska", platnoMaska).At(0, 0, -9.5f);
		// A hidden root with no parent that holds templates. The stroke template inside it is
		// given to KontrolaLakiranja as brushDecal.
		GameObject predlosci = Obj("Predlosci", null, false);
		GameObject potez = Obj("PotezCetke", predlosci);
		// A round stroke: texels closer than √240 ≈ 15.5 pixels to the centre are white, and the
		// rest are transparent white.
		potez.Add<SpriteRenderer>().sprite = Sprite.Create(SalonPicture("Potez", 32, (x, y) => (x - 15.5f) * (x - 15.5f) + (y - 15.5f) * (y - 15.5f) < 240 ? Color.white : new Color(1, 1, 1, 0)), new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f));

		// Made before the hand, so that on leaving the scene BojenjeNoktijuSve saves the stickers while they are still there.
		GameObject kontroleri = Obj("KontroleriBojenje");

		// The hand: fingers 0-3 (their colliders), ring places on fingers 0, 1 and 3, the nail being painted
		// ("DeteKolajder", its uv is the nail texture's), the placed stickers and their masks.
		GameObject rukaHolder = Obj("RukaHolder");
		// The holder's and the hand's animators both go to the menu and to KontrolaStikera.
		Animator rukaHolderAnim = rukaHolder.Add<Animator>();
		GameObject ruka = Obj("Ruka", rukaHolder);
		Animator rukaAnim = ruka.Add<Animator>();
		Material rukaMat = new Material((Shader)null) { name = "RukaMat" };
		GameObject rukaModel = Obj("RukaModel", ruka);
		rukaModel.Add<MeshRenderer>().sharedMaterial = rukaMat;
		rukaModel.Add<PodesiMaterijaleManikir>().rukaMat = rukaMat;
		// One material shows the saved nail texture and the other the live render texture. The
		// skinned nails start on the first, and BojenjeNoktijuSve receives both.
		Material noktiNormalan = new Material((Shader)null) { name = "NoktiNormalan", mainTexture = nokti };
		Material noktiDokBoji = new Material((Shader)null) { name = "NoktiDokBoji", mainTexture = rt };
		SkinnedMeshRenderer noktiSkin = Obj("Nokti", ruka).Add<SkinnedMeshRenderer>();
		noktiSkin.sharedMaterial = noktiNormalan;
		GameObject[] kolajderi = new GameObject[4], maske = new GameObject[4], maskeIspred = new GameObject[4];
		Transform[] lokatori = new Transform[4];
		GameObject[] prsti = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Fingers sit at x -0.9, -0.3, 0.3, 0.9 and y 1.2. Colliders, masks and locators share
			// the finger's index.
			prsti[i] = Obj("Prst" + i, ruka).At(-0.9f + 0.6f * i, 1.2f);
			kolajderi[i] = Button("KolajderPrst" + i, prsti[i]);
			maske[i] = Obj("MaskaNokta" + i, prsti[i], false);
			maskeIspred[i] = Obj("MaskaIspredNokta" + i, prsti[i], false);
			lokatori[i] = Obj("LokatorNokta" + i, ruka).transform;
			// The locator lies on the line from the salon camera through the finger, at depth
			// 7.65. For a finger at z 0 the factor is 7.65 / 4 = 1.9125, which puts the locator at
			// z 3.65: behind the finger but on the same screen point. SalonRay needs the point
			// away from the camera's own z, where its divisor would be zero.
			lokatori[i].position = SalonRay(prsti[i].transform.position, 4f + 3.65f);
		}
		string[] prstenMesta = { "KaziPrst", "SrednjiPrst", "MaliPrst" };
		// Ring places go on fingers 0, 1 and 3, with names index-aligned. The ring arrays below
		// are indexed by ring place, not by finger.
		int[] prstZaPrsten = { 0, 1, 3 };
		GameObject[] srce = new GameObject[3], dijamant = new GameObject[3], zlato = new GameObject[3], obelezivaci = new GameObject[3], brisaci = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject mesto = Obj("PrstenMesto" + prstenMesta[i], prsti[prstZaPrsten[i]]).At(0, -0.4f);
			Button("PrstenDugme" + prstenMesta[i], mesto);
			srce[i] = SalonRing("PrstenSrce", mesto);
			dijamant[i] = SalonRing("PrstenDijamant", mesto);
			zlato[i] = SalonRing("PrstenZlato", mesto);
			// The delete button starts hidden, up and to the right of its place.
			brisaci[i] = Obj("BrisacPrstena", mesto, false).At(0.25f, 0.25f, -0.1f);
			Button("ObrisiPrstenjeDugme", brisaci[i]);
			obelezivaci[i] = Obj("ObelezivacPrstena" + i, ruka, false);
			// The marker belongs to the hand but is placed in world space at depth 3.915949 along
			// the camera ray. For a place at z 0 that is z ≈ -0.084, just in front of it.
			obelezivaci[i].transform.position = SalonRay(mesto.transform.position, 3.915949f);
		}
		GameObject dete = Obj("DeteKolajder", ruka, false).At(0, 0.3f, -0.3f);
		// The collider uses an empty named mesh and is flattened to 0.05 deep.
		dete.Add<MeshCollider>().sharedMesh = new Mesh { name = "NoktiZumirano" };
		dete.transform.localScale = new Vector3(1.5f, 1f, 0.05f);
		GameObject stikeriNaNoktima = Obj("StikeriNaNoktima", ruka).At(0, 0.3f, 0);   // at z 0, where BojenjeNoktijuSve puts the stickers it loads

		// Bojenje: KontrolaStikera (child 0) and KontrolaLakiranja (child 1) send their work to BojenjeNoktijuSve.
		GameObject ks = Obj("KontrolaStikera", kontroleri, false);
		GameObject kl = Obj("KontrolaLakiranja", kontroleri, false);
		Obj("PokaziNokat", kl, false);
		// BojenjeNoktijuSve gets everything it paints with: the canvas camera, both render
		// textures, the three nail textures, the skinned nails with both materials, and both
		// stroke holders.
		BojenjeNoktijuSve bojenje = kontroleri.Add<BojenjeNoktijuSve>();
		bojenje.stickerHolder = stikeriNaNoktima.transform;
		bojenje.rtCamera = rtCam;
		bojenje.rt = rt;
		bojenje.rtMask = rtMask;
		bojenje.tekturaZaNokti = nokti;
		bojenje.tekturaZaNoktiBezStikera = noktiBez;
		bojenje.tekturaMaskaZaGlitter = glitter;
		bojenje.noktiSkin = noktiSkin;
		bojenje.noktiDokBojiMat = noktiDokBoji;
		bojenje.noktiNormalanMat = noktiNormalan;
		bojenje.holderDecals = potezi.transform;
		bojenje.holderMaskDecals = poteziMaska.transform;

		// The bottom menu: the three holders (tap: open the shop; hold and drag: the sticker or ring onto a finger),
		// the brushes, close, reset, zoom out and next (to the posing screen).
		GameObject meni = Obj("GlavniMeni");
		MainMenuManikir m = meni.Add<MainMenuManikir>();
		m.donjiMeniAnimator = Obj("DonjiMeni", meni).Add<Animator>();
		GameObject lakDugme = Button("HolderLakoviDugme", meni).At(-1.2f, -1.6f);
		Button("StikerHolderDugme", meni).At(0, -1.6f);
		GameObject prstenDugme = Button("HolderPrstenjeDugme", meni).At(1.2f, -1.6f);
		// Six bottles in the polish holder: indices 0–2 are "Lak", 3–5 are "LakGliter". Each has a
		// colour part at the same index in bojeLakovaObjekti.
		m.lakoviObjekti = new GameObject[6];
		m.bojeLakovaObjekti = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			m.lakoviObjekti[i] = Obj(i < 3 ? "Lak" + i : "LakGliter" + (i - 3), lakDugme, false);
			m.bojeLakovaObjekti[i] = SalonMesh("Boja", m.lakoviObjekti[i], Color.white).gameObject;
		}
		GameObject stikerZaPrevlacenje = Obj("StikerZaPrevlacenje", meni).At(0, -1.6f);
		m.stikerHolder = stikerZaPrevlacenje.transform;
		m.stickerSprite = Obj("StikerSlika", stikerZaPrevlacenje).Add<SpriteRenderer>();
		GameObject prstenZaPrevlacenje = Obj("PrstenZaPrevlacenje", meni).At(1.2f, -1.6f);
		m.prstenHolder = prstenZaPrevlacenje.transform;
		// The variants follow the Srce, Dijamant, Zlato order of the ring prefab and of the hand's
		// srce, dijamant and zlato arrays.
		m.prstenjeObjekti = new GameObject[3];
		m.bojePrstenjaObjekti = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			m.prstenjeObjekti[i] = Obj(new[] { "Srce", "Dijamant", "Zlato" }[i], prstenZaPrevlacenje, false);
			m.bojePrstenjaObjekti[i] = SalonMesh("Boja", m.prstenjeObjekti[i], Color.white).gameObject;
		}
		GameObject cetkice = Obj("Cetkice", meni).At(-3.2f, -0.5f);
		m.cetkiceAnim = cetkice.Add<Animator>();
		// Four brush colliders stacked 0.4 apart.
		for (int i = 0; i < 4; i++) Button("CetkicaColl" + i, cetkice).At(0, 0.4f * i);
		Button("DugmeClose", meni).At(-3.4f, 1.9f);
		Button("DugmeReset", meni).At(-2.6f, 1.9f);
		m.dugmeZaOdzumiranje = Button("OdzumirajDugme", meni).At(3.4f, 1.9f);
		m.dugmeZaNext = Button("NextDugme", meni, false).At(3.4f, -1.9f);
		m.sounds = zvuk;
		m.HudCamera = hud;
		m.MainCamera = main;
		m.kolajderiPrsti = kolajderi;
		m.kontrolaLakiranja = kl;
		m.kontrolaStikera = ks;
		m.srcePrstenje = srce;
		m.dijamantPrstenje = dijamant;
		m.zlatnoPrstenje = zlato;
		m.obelezivaciPrstenje = obelezivaci;
		m.brisaciPrstena = brisaci;
		m.lokatoriNoktiju = lokatori;
		m.rukaHolderAnim = rukaHolderAnim;
		m.rukaAnim = rukaAnim;

		// KontrolaStikera shares the sticker holder with BojenjeNoktijuSve and the animators with
		// the menu.
		KontrolaStikera kStikera = ks.Add<KontrolaStikera>();
		kStikera.maskeZaNokte = maske;
		kStikera.maskeIspredZaNokte = maskeIspred;
		kStikera.stickerHolder = stikeriNaNoktima.transform;
		kStikera.mainMenu = m;
		kStikera.rukaHolderAnim = rukaHolderAnim;
		kStikera.rukaAnim = rukaAnim;
		// The LineRenderer is added before KontrolaLakiranja, on the same object.
		kl.Add<LineRenderer>();
		// KontrolaLakiranja picks the nail through deteKolajder and the main camera, and draws
		// through rtCam into the same stroke holders BojenjeNoktijuSve holds.
		KontrolaLakiranja kLak = kl.Add<KontrolaLakiranja>();
		kLak.sounds = zvuk;
		kLak.deteKolajder = dete;
		kLak.canvasCam = rtCam;
		kLak.MainCamera = main;
		kLak.maskeIspredZaNokte = maskeIspred;
		kLak.holderDecals = potezi.transform;
		kLak.holderDecalsMask = poteziMaska.transform;
		kLak.brushDecal = potez;
		kLak.menuManikir = m;

		// The shops: polish, stickers, rings (each turns the menu back on when it closes).
		GameObject coinsKontroler = Obj("CoinsKontroler");
		CoinsKontroler coins = coinsKontroler.Add<CoinsKontroler>();
		GameObject[] buttons, prices;
		// Each shop root starts hidden with no parent. The buttons and prices out arrays are
		// reused for each shop in turn, so each shop's loop must run before the next strip is
		// built.
		GameObject lakovi = Obj("LakoviMeni", null, false);
		PodesiPolice police = lakovi.Add<PodesiPolice>();
		police.lakoviSlider = SalonShopStrip(lakovi, SalonPolishes, out buttons, out prices);
		police.ceneLakova = prices;
		police.elementi = new PodesiPolice.Element[SalonPolishes];
		police.bojeLakova = new Color[SalonPolishes];
		police.bojeObjekti = new GameObject[SalonPolishes];
		for (int i = 0; i < SalonPolishes; i++)
		{
			// The first four polishes start unlocked and bought. Price depends on index: 100 below
			// 12, 200 for 12–19, 400 from 20. For example, polish 15 costs 200.
			police.elementi[i] = new PodesiPolice.Element { elementName = "Lak" + i, unlocked = i < 4, bought = i < 4, price = i < 12 ? 100 : i < 20 ? 200 : 400 };
			police.bojeLakova[i] = SalonColor(i);
			police.bojeObjekti[i] = SalonMesh("Boja", buttons[i], Color.white).gameObject;
		}
		GameObject stikeri = Obj("StikeriMeni", null, false);
		PodesiStikeri podesiStikeri = stikeri.Add<PodesiStikeri>();
		podesiStikeri.stikeriSlajder = SalonShopStrip(stikeri, SalonStickers, out buttons, out prices);
		podesiStikeri.ceneLakova = prices;
		podesiStikeri.elementi = new PodesiStikeri.Element[SalonStickers];
		podesiStikeri.drzaciStikera = new Transform[SalonStickers];
		for (int i = 0; i < SalonStickers; i++)
		{
			// The first three stickers start owned, and every sticker is priced 150. Each button
			// gets an empty holder at its index.
			podesiStikeri.elementi[i] = new PodesiStikeri.Element { elementName = "Stiker" + i, unlocked = i < 3, bought = i < 3, price = 150 };
			podesiStikeri.drzaciStikera[i] = Obj("Drzac", buttons[i]).transform;
		}
		GameObject prstenje = Obj("PrstenjeMeni", null, false);
		PodesiPrstenje podesiPrstenje = prstenje.Add<PodesiPrstenje>();
		podesiPrstenje.prstenjeSlider = SalonShopStrip(prstenje, SalonRings, out buttons, out prices);
		podesiPrstenje.ceneLakova = prices;
		podesiPrstenje.elementi = new PodesiPrstenje.ElementPrsten[SalonRings];
		podesiPrstenje.bojePrstenja = new Color[SalonRings];
		podesiPrstenje.drzaciPrstenja = new Transform[SalonRings];
		for (int i = 0; i < SalonRings; i++)
		{
			// The first three rings start owned, at 250 each. Colour SalonColor(i + 11) gives ring
			// i the colour of polish i + 11.
			podesiPrstenje.elementi[i] = new PodesiPrstenje.ElementPrsten { elementName = "Prsten" + i, unlocked = i < 3, bought = i < 3, price = 250 };
			podesiPrstenje.bojePrstenja[i] = SalonColor(i + 11);
			podesiPrstenje.drzaciPrstenja[i] = Obj("Drzac", buttons[i]).transform;
		}
		// The coin texts follow shop order: polish, stickers, rings.
		coins.brojCoinaTextovi = new[] { SalonCoins(lakovi), SalonCoins(stikeri), SalonCoins(prstenje) };
		// The chained assignments give all three shops the same sounds, cameras, menu root and
		// menu script; each keeps its own itemiMeni.
		police.sounds = podesiStikeri.sounds = podesiPrstenje.sounds = zvuk;
		police.HudCamera = podesiStikeri.HudCamera = podesiPrstenje.HudCamera = hud;
		police.MainCamera = podesiStikeri.MainCamera = podesiPrstenje.MainCamera = main;
		police.glavniMeni = podesiStikeri.glavniMeni = podesiPrstenje.glavniMeni = meni;
		police.menuManikir = podesiStikeri.menuManikir = podesiPrstenje.menuManikir = m;
		police.itemiMeni = lakovi;
		podesiStikeri.itemiMeni = stikeri;
		podesiPrstenje.itemiMeni = prstenje;
		// Matches the holders left to right: polish at -1.2, stickers at 0, rings at 1.2.
		m.itemiMeni = new[] { lakovi, stikeri, prstenje };

		// Posing: the camera goes to one place per pose (KontrolaKamereManikir); next takes the photo.
		KontrolaKamereManikir kamera = main.gameObject.Add<KontrolaKamereManikir>();
		kamera.pozicijePoziranja = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			kamera.pozicijePoziranja[i] = Obj("PozaKamere" + i).transform;
			// Pose k is offset by x 0.4 · ((k + 1) % 3 − 1), and by y 0.3 and z 0.2 when k > 0;
			// the roll is 10° times the same factor. Pose 0 is SalonCam itself, pose 1 is (0.4,
			// 0.3, -3.8) rolled 10°, and pose 2 is (-0.4, 0.3, -3.8) rolled -10°.
			kamera.pozicijePoziranja[i].position = SalonCam + new Vector3(0.4f * ((i + 1) % 3 - 1), 0.3f * Math.Sign(i), 0.2f * Math.Sign(i));
			kamera.pozicijePoziranja[i].rotation = Quaternion.Euler(0, 0, 10f * ((i + 1) % 3 - 1));
		}
		GameObject poziranje = Obj("PoziranjeEkran", null, false);
		PoziranjeEkran poza = poziranje.Add<PoziranjeEkran>();
		GameObject dugmadPoze = Obj("DugmadPoziranje", poziranje);
		// StanjeDugme1 to 3 sit at x -0.4, 0.4, 1.2.
		for (int i = 1; i <= 3; i++) Button("StanjeDugme" + i, dugmadPoze).At(-1.2f + 0.8f * i, -1.9f);
		Button("BackDugme", dugmadPoze).At(-3.4f, 1.9f);
		Button("NextDugme", dugmadPoze).At(3.4f, -1.9f);
		poza.strelica = Obj("Strelica", dugmadPoze, false).At(3.4f, -1.4f);
		poza.sounds = zvuk;
		poza.kontrolaKamere = kamera;
		poza.HudCamera = hud;
		poza.MainCamera = main;
		poza.glavniMeni = meni;
		poza.UgasiObjekat = dugmadPoze;
		m.poziranjeEkran = poziranje;

		// The HUD (far right, its own camera): intro dialogs, reset question, coin shop, reward dialogs, share screen, tutorial hands.
		GameObject hudRoot = Obj("HUD").At(100, 0, 0);
		GameObject d1 = Obj("NailSaloonDialog1", hudRoot);
		GameObject d2 = Obj("NailSaloonDialog2", hudRoot, false);
		// Both intro dialogs get the same script. isDialog2 tells them apart, both point ekran2 at
		// the second, and only the first starts shown.
		foreach (GameObject d in new[] { d1, d2 })
		{
			Button("xDugme", d).At(2.5f, 2f);
			Button("OKDugme", d).At(0, -1.5f);
			NailSaloonDialog1 nd = d.Add<NailSaloonDialog1>();
			nd.HudCamera = hud;
			nd.kojiZvuk = zvuk;
			nd.isDialog2 = d == d2;
			nd.ekran2 = d2;
		}
		m.dialog1 = d1;
		m.dialog2 = d2;
		GameObject reset = Obj("ResetDijalog", hudRoot, false);
		Button("xDugme", reset).At(2.5f, 2);
		Button("YesDugme", reset).At(-1, -1);
		Button("NoDugme", reset).At(1, -1);
		Resetmanikir r = reset.Add<Resetmanikir>();
		r.HudCamera = hud;
		r.kojiZvuk = zvuk;
		r.manikirSkripta = m;
		m.dialogReset = reset;

		GameObject ekrani = Obj("KontrolaFullScreenEkrana", hudRoot);
		ekrani.Add<KontrolaFullScreenEkrana>();
		// Six hidden placeholders "0Ekran" to "5Ekran" come first, so the coin shop is child 6, as
		// its name says.
		for (int i = 0; i < 6; i++) Obj(i + "Ekran", ekrani, false);
		GameObject shop = Obj("6ShopZaCoinsEkran", ekrani, false);
		// Each button exists before At reads childCount, so the five buttons land at x -1, 0, 1,
		// 2, 3.
		foreach (string b in new[] { "xDugmeShop", "PileOfCoinsDugme", "BagOfCoinsDugme", "ChestOfCoinsDugme", "VideoCoinsDugme" }) Button(b, shop).At(-2f + shop.transform.childCount, 0);
		ShopZaCoinsEkran shopSkripta = shop.Add<ShopZaCoinsEkran>();
		shopSkripta.HudCamera = hud;
		shopSkripta.kojiZvuk = zvuk;
		shopSkripta.videoDugme = shop.transform.Find("VideoCoinsDugme").gameObject;

		GameObject dijalozi = Obj("KontrolaDijaloga", hudRoot);
		KontrolaDijaloga kd = dijalozi.Add<KontrolaDijaloga>();
		// The reward dialog lives under KontrolaDijaloga and gets a reference back to it.
		GameObject reward = Obj("RewardDijalog", dijalozi, false);
		Button("xDugmeRewardDijalog", reward).At(2.5f, 2);
		TextMesh rewardText = Text("RewardText", reward);
		RewardDijalog rd = reward.Add<RewardDijalog>();
		rd.HudCamera = hud;
		rd.kojiZvuk = zvuk;
		rd.kontrolaDijaloga = kd;
		GameObject posleKupovine = Obj("PosleKupovineDIjalog", dijalozi, false);
		// ManikirProtok, on its own root, gets the reward dialog, its text and the hidden
		// PosleKupovineDIjalog.
		ManikirProtok protok = Obj("KontrolaProtokaKrozEkrane").Add<ManikirProtok>();
		protok.dialogPosleCoins = reward;
		protok.dialogPosleFullGame = posleKupovine;
		protok.rewardText = rewardText;

		GameObject share = Obj("ShareSlikeEkran", hudRoot, false);
		poza.shareSlikeEkran = share;
		poza.slika = Obj("SlikaZaShare", share);
		poza.SlikanaSlika1 = new Material((Shader)null) { name = "SlikanaSlika1" };
		// The share screen sits under the HUD and is seen by the HUD camera; closing it returns to
		// the posing screen.
		ShareButtons(share, hud, poziranje);

		GameObject ruke = Obj("RukeHolderSve", hudRoot);
		PodesiRukeManikir rh = ruke.Add<PodesiRukeManikir>();
		// Fifteen hidden hands, RukaTutorijal1 to 15. All point by click except 3 and 6 (polish),
		// 10 (sticker drag) and 14 (ring drag).
		rh.sveRuke = new Transform[15];
		VrstaPokazivaca[] tipovi = { VrstaPokazivaca.Klik, VrstaPokazivaca.Klik, VrstaPokazivaca.ManikirPolish, VrstaPokazivaca.Klik, VrstaPokazivaca.Klik,
			VrstaPokazivaca.ManikirPolish, VrstaPokazivaca.Klik, VrstaPokazivaca.Klik, VrstaPokazivaca.Klik, VrstaPokazivaca.ManikirStickerDrag,
			VrstaPokazivaca.Klik, VrstaPokazivaca.Klik, VrstaPokazivaca.Klik, VrstaPokazivaca.ManikirRingDrag, VrstaPokazivaca.Klik };
		for (int i = 0; i < 15; i++)
		{
			GameObject h = Obj("RukaTutorijal" + (i + 1), ruke, false);
			h.Add<Animator>();
			h.Add<RukaTutorijal>().tipPokazivanja = tipovi[i];
			rh.sveRuke[i] = h.transform;
		}
		// Set after the whole HUD is built, so the shop, dialogs, share screen and hands all get
		// HudLayer.
		SetLayer(hudRoot, HudLayer);

		// The loader is made last at the scene root, outside the HUD and its layer.
		m.loaderMain = Loader(null, false).gameObject;
	}

	// Make-up (28): the face, the menu of kinds (shadow, blush, lipstick, powder) and their brushes, the remover.
	static void MakeUp()
	{
		// There is no HUD camera here: the menu and share screen are seen by this one camera at z
		// -3.
		Camera main = Camera("Main Camera", true);
		main.transform.position = new Vector3(0, 0, -3f);
		KontrolaZvuka zvuk = Obj("SoundController").Add<KontrolaZvuka>();
		zvuk.zvuciImplementirani = true;
		zvuk.Zvuci = new AudioSource[10];
		for (int i = 0; i < zvuk.Zvuci.Length; i++) zvuk.Zvuci[i] = zvuk.gameObject.Add<AudioSource>();

		GameObject painterObj = Obj("TexturePainter");
		TexturePainter painter = painterObj.Add<TexturePainter>();
		// The face's material below uses the same teksturaSminke object the painter holds.
		painter.teksturaSminke = Assets.Texture("tekturaZaSminku", 1024, 1024);
		painter.teksturaSminkeGlitter = Assets.Texture("tekturaZaSminkuGlitter", 1024, 1024);

		// The make-up hangs under this hidden root. PocetakSminkanjePranje gets it, and the share
		// screen closes back to it.
		GameObject sve = Obj("SminkanjeSve", null, false);
		GameObject zecica = Obj("Zecica", sve);
		GameObject model = Obj("ZecicaModel", zecica);
		Animator zecicaAnim = model.Add<Animator>();
		zecicaAnim.Behaviours.Add(new SkriptaZaStanjaSlushanjamakeUp());
		GameObject lice = Obj("Lice", model).At(0, 0.3f, 0);
		// A mesh collider with an empty named mesh, flattened to 0.1 deep.
		lice.Add<MeshCollider>().sharedMesh = new Mesh { name = "Lice" };
		lice.transform.localScale = new Vector3(1.2f, 1.2f, 0.1f);
		Material liceMat = new Material((Shader)null) { name = "SminkaMat", mainTexture = painter.teksturaSminke };
		lice.Add<MeshRenderer>().sharedMaterial = liceMat;
		// The hat or costume headpiece chosen in dress-up (SrediKapeIKose turns it on at the start).
		MakeUpHats(model);
		// The rings the salon put on the pet's fingers.
		GameObject ringHand = Obj("PrstenjeNaRuci", model).At(0.8f, -0.8f);
		// Three fingers 0.15 apart, each carrying all three ring types. SetTheRings' arrays are
		// indexed by finger.
		SetTheRings rings = ringHand.Add<SetTheRings>();
		rings.srcePrstenje = new GameObject[3];
		rings.dijamantPrstenje = new GameObject[3];
		rings.zlatnoPrstenje = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject prst = Obj("Prst" + i, ringHand).At(0.15f * i, 0);
			rings.srcePrstenje[i] = SalonRing("PrstenSrce", prst);
			rings.dijamantPrstenje[i] = SalonRing("PrstenDijamant", prst);
			rings.zlatnoPrstenje[i] = SalonRing("PrstenZlato", prst);
		}

		GameObject ui = Obj("UI", sve);
		GameObject meniObj = Obj("MeniSminkanje", ui);
		KontrolaMenijaSminkanje meni = meniObj.Add<KontrolaMenijaSminkanje>();
		// the menu's buttons, hidden while the photo is taken (the menu's own object keeps running the photo)
		GameObject dugmici = Obj("DugmiciMeni", meniObj);
		string[] vrste = { "SenkaDugme", "RumeniloDugme", "RuzDugme", "PuderDugme" };
		meni.aktivnoObelezi = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Kind buttons sit at y 1.2, 0.6, 0 and -0.6. Each hidden marker takes the same spot
			// at z -0.6, 0.1 nearer the camera.
			Button(vrste[i], dugmici).At(-2.4f, 1.2f - 0.6f * i, -0.5f);
			meni.aktivnoObelezi[i] = Obj("Obelezi" + i, dugmici, false).At(-2.4f, 1.2f - 0.6f * i, -0.6f);
		}
		Button("xDugme", dugmici).At(2.4f, 1.4f, -0.5f);
		Button("ScreenshotDugme", dugmici).At(2.4f, 0.8f, -0.5f);

		// In the same order as the buttons: shadow, blush, lipstick, powder. The remover is not
		// among them.
		meni.vrsteSminke = new GameObject[4];
		GameObject senke = meni.vrsteSminke[0] = Obj("Senke", sve).At(0, -1.1f, -0.5f);
		// Brush sets: 18 shadow brushes named with two digits (CetkaSenka00 to 17), 7 blush, 10
		// lipstick. Each holder is flagged with its kind, and each kind's mover gets its
		// PodesiCetke.
		PodesiCetke senkeCetke = MakeUpBrushes(senke, "SenkeCetke", "CetkaSenka", 18, true, c => c.senkaJe = true);
		senkeCetke.senkaJeHolder = true;
		PomeranjeCetke pc = senke.Add<PomeranjeCetke>();
		pc.podesiCetke = senkeCetke;
		GameObject rumenila = meni.vrsteSminke[1] = Obj("Rumenila", sve).At(0, -1.1f, -0.5f);
		PodesiCetke rumenilaCetke = MakeUpBrushes(rumenila, "RumenilaCetke", "CetkaRumenilo", 7, false, c => c.rumeniloJe = true);
		rumenilaCetke.rumeniloJeHolder = true;
		PomeranjeRumenilo pr = rumenila.Add<PomeranjeRumenilo>();
		pr.podesiCetke = rumenilaCetke;
		GameObject ruzevi = meni.vrsteSminke[2] = Obj("Ruzevi", sve).At(0, -1.1f, -0.5f);
		PodesiCetke ruzeviCetke = MakeUpBrushes(ruzevi, "RuzeviCetke", "CetkaRuz", 10, false, c => c.ruzJe = true);
		ruzeviCetke.ruzJeHolder = true;
		PomeranjeRuz pz = ruzevi.Add<PomeranjeRuz>();
		pz.podesiCetke = ruzeviCetke;
		GameObject puder = meni.vrsteSminke[3] = Obj("Puder", sve).At(0, -1.1f, -0.5f);
		// Powder has one brush and no PodesiCetke. The remover stands apart at x 1.6.
		Button("CetkaPuder", puder).At(0.6f, 0);
		PomeranjePuder pp = puder.Add<PomeranjePuder>();
		GameObject skidanje = Obj("Skidanje", sve).At(1.6f, -1.1f, -0.5f);
		Button("CetkaSkidanje", skidanje);
		PomeranjeSkidanje ps = skidanje.Add<PomeranjeSkidanje>();
		// All five movers share the one animator and painter.
		pc.zechicaAnimator = pr.zechicaAnimator = pz.zechicaAnimator = pp.zechicaAnimator = ps.zechicaAnimator = zecicaAnim;
		pc.painter = pr.painter = pz.painter = pp.painter = ps.painter = painter;

		SrediTekstureSminkanje maske = Obj("SrediTeksture", sve).Add<SrediTekstureSminkanje>();
		// Both masks are 64 × 64. The first is white across rows 21–43. The mouth mask is white in
		// rows 0–15, columns 17–47.
		maske.tekstura = SalonPicture("MaskaSminke", 64, (x, y) => y > 20 && y < 44 ? Color.white : Color.black);
		maske.teksturaUsta = SalonPicture("MaskaUsta", 64, (x, y) => y < 16 && x > 16 && x < 48 ? Color.white : Color.black);
		GameObject kupatilo = Obj("Kupatilo", sve);
		PodesiBojeUSminkanje boje = kupatilo.Add<PodesiBojeUSminkanje>();
		boje.gornjiMaterijal = SalonMesh("Zid", kupatilo, Color.white).sharedMaterial;
		boje.donjiMaterijal = SalonMesh("Pod", kupatilo, Color.white).sharedMaterial;

		GameObject pocetak = Obj("PocetakSminkanja");
		// The start script gets the make-up root and a hidden washing root holding KomadiciNaZube.
		PocetakSminkanjePranje pocetakSkripta = pocetak.Add<PocetakSminkanjePranje>();
		pocetakSkripta.sminkanjeSve = sve;
		pocetakSkripta.pranjeSve = Obj("PranjeSve", null, false);
		pocetakSkripta.komadiciNaZube = Obj("KomadiciNaZube", pocetakSkripta.pranjeSve);

		GameObject slusanje = Obj("SlusanjeObjekat", null, false);
		slusanjeIsmaranje si = slusanje.Add<slusanjeIsmaranje>();
		// The listening object starts hidden. slusanjeIsmaranje and MicControlC hold each other,
		// and the microphone script gets its own AudioSource.
		MicControlC mic = slusanje.Add<MicControlC>();
		mic.slusanje = si;
		mic.izvorZvuka = slusanje.Add<AudioSource>();
		si.MikrofonSkripta = mic;
		si.animacijeMakeUp = painter;
		si.pustiZvuk = zvuk;
		PodesiAnimator pa = slusanje.Add<PodesiAnimator>();
		// PodesiAnimator's two fields and the listener's avatar all point at the pet's animator.
		pa.animMali = pa.animVeliki = si.AvatarAnimator = zecicaAnim;

		GameObject share = Obj("ShareSlikeEkran", null, false);
		GameObject loader = Loader(null, false).gameObject;
		// One loader, shared by the painter and the menu.
		painter.Loader = meni.Loader = loader;
		painter.zechicaAnimator = zecicaAnim;
		painter.slushanjeObjekat = slusanje;
		painter.ShareEkran = meni.shareSlikeEkran = share;
		meni.painter = painter;
		meni.zvuci = zvuk;
		meni.pozicijaZecice = zecica.transform;
		meni.slika = Obj("SlikaZaShare", share);
		meni.SlikanaSlika1 = new Material((Shader)null) { name = "SlikanaSlika1" };
		meni.UgasiObjekat = dugmici;
		// The share buttons are seen by the main camera and close back to the make-up root.
		ShareButtons(share, main, sve);
	}

	// SrediKapeIKose's list on the pet's head: hats 0-14, the headpieces of costumes 0-12, hats 15-21, those of costumes
	// 13 and 15 (costume 14 takes hat 16's slot, costume 16 none), all off.
	static void MakeUpHats(GameObject model)
	{
		GameObject glava = Obj("KapeIKose", model).At(0, 0.9f, 0);
		GameObject[] kape = new GameObject[37];
		for (int i = 0; i < kape.Length; i++)
			kape[i] = Obj(i < 15 ? "Kapa" + i : i < 28 ? "KosaKostim" + (i - 15) : i < 35 ? "Kapa" + (i - 13) : "KosaKostim" + (i == 35 ? 13 : 15), glava, false);
		model.Add<SrediKapeIKose>().kape = kape;
	}

	// A carousel of COUNT brushes NAME0.. (two digits when TWODIGITS) under their PodesiCetke, and its two arrows.
	static PodesiCetke MakeUpBrushes(GameObject kind, string holderName, string name, int count, bool twoDigits, Action<CetkaSenka> set)
	{
		GameObject holder = Obj(holderName, kind);
		// The holder is scaled 5, so the brushes' local offsets and collider sizes are multiplied
		// by 5.
		holder.transform.localScale = Vector3.one * 5f;
		PodesiCetke p = holder.Add<PodesiCetke>();
		p.cetke = new CetkaSenka[count];
		for (int i = 0; i < count; i++)
		{
			// x = -0.2 + 0.4 · i / count in floats. For count 18, brush 9 sits at 0. Brushes are
			// 0.4 / count apart locally (2 / count in world units), and the last stops short of
			// 0.2.
			GameObject b = Button(name + (twoDigits ? i.ToString("00") : i.ToString()), holder).At(-0.2f + 0.4f * i / count, 0.02f);
			b.GetComponent<BoxCollider>().size = new Vector3(0.03f, 0.1f, 0.02f);
			// Each brush gets a CetkaSenka, and SET marks its kind.
			p.cetke[i] = b.Add<CetkaSenka>();
			set(p.cetke[i]);
		}
		// Drops the first five characters: "CetkaSenka" gives "Senka", so the arrows are
		// StrelicaSenkaLevo and StrelicaSenkaDesno. A name shorter than five characters would
		// throw. The arrows hang on KIND, outside the scaled holder.
		string arrows = name.Substring(5);
		Button("Strelica" + arrows + "Levo", kind).At(-1.4f, 0);
		Button("Strelica" + arrows + "Desno", kind).At(1.4f, 0);
		return p;
	}
}
