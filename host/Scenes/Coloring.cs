/*
 * Builds the coloring-book scene in code, plus the art it loads by resource path. Build makes the
 * cameras and render textures, the paint world, the sound, text and preference objects, the
 * dialogs and the screens, and then hands the shared objects to each component's fields. Library,
 * Unlock, Shop and PaintHud each fill one screen. Generated art takes its colours from PenColor's
 * fixed HSV sequence, so every launch gives the same colours. The dialog, screen and purchase-flow
 * trees go onto the HUD layer last, and the paint world stays on the default layer for the render
 * camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static Build;

// The coloring book (scene 12). "Screens" switches its screens: 0 library, 1 paint, 2 share, 3 unlock, 4 (subscribe:
// none here), 5 coin shop "6ShopZaCoinsEkran", 6 room-decor notice; "DialogsControl" holds the reset and low-memory
// dialogs. The paint world sits at the origin: the camera tagged MainCamera draws it into the render texture that the
// painting code reads back (picture plane in front, brush strokes and pattern behind it, the last result behind all).
// The HUD is on Build.HudLayer around x = 100, seen by "HUDCamera". ColoringResources registers the art the code
// loads: pictures with regions to fill, patterns, stickers, and the brush and sticker prefabs.
public static partial class Scenes
{
	/// <summary>
	/// The picture count sets both the picture assets and the library boxes. Smaller render targets
	/// and blank textures are 512 pixels, and the big ones are twice that, 1024.
	/// </summary>
	public const int ColoringPictures = 30, ColoringPictureSize = 512;

	static void Coloring() { ColoringBook.Build(); }

	static void ColoringResources()
	{
		// n is copied inside the loop so each lambda captures its own index, not the shared loop
		// variable, which would be 30 by the time the lambda runs.
		for (int i = 0; i < ColoringPictures; i++) { int n = i; Engine.RegisterAsset("ResourcesColoring/Images/" + n, () => ColoringBook.Picture(n.ToString())); }
		Engine.RegisterAsset("ResourcesColoring/testPraznaSmall", () => ColoringBook.Blank("testPraznaSmall", ColoringPictureSize));
		Engine.RegisterAsset("ResourcesColoring/testPrazna", () => ColoringBook.Blank("testPrazna", 2 * ColoringPictureSize));
		// These counts match the palettes PaintHud builds: 3 pattern pages of 10 pens give 30
		// patterns, and 4 sticker pages of 7 give 28 stickers.
		for (int i = 0; i < 30; i++) { int n = i; Engine.RegisterAsset("ResourcesColoring/Paterni/" + n, () => ColoringBook.Pattern(n)); }
		for (int i = 0; i < 28; i++) { int n = i; Engine.RegisterAsset("ResourcesColoring/Stickers/" + n, () => ColoringBook.Sticker(n)); }
		// Krug is one fully opaque disc. Krug1 is two discs at alpha 0.6, the second one offset by
		// (0.08, -0.05).
		Engine.RegisterPrefab("ResourcesColoring/Brushes/Krug", () => ColoringBook.Brush("Krug", 1, 1f));
		Engine.RegisterPrefab("ResourcesColoring/Brushes/Krug1", () => ColoringBook.Brush("Krug1", 2, 0.6f));
		Engine.RegisterPrefab("ResourcesColoring/Sticker", ColoringBook.StickerPrefab);
	}

	public static class ColoringBook
	{
		/// <summary>
		/// This mask keeps every layer except the HUD layer 5 and layer 9. That is ~(32 | 512) =
		/// ~544.
		/// </summary>
		public const int RtLayers = ~((1 << HudLayer) | (1 << 9)); // stickers wait on layer 9 until a save draws them

		// A picture to color: white, with 6-pixel black lines: a frame, a cross making four quadrants, and a ring
		// (radius 80) around an inner disc in the upper right quadrant, centred on pixel (384, 384).
		public static Texture2D Picture(string name)
		{
			int s = ColoringPictureSize;
			Texture2D t = new Texture2D(s, s, TextureFormat.ARGB32, false) { name = name };
			Color32[] p = new Color32[s * s];
			for (int y = 0; y < s; y++)
				for (int x = 0; x < s; x++)
				{
					// r is the distance from the centre of the upper-right quadrant. The pixel
					// constants here assume a 512-pixel picture.
					float r = Mathf.Sqrt((x - 384) * (x - 384) + (y - 384) * (y - 384));
					// Each line is 6 pixels wide. The edges cover 0-5 and 506-511, the cross
					// covers 253-258 around the midpoint 256, and the ring spans radii 77 to 83,
					// around 80.
					bool line = x < 6 || y < 6 || x >= s - 6 || y >= s - 6 || (x >= 253 && x < 259) || (y >= 253 && y < 259) || (r >= 77 && r < 83);
					// The index is row-major, y * s + x, which is the row-by-row order SetPixels32
					// expects.
					p[y * s + x] = line ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
				}
			t.SetPixels32(p);
			return t;
		}

		/// <summary>
		/// A plain opaque white square. It backs the two testPrazna assets and each paint plane's
		/// own texture.
		/// </summary>
		public static Texture2D Blank(string name, int size)
		{
			Texture2D t = new Texture2D(size, size, TextureFormat.ARGB32, false) { name = name };
			Color32[] p = new Color32[size * size];
			for (int i = 0; i < p.Length; i++) p[i] = new Color32(255, 255, 255, 255);
			t.SetPixels32(p);
			return t;
		}

		public static Color32 PenColor(int i)
		{
			// The hue moves 0.137 each step and wraps at 1. Saturation switches between 0.55 and
			// 0.95 every 10 indices. Value takes 0.95, 0.825 or 0.70 in blocks of 20. For example,
			// i = 25 gives h = 0.425, s = 0.55, v = 0.825. The Color becomes a Color32 when it is
			// returned, so each channel is rounded to a byte.
			Color c = HsvColor((i * 0.137f) % 1f, 0.55f + 0.4f * ((i / 10) % 2), 0.95f - 0.25f * ((i / 20) % 3) / 2f);
			return c;
		}

		static Color HsvColor(float h, float s, float v)
		{
			// Each channel is a clamped linear ramp of the hue, then blended toward white by 1 - s
			// and scaled by v. For h = 0, s = 0.55, v = 0.95, the result is r = 0.95 and g = b =
			// 0.4275.
			float r = Mathf.Clamp01(Math.Abs(h * 6 - 3) - 1), g = Mathf.Clamp01(2 - Math.Abs(h * 6 - 2)), b = Mathf.Clamp01(2 - Math.Abs(h * 6 - 4));
			return new Color(v * (1 - s + s * r), v * (1 - s + s * g), v * (1 - s + s * b), 1);
		}

		// A pattern: 8-pixel checks of two colours, a 64-pixel tile stretched over the whole picture (10 units).
		public static Sprite Pattern(int n)
		{
			// Colour a comes from PenColor(n * 3), and colour b is a fixed cream. The checker
			// picks one of them from the parity of (x / 8 + y / 8).
			Texture2D t = new Texture2D(64, 64, TextureFormat.ARGB32, false) { name = n.ToString() };
			Color32 a = PenColor(n * 3), b = new Color32(250, 240, 200, 255);
			for (int y = 0; y < 64; y++) for (int x = 0; x < 64; x++) t.SetPixel(x, y, ((x / 8) + (y / 8)) % 2 == 0 ? a : b);
			// At 6.4 pixels per unit, the 64-pixel tile spans 10 units, the size of the paint
			// plane.
			return Sprite.Create(t, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 6.4f);
		}

		// A sticker: a filled disc of one colour on a transparent 64-pixel square, one unit wide; named by its number.
		public static Sprite Sticker(int n)
		{
			// Each sticker's colour comes from PenColor(n * 7 + 3). At 64 pixels per unit, the
			// sprite is one unit wide.
			Texture2D t = Disc(n.ToString(), 64, PenColor(n * 7 + 3), 1f);
			return Sprite.Create(t, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 64f);
		}

		static Texture2D Disc(string name, int size, Color32 c, float alpha)
		{
			Texture2D t = new Texture2D(size, size, TextureFormat.ARGB32, false) { name = name };
			float r = size / 2f;
			for (int y = 0; y < size; y++)
				for (int x = 0; x < size; x++)
				{
					// The test measures from each pixel's centre (x + 0.5) and uses a strict
					// less-than, so pixels exactly on the radius stay transparent.
					bool inside = (x + 0.5f - r) * (x + 0.5f - r) + (y + 0.5f - r) * (y + 0.5f - r) < r * r;
					// The alpha byte is 255 * alpha; for 0.6 that is 153. Pixels outside the disc
					// are fully transparent black.
					t.SetPixel(x, y, inside ? new Color32(c.r, c.g, c.b, (byte)(255 * alpha)) : new Color32(0, 0, 0, 0));
				}
			return t;
		}

		// A brush dab: white discs (the painting code tints each child), one unit wide at scale 1.
		public static GameObject Brush(string name, int discs, float alpha)
		{
			GameObject g = Obj(name);
			// All dabs share this one sprite. It is 100 pixels at 100 pixels per unit, so it is
			// one unit wide.
			Sprite s = Sprite.Create(Disc(name, 100, new Color32(255, 255, 255, 255), alpha), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100f);
			// Dab i sits 0.08 * i right and 0.05 * i down, so with two discs the second dab lands
			// at (0.08, -0.05).
			for (int i = 0; i < discs; i++) Obj(name + "Dab" + i, g).At(0.08f * i, -0.05f * i).Add<SpriteRenderer>().sprite = s;
			return g;
		}

		// The sticker: its picture (child 0, layer 9) and the edit handles (child 1: close, rotate/scale, lines, OK).
		public static GameObject StickerPrefab()
		{
			// z = -2 puts the sticker in front of the paint plane at z = 0, toward the cameras at
			// z = -10. Its collider is one unit square, the same size as the sticker sprite.
			GameObject g = Obj("Sticker").At(0, 0, -2);
			g.Add<BoxCollider>().size = new Vector3(1, 1, 0.1f);
			// Only the picture child goes on layer 9, which RtLayers leaves out. The handles stay
			// on the default layer.
			Obj("StickerSlika", g).Add<SpriteRenderer>().gameObject.layer = 9;
			GameObject cmd = Obj("KomandnaDugmad", g, false);
			BoxCollider x = Obj("CloseButton", cmd).At(-0.6f, 0.6f, -0.1f).Add<BoxCollider>();
			BoxCollider rot = Obj("RotScaleButton", cmd).At(0.6f, -0.6f, -0.1f).Add<BoxCollider>();
			GameObject lines = Obj("Linije", cmd);
			for (int i = 0; i < 4; i++) Obj("Linija" + i, lines);
			BoxCollider ok = Obj("OkButton", cmd).At(0.6f, 0.6f, -0.1f).Add<BoxCollider>();
			// The three handle colliders are 0.3 units square. They sit on the sticker's corners
			// at ±0.6, and z = -0.1 puts them in front of the sticker's own collider.
			foreach (BoxCollider b in new[] { x, rot, ok }) b.size = new Vector3(0.3f, 0.3f, 0.1f);
			CommandButtons c = cmd.Add<CommandButtons>();
			c.xColl = x; c.rotColl = rot; c.okColl = ok;
			StikerControlManikir s = g.Add<StikerControlManikir>();
			s.comandButtons = cmd;
			s.whiteLine = lines.transform;
			return g;
		}

		/// <summary>
		/// Sets the layer on the whole subtree. It has to be called after the tree is complete,
		/// because children added later keep their own layer.
		/// </summary>
		static void Layer(GameObject g, int layer) { foreach (Transform t in Walk(g.transform)) t.gameObject.layer = layer; }

		/// <summary>
		/// The material has no shader. It only gets a texture when one is passed in.
		/// </summary>
		static Material Mat(string name, Texture t = null) { Material m = new Material((Shader)null) { name = name }; if (t != null) m.mainTexture = t; return m; }

		static SpriteRenderer Sprite2D(string name, GameObject parent, bool active = true) { return Obj(name, parent, active).Add<SpriteRenderer>(); }

		// Five coin-count graphics and the count text, as CoinsHolderDugme sizes them.
		static TextMesh Coins(GameObject parent)
		{
			// The button sits at (3.5, 4.5) in its parent. The method returns the count text so
			// Build can collect the library's and the paint screen's texts into one array.
			GameObject g = Button("CoinsHolderDugme", parent).At(3.5f, 4.5f);
			CoinsHolderDugme c = g.Add<CoinsHolderDugme>();
			c.brojCoinaTxt = Text("CoinsText", g);
			c.grafika1 = Obj("Grafika1", g); c.grafika2 = Obj("Grafika2", g); c.grafika3 = Obj("Grafika3", g);
			c.grafika4 = Obj("Grafika4", g); c.grafika5 = Obj("Grafika5", g);
			return c.brojCoinaTxt;
		}

		public static void Build()
		{
			// Cameras: the render camera (MainCamera) draws the paint world into its target texture; the HUD camera
			// shows the screens; the view camera shows the render texture (hidden under the dialogs).
			Camera rtCam = Camera("RTCamera", true);
			rtCam.orthographic = true;
			rtCam.orthographicSize = 5;
			rtCam.backgroundColor = Color.white;
			// This mask replaces the one Build.Camera set for a main camera. It also drops layer
			// 9, so waiting stickers are not drawn.
			rtCam.cullingMask = RtLayers;
			Camera hud = Camera("HUDCamera", false);
			hud.orthographic = true;
			// x = 100 points this camera at the HUD objects, which are placed around x = 100.
			// Build.Camera already limited it to the HUD layer because of its name.
			hud.transform.localPosition = new Vector3(100, 0, -10);
			Camera view = Camera("PaintViewCamera", false);
			view.orthographic = true;
			// This camera is neither main nor named HUDCamera, so Build.Camera leaves its culling
			// mask at the default.
			view.transform.localPosition = new Vector3(100, 0, -20);
			view.gameObject.Add<CameraRect>().camera = view;
			// The render textures are 512 and 1024 pixels square, each with a 24-bit depth buffer.
			RenderTexture smallRT = new RenderTexture(ColoringPictureSize, ColoringPictureSize, 24) { name = "SmallRT" };
			RenderTexture bigRT = new RenderTexture(2 * ColoringPictureSize, 2 * ColoringPictureSize, 24) { name = "BigRT" };

			// The paint world.
			GameObject world = Obj("PaintWorld");
			GameObject plane = Obj("Plane", world);
			MeshRenderer paintPlane = Obj("PaintPlane", plane).Add<MeshRenderer>();
			paintPlane.transform.localScale = new Vector3(10, 10, 1);
			paintPlane.sharedMaterial = Mat("PaintPlaneMat", Blank("PaintPlaneTex", ColoringPictureSize));
			// The two painted quads sit at z = 0 and z = 1. Each gets its own blank texture, so
			// the two materials never share pixels.
			MeshRenderer paintPlane2 = Obj("PaintPlane2", plane).At(0, 0, 1).Add<MeshRenderer>();
			paintPlane2.transform.localScale = new Vector3(10, 10, 1);
			paintPlane2.sharedMaterial = Mat("PaintPlane2Mat", Blank("PaintPlane2Tex", ColoringPictureSize));
			GameObject col = Obj("PaintPlaneCol", plane);
			// The collider is scaled to the same 10 by 10 units as the painted quads.
			col.transform.localScale = new Vector3(10, 10, 1);
			col.Add<MeshCollider>();
			SpriteRenderer pattern = Sprite2D("Pattern", plane, false);
			// At z = 0.5 the pattern sits behind the brush container (z = 0.3) and in front of
			// PaintPlane2 (z = 1).
			pattern.transform.localPosition = new Vector3(0, 0, 0.5f);
			GameObject brushes = Obj("BrushContainer", world).At(0, 0, 0.3f);
			GameObject stickers = Obj("StickerContainer", world);
			// The watermark starts inactive in the bottom-right corner. At z = -1 it is in front
			// of the picture plane.
			GameObject watermark = Obj("Watermark", world, false).At(3.5f, -4.5f, -1);
			watermark.Add<SpriteRenderer>();
			GameObject finish = Obj("FinishEffect", world, false);
			Transform colTop = Obj("ColTop", world).transform, colBottom = Obj("ColBottom", world).transform;

			// The hub, sounds, texts, preferences.
			GameObject comObj = Obj("CommunicationColoringPages");
			CommunicationColoringPages com = comObj.Add<CommunicationColoringPages>();
			com.loader = Loader(comObj, false).gameObject;
			GameObject soundsObj = Obj("Sounds");
			SoundControl sounds = soundsObj.Add<SoundControl>();
			// Every AudioSource goes on the same object. Each slot of the array holds its own
			// component.
			sounds.Sounds = new AudioSource[11];
			for (int i = 0; i < sounds.Sounds.Length; i++) sounds.Sounds[i] = soundsObj.Add<AudioSource>();
			GameObject zvukObj = Obj("SoundController");
			KontrolaZvuka zvuk = zvukObj.Add<KontrolaZvuka>();
			zvuk.Zvuci = new AudioSource[41];
			for (int i = 0; i < zvuk.Zvuci.Length; i++) zvuk.Zvuci[i] = zvukObj.Add<AudioSource>();
			Obj("GeneralPreferences").Add<GeneralPreferences>();
			GameObject texts = Obj("xmlParser");
			xmlParserShopBojanka xml = texts.Add<xmlParserShopBojanka>();
			// The seven texts live under the object named xmlParser. Library finds that object by
			// this name, so the name must not change.
			xml.Tekstovi = new TextMesh[7];
			for (int i = 0; i < 7; i++) xml.Tekstovi[i] = Text("Tekst" + i, texts);

			// Dialogs.
			GameObject dialogsObj = Obj("DialogsControl").At(100, 0);
			DialogsControl dialogs = dialogsObj.Add<DialogsControl>();
			GameObject sure = Obj("AreYouSureDialog", dialogsObj, false);
			foreach (string b in new[] { "CloseButton", "YesButton", "NoButton" }) Button(b, sure);
			Text("AreYouSureText", sure, "Reset the picture?");
			AreYouSureDialog sureD = sure.Add<AreYouSureDialog>();
			sureD.HudCamera = hud; sureD.dialogCon = dialogs; sureD.mainCam = view.gameObject;
			GameObject lowMem = Obj("LowMemoDialog", dialogsObj, false);
			foreach (string b in new[] { "LowMemoCloseButton", "LowMemoOkButton" }) Button(b, lowMem);
			LowMemoDialog lowD = lowMem.Add<LowMemoDialog>();
			lowD.HudCamera = hud; lowD.dialogCon = dialogs;
			// The dialog order is the reset dialog, then the low-memory dialog.
			dialogs.dialogs = new[] { sure, lowMem };

			// The screens.
			GameObject screensObj = Obj("Screens");
			ScreensControl screens = screensObj.Add<ScreensControl>();
			GameObject libObj = Obj("LibraryScreen", screensObj, false).At(100, 0);
			GameObject paintObj = Obj("PaintScreen", screensObj, false).At(100, 0);
			GameObject shareObj = Obj("ShareScreen", screensObj, false).At(100, 0);
			GameObject unlockObj = Obj("UnlockDialog", screensObj, false).At(100, 0);
			GameObject shopObj = Obj("6ShopZaCoinsEkran", screensObj, false).At(100, 0);
			GameObject decorObj = Obj("ZaRoomDecorEkran", screensObj, false).At(100, 0);
			// The null at index 4 keeps the shop at index 5 and the decor notice at index 6.
			screens.screens = new[] { libObj, paintObj, shareObj, unlockObj, null, shopObj, decorObj };
			screens.dialogCon = dialogs;
			screens.bigRT = bigRT; screens.smallRT = smallRT;
			screens.rtMat = Mat("RTMat");
			screens.mainCam = rtCam;
			com.dialogControl = dialogs; com.scrControl = screens;

			// Paint control (on the paint screen) and the paint screen.
			PaintScreen paint = paintObj.Add<PaintScreen>();
			PaintControlLogic pc = Obj("PaintControl", paintObj).Add<PaintControlLogic>();
			// Both camera fields get the same render camera.
			pc.mainCam = rtCam; pc.rtCamera = rtCam; pc.plane = plane.transform; pc.brushContainer = brushes;
			pc.PaintMat = paintPlane.sharedMaterial; pc.PaintMat2 = paintPlane2.sharedMaterial;
			pc.whiteColor = new Color32(255, 255, 255, 255); pc.blackColor = new Color32(0, 0, 0, 255);
			pc.paintScreen = paint; pc.dialogCon = dialogs;
			pc.rt = bigRT; pc.rtSmall = smallRT;
			pc.paintPlane = paintPlane.gameObject; pc.paintPlane2 = paintPlane2.gameObject;
			pc.StickerContainer = stickers; pc.FinishEffect = finish; pc.watermark = watermark;
			pc.patternObject = pattern.gameObject;
			pc.colTop = colTop; pc.colBottom = colBottom;
			screens.paintControl = pc;
			sureD.paintScreen = paint;
			// PaintHud runs after the paint control exists, because it also sets pc.bucketObject.
			PaintHud(paint, paintObj, hud, screens, pc, dialogs, pattern, stickers, shopObj);

			Library(libObj, hud, screens, pc, dialogs);
			ShareScreen share = shareObj.Add<ShareScreen>();
			share.HudCamera = hud; share.paintScreen = paint;
			Button("ShareImageButton", shareObj).At(0, -3);
			Button("BackButton", shareObj).At(-4, 4);
			// Unlock must come after Library. It reads the LibraryScreen that Library added to
			// libObj; run earlier, GetComponent would find none.
			Unlock(unlockObj, hud, view.gameObject, screens, pc, dialogs, libObj.GetComponent<LibraryScreen>());
			Shop(shopObj, hud, zvuk, libObj);
			ZaRoomDecorEkran decor = decorObj.Add<ZaRoomDecorEkran>();
			decor.HudCamera = hud; decor.paintScreen = paint;
			Button("CeloDugmeButton", decorObj);
			Button("tapToContinue", decorObj).At(0, -4);
			// These two texts belong to the paint screen's fields, but they are inactive children
			// of the decor notice.
			paint.text14poz = Obj("Tekst14", decorObj, false);
			paint.text15poz = Obj("Tekst15", decorObj, false);

			// The order matters: index 0 is the library's coin count and index 1 is the paint
			// screen's.
			screens.coinsNum = new[] { Coins(libObj), Coins(paintObj) };

			// After a purchase: "KontrolaProtokaKrozEkrane" refreshes the coins and shows the reward dialog.
			GameObject protokObj = Obj("KontrolaProtokaKrozEkrane");
			ManikirProtok protok = protokObj.Add<ManikirProtok>();
			GameObject dijalozi = Obj("Dijalozi", protokObj);
			KontrolaDijaloga kd = dijalozi.Add<KontrolaDijaloga>();
			GameObject reward = Obj("RewardDijalog", dijalozi, false).At(100, 0);
			Button("xDugmeRewardDijalog", reward);
			Button("OKDugme", reward);
			protok.rewardText = Text("RewardText", reward);
			RewardDijalog rd = reward.Add<RewardDijalog>();
			rd.HudCamera = hud; rd.kojiZvuk = zvuk; rd.kontrolaDijaloga = kd;
			protok.dialogPosleCoins = reward;
			protok.dialogPosleFullGame = Obj("PosleKupovineDijalog", dijalozi, false);

			// This runs after all the trees are built, so every child made above moves to the HUD
			// layer. The paint world and the cameras keep layer 0, which the render camera draws.
			foreach (GameObject g in new[] { dialogsObj, screensObj, protokObj }) Layer(g, HudLayer);
		}

		static void Library(GameObject lib, Camera hud, ScreensControl screens, PaintControlLogic pc, DialogsControl dialogs)
		{
			LibraryScreen l = lib.Add<LibraryScreen>();
			l.HudCamera = hud; l.screenControl = screens; l.paintControl = pc;
			Button("BackButton", lib).At(-4, 4.5f);
			// GameObject.Find only returns active objects. It relies on Build having already made
			// the active xmlParser object.
			l.xml = GameObject.Find("xmlParser").GetComponent<xmlParserShopBojanka>();
			// The scroll view: one content unit a screen pixel (scale 0.01), the boxes inside in world units (scale 100).
			GameObject scroll = Obj("LibraryScroll", lib).At(0, 3);
			// The 0.01 scale here and the 100 scale on the content cancel out, so the boxes are
			// laid out in world units.
			scroll.transform.localScale = new Vector3(0.01f, 0.01f, 1);
			ScrollRect sr = scroll.Add<ScrollRect>();
			sr.horizontal = false;
			RectTransform content = (RectTransform)new GameObject("SliderHolder", typeof(RectTransform)).transform;
			content.SetParent(scroll.transform, false);
			content.localScale = new Vector3(100, 100, 1);
			sr.content = content;
			l.rectScroll = sr; l.sliderHolder = content;
			dialogs.rectScrol = new[] { sr };
			// These three arrays are parallel and indexed by picture number.
			l.PaintMat = new Material[ColoringPictures];
			l.boxElement = new GameObject[ColoringPictures];
			l.Slike = new LibraryScreen.PodesavanjeSlika[ColoringPictures];
			for (int i = 0; i < ColoringPictures; i++)
			{
				GameObject box = Button("PaintsBoxes" + i, content.gameObject);
				box.transform.localScale = new Vector3(2.4f, 2.5f, 1);
				foreach (string c in new[] { "LockVideo", "LockLevel", "LockCoins", "LockPremium" }) Obj(c, box, false);
				l.PaintMat[i] = Mat("PaintMat" + i);
				Obj("Slika", box).Add<MeshRenderer>().sharedMaterial = l.PaintMat[i];
				Obj("Ram", box);
				GameObject price = Obj("Cena", box, false);
				Text("CenaText", price); Text("CenaSenka", price);
				Obj("IzDekora", box, false);
				l.boxElement[i] = box;
				// Free pictures 0-5 (level 1), coins 6-17, levels 5-30 for 18-23, premium 24-29.
				LibraryScreen.PodesavanjeSlika s = new LibraryScreen.PodesavanjeSlika();
				// Coin prices rise by 25 every three pictures: 6-8 cost 100, 9-11 cost 125, 12-14
				// cost 150, 15-17 cost 175. The unlock level is 5 * (i - 17), so picture 18 opens
				// at level 5 and picture 23 at level 30.
				if (i < 6) { s.kljuc = LibraryScreen.KljuceviSlike.otkljucavaSe; s.otkljucavaNaNivou = 1; }
				else if (i < 18) { s.kljuc = LibraryScreen.KljuceviSlike.obicna; s.cenaSlike = 100 + 25 * ((i - 6) / 3); }
				else if (i < 24) { s.kljuc = LibraryScreen.KljuceviSlike.otkljucavaSe; s.otkljucavaNaNivou = 5 * (i - 17); }
				else s.kljuc = LibraryScreen.KljuceviSlike.premium;
				l.Slike[i] = s;
			}
		}

		static void Unlock(GameObject u, Camera hud, GameObject view, ScreensControl screens, PaintControlLogic pc, DialogsControl dialogs, LibraryScreen lib)
		{
			UnlockDialog d = u.Add<UnlockDialog>();
			d.mainCma = view; d.HudCamera = hud; d.paintControl = pc; d.screenControl = screens; d.dialogCon = dialogs; d.libraryScreen = lib;
			Button("UnlockCloseButton", u).At(3.5f, 4);
			string[] names = { "WatchVideoButton", "SubscribeButton", "LikeCPButton", "FollowButton", "TwittButton", "DefaultShareButton" };
			d.Buttons = new Transform[names.Length];
			d.ButtonsPosition = new Vector3[names.Length];
			// All six buttons start inactive at the dialog's origin. Their stored positions are y
			// = 2, 0.8, -0.4, -1.6, -2.8 and -4.0.
			for (int i = 0; i < names.Length; i++)
			{
				d.Buttons[i] = Button(names[i], u, false).transform;
				d.ButtonsPosition[i] = new Vector3(0, 2 - 1.2f * i, 0);
			}
		}

		static void Shop(GameObject shop, Camera hud, KontrolaZvuka zvuk, GameObject lib)
		{
			ShopZaCoinsEkran s = shop.Add<ShopZaCoinsEkran>();
			s.HudCamera = hud; s.kojiZvuk = zvuk; s.libraryScreen = lib;
			// These five buttons get no fields. Only the video button and the three price texts
			// are assigned.
			foreach (string b in new[] { "xDugmeShop", "PileOfCoinsDugme", "BagOfCoinsDugme", "ChestOfCoinsDugme", "SubscribeShopDugme" }) Button(b, shop);
			s.videoDugme = Button("VideoCoinsDugme", shop);
			s.cenaPileOfCoins = Text("CenaPileOfCoins", shop);
			s.cenaBagOfCoins = Text("CenaBagOfCoins", shop);
			s.cenaChestOfCoins = Text("CenaChestOfCoins", shop);
		}

		// One palette pen (pen, bucket, spray, pattern or sticker): the button, and under child 0 its colour, selection,
		// shadow and frame sprites.
		static GameObject Pen(int i, GameObject page, float x)
		{
			// The colour, shadow and frame sprites start active; only the selection sprite starts
			// hidden.
			GameObject pen = Button("Pen" + i, page).At(x, 0);
			GameObject art = Obj("Grafika", pen);
			Sprite2D("Boja", art); Sprite2D("Selektovana", art, false); Sprite2D("Senka", art); Sprite2D("Okvir", art);
			return pen;
		}

		// PAGES pages of PER pens, 7 units apart, under a slider; LOCKS[k] is page (FIRSTLOCKED + k)'s padlock.
		static GameObject[] Palette(GameObject holder, string slider, string page, int pages, int per, out Transform sliderT, out Transform[] pageT, int firstLocked, out GameObject[] locks)
		{
			GameObject sl = Obj(slider, holder);
			sliderT = sl.transform;
			pageT = new Transform[pages];
			GameObject[] pens = new GameObject[pages * per];
			// Pages from firstLocked onward each get a padlock. Ten pages with firstLocked 4 give
			// 6 padlocks, for pages 4 through 9. Math.Max keeps the length at zero when
			// firstLocked exceeds pages.
			locks = new GameObject[Math.Max(0, pages - firstLocked)];
			for (int p = 0; p < pages; p++)
			{
				// Pages are 7 units apart in x and sit at y = -3.5 under the slider.
				GameObject pg = Obj(page + p, sl).At(7 * p, -3.5f);
				pageT[p] = pg.transform;
				// Pens are numbered across pages as p * per + k. They span x from -3 toward 3, so
				// with 10 per page they sit at -3, -2.4, and so on up to 2.4. 6f makes the
				// division floating-point.
				for (int k = 0; k < per; k++) pens[p * per + k] = Pen(p * per + k, pg, -3 + 6f * k / per);
				if (p >= firstLocked) locks[p - firstLocked] = Obj("Katanac", pg);
			}
			return pens;
		}

		static void PaintHud(PaintScreen p, GameObject s, Camera hud, ScreensControl screens, PaintControlLogic pc, DialogsControl dialogs, SpriteRenderer pattern, GameObject stickers, GameObject shop)
		{
			p.HudCamera = hud; p.screenControl = screens; p.paintControl = pc; p.dialogCon = dialogs;
			p.footer = Obj("Footer", s).At(0, -4).transform;
			string[] buttons = { "BackButton", "MusicButton", "SettingsButton", "LeftArrowButton", "RightArrowButton", "UndoButton", "ResetButton",
				"BucketButton", "BrushButton", "EraseButton", "ShareButton", "PatternButton", "WatterColorButton", "StickerButton" };
			List<GameObject> made = new List<GameObject>();
			// The 14 buttons run from x = -6 to 7. This makes made[1] the music button and made[7]
			// the bucket button.
			for (int i = 0; i < buttons.Length; i++) made.Add(Button(buttons[i], s).At(-6 + i, 4.5f));
			p.buttons = made.ToArray();
			p.musicOnOff = new[] { Obj("MusicOn", made[1]), Obj("MusicOff", made[1], false) };
			Transform slider, cetka, sprej, pat, stick;
			Transform[] pages;
			GameObject[] locks;
			p.HolderOlovke = Obj("HolderOlovke", s, false);
			// Palette reuses the pages and locks variables, so each call's outputs must be stored
			// before the next call replaces them. Only HolderCetke starts active; every other
			// palette holder starts hidden.
			p.pens = Palette(p.HolderOlovke, "HolderSlider", "PalletPen", 10, 10, out slider, out pages, 4, out locks);
			p.HolderSlider = slider; p.palletPen = pages; p.katanaciPen = locks;
			p.HolderCetke = Obj("HolderCetke", s);
			p.cetke = Palette(p.HolderCetke, "CetkaSlider", "PalletCetke", 10, 10, out cetka, out pages, 4, out locks);
			p.CetkaSlider = cetka; p.palletCetke = pages; p.katanaciBucket = locks;
			p.HolderSprej = Obj("HolderSprej", s, false);
			p.sprejevi = Palette(p.HolderSprej, "SprejSlider", "SprejPallet", 10, 10, out sprej, out pages, 4, out locks);
			p.SprejSlider = sprej; p.sprejPallet = pages; p.katanaciSpray = locks;
			p.HolderPattern = Obj("HolderPattern", s, false);
			p.patterns = Palette(p.HolderPattern, "PatternSlider", "PatternPallet", 3, 10, out pat, out pages, 1, out locks);
			p.PatternSlider = pat; p.patternPallet = pages; p.katanaciPatterns = locks;
			p.HolderSticker = Obj("HolderSticker", s, false);
			p.stickers = Palette(p.HolderSticker, "StickerSlider", "StickerPallet", 4, 7, out stick, out pages, 1, out locks);
			p.StickerSlider = stick; p.stickerPallet = pages; p.katanaciStikeri = locks;
			GameObject nav = Obj("Navigacija", s).At(0, -4.2f);
			p.nav = new GameObject[10];
			// Ten navigation dots, 0.4 apart from x = -2. Each dot starts with its empty mark
			// shown and its full mark hidden.
			for (int i = 0; i < 10; i++) { p.nav[i] = Obj("Nav" + i, nav).At(-2 + 0.4f * i, 0); Obj("NavPrazno", p.nav[i]); Obj("NavPuno", p.nav[i], false); }
			p.paletaCetkiCeneTXT = new[] { Text("CenaPalete", s) };
			p.paletaPatternCeneTXT = new[] { Text("CenaPaterna", s) };
			p.stickerCeneTXT = new[] { Text("CenaStikera", s) };
			p.backGroundPart = Sprite2D("PaletaPozadina", s);
			p.penColors = new Color32[100];
			// 100 colours, one for each of the 100 pen-palette pens made above.
			for (int i = 0; i < 100; i++) p.penColors[i] = PenColor(i);
			p.spritePattern = pattern;
			p.spritePatternMat = Mat("PatternMat");
			p.StickerContainer = stickers;
			p.shopEkran = shop;
			// The bucket's colour sprite sits on the bucket button, and the paint control is given
			// that sprite's object.
			SpriteRenderer bucket = Sprite2D("BucketBoja", made[7]);
			pc.bucketObject = bucket.gameObject;
		}
	}
}
