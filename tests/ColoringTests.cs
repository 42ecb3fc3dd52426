using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// The coloring book (scene 12), played through the host's builder and Player input. Pictures are the host's
// placeholders: 512×512, a black frame and cross making four quadrants, and a ring around a disc centred on (384, 384).
public class ColoringTests : TestScene
{
	static readonly Color32 White = new Color32(255, 255, 255, 255), Black = new Color32(0, 0, 0, 255);

	// Starts the game, sets COINS (after the first run gave its 500), opens the coloring book.
	void Book(int coins = -1)
	{
		Launch();
		if (coins >= 0) PlayerPrefs.SetInt("brojKoina", coins);
		Engine.LoadSceneNow(12);
		Engine.Frames(3);
		Player.Wait(0.3f);
	}

	static void Open(string box) { Player.Click(box); Player.Wait(1); }
	static void Tap(string name) { Player.Click(name); Player.Wait(0.5f); }
	static Color32 Pixel(int x, int y) { return ((Texture2D)GameObject.Find("PaintPlane").GetComponent<MeshRenderer>().sharedMaterial.mainTexture).GetPixel(x, y); }
	static Color32 Pen(int i) { return GameObject.Find("PaintScreen").GetComponent<PaintScreen>().penColors[i]; }
	static bool Near(Vector3 p, float x, float y) { return Mathf.Abs(p.x - x) < 0.01f && Mathf.Abs(p.y - y) < 0.01f; }
	static Color32 FilePixel(string file, int x, int y) { Texture2D t = new Texture2D(2, 2); t.LoadImage(File.ReadAllBytes(file)); return t.GetPixel(x, y); }

	[Fact]
	public void LibraryPagesOpensAndUnlocksPictures()
	{
		Book(120);
		Transform content = GameObject.Find("SliderHolder").transform;
		Player.Drag("PaintsBoxes8", "PaintsBoxes2");
		Assert.True(content.localPosition.y > 100, "the drag scrolls the library down to later pictures");
		Assert.True(Active("LibraryScreen"));
		Assert.Equal("100", GameObject.Find("PaintsBoxes7/Cena/CenaText").GetComponent<TextMesh>().text);

		Player.Click("PaintsBoxes15"); // 175 coins: refused, the coin shop opens, without a video to watch
		Assert.True(Active("6ShopZaCoinsEkran"));
		Assert.False(Active("VideoCoinsDugme"));
		Assert.False(PlayerPrefs.HasKey("unlocked15"));
		Player.Click("xDugmeShop");
		Assert.True(Active("LibraryScreen"));

		Open("PaintsBoxes6"); // 100 coins: bought and opened
		Assert.True(PlayerPrefs.HasKey("unlocked6"));
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(Active("PaintScreen"));
		Assert.Equal(6, ScreensControl.textureNum);
		Assert.Equal(Black, Pixel(256, 100));
		Assert.Equal(White, Pixel(384, 384));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PaintToolsColorTheRegionsAndUndoAndResetTakeThemBack()
	{
		Book();
		Open("PaintsBoxes0");
		Player.ClickAt("PaintPlaneCol@0.75,0.75"); // bucket on the disc
		Player.Wait(0.5f);
		Assert.Equal(Pen(6), Pixel(384, 384));
		Assert.Equal(Pen(6), Pixel(384, 440));
		Assert.Equal(White, Pixel(300, 300)); // outside the ring
		Assert.Equal(Black, Pixel(384, 302)); // the ring itself

		Player.Click("BrushButton");
		Player.Click("Pen2");
		Player.DragAt("PaintPlaneCol@0.1,0.25", "PaintPlaneCol@0.4,0.25");
		Player.Wait(0.5f);
		Assert.Equal(Pen(2), Pixel(128, 128));
		Assert.Equal(White, Pixel(128, 180));

		Player.Click("WatterColorButton");
		Player.DragAt("PaintPlaneCol@0.6,0.25", "PaintPlaneCol@0.9,0.25");
		Player.Wait(0.5f);
		Assert.NotEqual(White, Pixel(384, 128));
		Assert.Equal(White, Pixel(384, 200));

		Player.Click("PatternButton");
		Player.ClickAt("PaintPlaneCol@0.25,0.75");
		Player.Wait(0.5f);
		Assert.NotEqual(White, Pixel(128, 384));
		Assert.NotEqual(White, Pixel(200, 384));
		Assert.NotEqual(Pixel(128, 384), Pixel(200, 384)); // two colours of the checks

		Player.Click("EraseButton");
		Player.ClickAt("PaintPlaneCol@0.75,0.75");
		Player.Wait(0.5f);
		Assert.Equal(White, Pixel(384, 384));
		Player.Click("UndoButton");
		Player.Wait(1);
		Assert.Equal(Pen(6), Pixel(384, 384));

		Player.Click("ResetButton");
		Assert.True(Active("AreYouSureDialog"));
		Player.Click("YesButton");
		Player.Wait(1);
		Assert.Equal(White, Pixel(384, 384));
		Assert.Equal(White, Pixel(128, 128));
		Assert.Equal(White, Pixel(128, 384));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void StickersArePlacedMovedAndKeptOnThePicture()
	{
		Book();
		Open("PaintsBoxes0");
		Player.Click("StickerButton");
		Player.Click("Pen3");
		Assert.True(Near(GameObject.Find("Sticker1").transform.position, 0, 0));
		Player.DragAt("Sticker1", "PaintPlaneCol@0.75,0.25");
		Assert.True(Near(GameObject.Find("Sticker1").transform.position, 2.5f, -2.5f));

		Tap("BackButton");
		Player.Wait(0.5f);
		Color32 sticker = FilePixel(Path.Combine(DataDir, "ProgressSticker/Photo0.png"), 384, 128);
		Assert.NotEqual(White, sticker);
		Open("PaintsBoxes0");
		Transform kept = GameObject.Find("StickerContainer").transform.GetChild(0);
		Assert.True(Near(kept.position, 2.5f, -2.5f));
		Assert.Equal("3", kept.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ProgressComesBackShareHandsTheImageOnAndBackGoesHome()
	{
		Book();
		Open("PaintsBoxes0");
		Player.ClickAt("PaintPlaneCol@0.75,0.75");
		Player.Wait(0.5f);
		Tap("BackButton");
		Player.Wait(0.5f);
		Assert.True(PlayerPrefs.HasKey("progres0"));
		Open("PaintsBoxes0");
		Color32 fill = Pen(6);
		Assert.Equal(fill, Pixel(384, 384));

		AndroidJavaObject.Calls.Clear();
		Tap("ShareButton");
		Player.Wait(0.5f);
		Assert.True(Active("ShareScreen"));
		Player.Click("ShareImageButton");
		string image = Path.Combine(Application.persistentDataPath, "Finished/Photo0.png");
		Assert.Contains("currentActivity.DefaultShareSlike(" + image + ")", AndroidJavaObject.Calls);
		Assert.Equal(fill, FilePixel(image, 384, 384));

		Tap("BackButton"); // the share screen goes back to the library, whose back goes to the small pet's house
		Tap("BackButton");
		Player.Wait(0.5f);
		Assert.Equal(24, Engine.LoadedScene);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PalettesPatternSetsAndStickerSetsAreBoughtWithCoins()
	{
		Book(400);
		Open("PaintsBoxes0");
		for (int i = 0; i < 4; i++) Player.Click("RightArrowButton"); // the first locked palette
		Assert.True(Active("PalletCetke4/Katanac"));
		Player.Click("Pen40");
		Assert.True(PlayerPrefs.HasKey("PalletBPS4"));
		Assert.False(Active("PalletCetke4/Katanac"));
		Player.Click("Pen41");
		Assert.Equal(Pen(41), GameObject.Find("PaintControl").GetComponent<PaintControlLogic>().fill_color);

		Player.Click("PatternButton");
		Player.Click("RightArrowButton");
		Player.Click("Pen12");
		Assert.True(PlayerPrefs.HasKey("Pattern1"));
		Player.Click("StickerButton");
		Player.Click("RightArrowButton");
		Player.Click("Pen9");
		Assert.True(PlayerPrefs.HasKey("Sticker1"));
		Assert.Equal(400 - 100 - 99 - 101, PlayerPrefs.GetInt("brojKoina"));

		Player.Click("RightArrowButton"); // the next set costs 201: refused, the shop opens
		Player.Click("Pen16");
		Assert.False(PlayerPrefs.HasKey("Sticker2"));
		Assert.True(Active("6ShopZaCoinsEkran"));
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Engine.Exceptions);
	}

	// Each picture's lock as the library shows it: free, by level, by coins with its price, premium.
	[Fact]
	public void LibraryShowsEachKindOfLock()
	{
		Book();
		Assert.False(Active("PaintsBoxes0/Cena"));
		Assert.True(Active("PaintsBoxes18/LockLevel"));
		Assert.Equal("Unlocks at level 5", GameObject.Find("PaintsBoxes18/Cena/CenaText").GetComponent<TextMesh>().text);
		Assert.True(Active("PaintsBoxes6/LockCoins"));
		Assert.Equal("175", GameObject.Find("PaintsBoxes15/Cena/CenaText").GetComponent<TextMesh>().text);
		Assert.True(Active("PaintsBoxes24/LockPremium"));
		Assert.Equal("Premium", GameObject.Find("PaintsBoxes24/Cena/CenaText").GetComponent<TextMesh>().text);

		PlayerPrefs.SetInt("TrenutniLevel", 5); // reaching the level opens the picture with no charge
		Player.Click("PaintsBoxes18");
		Assert.True(PlayerPrefs.HasKey("unlocked18"));
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
	}

	// Picture 14 unlocks a living-room wallpaper when bought; its first share shows the room-decor notice.
	[Fact]
	public void Picture14UnlocksAWallpaperAndItsFirstShareShowsTheDecorNotice()
	{
		Book();
		Open("PaintsBoxes14");
		Assert.True(PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving0", false, 6)[1]);
		Tap("ShareButton");
		Player.Wait(0.5f);
		Assert.True(Active("ZaRoomDecorEkran"));
		Player.Click("tapToContinue");
		Assert.True(Active("ShareScreen"));
		Tap("BackButton");
		Open("PaintsBoxes14");
		Tap("ShareButton");
		Player.Wait(0.5f);
		Assert.True(Active("ShareScreen"));
		Assert.Equal(2, Directory.GetFiles(Path.Combine(DataDir, "Finished")).Length);
	}

	// Undo with no step and a reset answered "No" leave the picture as it is.
	[Fact]
	public void UndoWithoutStepsAndResetAnsweredNoKeepThePicture()
	{
		Book();
		Open("PaintsBoxes0");
		Player.Click("UndoButton");
		Player.Wait(1);
		Assert.Equal(White, Pixel(384, 384));
		Assert.Equal(Black, Pixel(256, 100));
		Player.ClickAt("PaintPlaneCol@0.75,0.75");
		Player.Wait(0.5f);
		Player.Click("ResetButton");
		Player.Click("NoButton");
		Player.Wait(1);
		Assert.False(Active("AreYouSureDialog"));
		Assert.Equal(Pen(6), Pixel(384, 384));
		Player.ClickAt("PaintPlaneCol@0.25,0.25"); // painting works again once the dialog is gone
		Player.Wait(0.5f);
		Assert.Equal(Pen(6), Pixel(128, 128));
	}
}
