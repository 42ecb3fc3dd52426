/*
 * Runs the toolbar and palettes of the coloring screen. Input is read by a raycast from HudCamera:
 * a press and a release on the same named object count as a click, and a drag that ends on a
 * different pen object counts as a swipe that changes the palette page. Five mode flags (bucket,
 * brush, watercolor, pattern, sticker) decide which holder of pens is shown and which
 * PaintControlLogic function runs, and each mode method sets the flags as a group. Paid pages are
 * checked against PlayerPrefs keys and bought with coins through ScreensControl. OnDisable writes
 * the active mode to PlayerPrefs, and OnEnable restores it.
 */
#pragma warning disable 162, 108

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using ArabicSupport;

public class PaintScreen : MonoBehaviour {

    /// <summary>
    /// Every click and swipe is resolved against colliders seen through this camera in
    /// RaycastFunct2DCamera.
    /// </summary>
    public Camera HudCamera;

    /// <summary>
    /// Its x scale is set once in Awake from the screen aspect ratio.
    /// </summary>
    public Transform footer;

    //Srushor palleta pero i olovke
    public Transform HolderSlider;

    //Srushol palleta Ceci
    public Transform CetkaSlider;

    //Srushol palleta Sprejevi
    public Transform SprejSlider;

    //Srushol palleta za Paterni
    public Transform PatternSlider;

    //Srushol palleta za Stikeri
    public Transform StickerSlider;

    //bool za palleta Srushanje
    private bool setPalet = false;

    //Idle pozicija za Slajder
    private float IdlePosition;

    //Idle pozicija za Slajder Paterni
    private float IdlePositionPat;

    //Idle pozicija za Slajder Stikeri
    private float IdlePositionSticker;
    //Link kon Screen Control i Skriptite za OLOVKA I BOJA

    public ScreensControl screenControl;

    /// <summary>
    /// Receives the color, the tool choice, and the undo, reset, save and share calls; this class
    /// never paints by itself.
    /// </summary>
    public PaintControlLogic paintControl;

    public DialogsControl dialogCon;

    /// <summary>
    /// Found by object name in OnEnable and may stay null, so every use is guarded.
    /// </summary>
    private CommunicationColoringPages com;

    /// <summary>
    /// Found by object name in OnEnable and may stay null, so every sound call is guarded.
    /// </summary>
    private SoundControl soundCtrl;

    /// <summary>
    /// Each mode method sets all five holders, leaving only its own holder active.
    /// </summary>
    public GameObject HolderOlovke;

    public GameObject HolderCetke;

    public GameObject HolderSprej;

    public GameObject HolderPattern;

    public GameObject HolderSticker;
    //Rezultat od raycast za 2D kamera

    private string rez2dKamera = string.Empty;

    //Zadnja otvorena olovka od pallata za cetka oboj i sprejevi
    private int PenLastOpen = 6;

    //Zadnja otvorena olovka od pallata za paterni
    private int PenPatternLastOpen = 5;

    //Zadnja otvorena olovka od pallata za stikeri
    private int PenStickerLastOpen = 3;

    //Bool za alatki
    private bool BucketModeBool;

    private bool BrushModeBool;

    private bool WaterColorModeBool;

    private bool PatternModeBool;

    private bool StickerModeBool;

    /// <summary>
    /// Set on top of a mode flag, not instead of it: EraseButton leaves the mode flags as they
    /// were, so CheckAndSetActiveMod can return to that mode.
    /// </summary>
    private bool EraseModeBool;

    //Svajp za celiot container, bool za music

    private bool music;

    /// <summary>
    /// Pointer positions in pixels at press and release; the press position is kept only when the
    /// press lands on a pen.
    /// </summary>
    private Vector3 StartMousePos, EndMousePos;

    /// <summary>
    /// Cached in Start; one fifth of it is the swipe threshold in IspitivanjeSvajpa.
    /// </summary>
    private float ScreenWidth;

    public GameObject shopEkran;

    /// <summary>
    /// Index 0 is shown while music is on, index 1 while it is off.
    /// </summary>
    public GameObject[] musicOnOff;

    //Zadnja aktivna boja, trgnam ja od bucket-ot, i raspred na drugite funckionalnosti

    private Color32 lastActiveColor;
    //Background za patterns i sms za pashta

    public SpriteRenderer backGroundPart;

    //Katanci za pallatite za alatki

    public GameObject[] katanaciBucket, katanaciSpray, katanaciPen;

    //Katanci za pallata za paterni

    public GameObject[] katanaciPatterns;

    //Katanci za pallata za Stikeri

    public GameObject[] katanaciStikeri;

    //Ceni za pallatite za alatki

    public TextMesh[] paletaCetkiCeneTXT;

    //Ceni za pallata za paterni

    public TextMesh[] paletaPatternCeneTXT;

    //Ceni za pallata za Stikeri

    public TextMesh[] stickerCeneTXT;

    //Nav buttoni

    public GameObject[] nav;

    //Counter za swipe navigation paleta za Pen i Paterni

    int arrowCount = 0;

    /// <summary>
    /// Current pattern page, kept between 0 and patternPallet.Length − 1 by the swipe methods; page
    /// 0 is free.
    /// </summary>
    int arrowCountPat = 0;

    /// <summary>
    /// Current sticker page, kept between 0 and stickerPallet.Length − 1; page 0 is free.
    /// </summary>
    int arrowCountSticker = 0;

    //Olovki gameobjs.

    public GameObject[] pens;

    //Cetki gameobjs.

    public GameObject[] cetke;

    //Sprejevi gameobjs.

    public GameObject[] sprejevi;

    //Patterns gameobjs.

    public GameObject[] patterns;

    //Stikers gameobjs.

    public GameObject[] stickers;

    //pallet od pens, cetki, sprejevi

    public Transform[] palletPen;

    /// <summary>
    /// Moved in step with palletPen by CheckPalletPosition, with the same x window and step.
    /// </summary>
    public Transform[] palletCetke;

    /// <summary>
    /// Wrapped the same way as palletPen and palletCetke.
    /// </summary>
    public Transform[] sprejPallet;

    //Paleta od patterns

    public Transform[] patternPallet;

    //Paleta od stikers

    public Transform[] stickerPallet;

    //Ceni za iapp

    private int[] patternPrice = new int[] {
        99, 199
    };

    /// <summary>
    /// Pen pages 0 to 3 are free, so page N costs palletPrice[N − 4]. For example, page 5 costs
    /// 110, and the six entries cover pages 4 to 9.
    /// </summary>
    private int[] palletPrice = new int[] {
        100, 110, 120, 130, 140, 150
    };

    /// <summary>
    /// Indexed by sticker page minus one: page 1 costs 101 and page 3 costs 301.
    /// </summary>
    private int[] stickerPrice = new int[] {
        101, 201, 301, 401
    };

    //Tekst za animacija                  
    public GameObject text14poz;

    /// <summary>
    /// ContinueToShareScren shows only one of text14poz and text15poz, the one matching the current
    /// texture.
    /// </summary>
    public GameObject text15poz;

    //Slika za Patterns

    public SpriteRenderer spritePattern;

    /// <summary>
    /// Its RepeatX and RepeatY floats are set from xTile and yTile whenever a pattern is chosen.
    /// </summary>
    public Material spritePatternMat;

    /// <summary>
    /// Parent of every sticker spawned by SetActiveSticker and AddSavedStickers.
    /// </summary>
    public GameObject StickerContainer;

    //Counter za ime na StickerContainer

    private float counterName = 0;

    //Patterns scale factor

    float[] xTile = new float[] {
        //0-9
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        //10-19
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        //20-29
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f,
        7f
    };

    /// <summary>
    /// xTile and yTile hold one repeat value per pattern index, 30 entries each, so an index passed
    /// to SetUpPatternTexture has to stay below 30.
    /// </summary>
    float[] yTile = new float[] {
        //0-9
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        //10-19
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        //20-29
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f,
        6f
    };

    //String za cuvanje na buttons

    string pom = string.Empty;

    //niza od Stikeri

    Vector3[] stickerArray2;
    //Buttons

    public GameObject[] buttons;

    /// <summary>
    /// Indexed by pen number. SetUpPenColor tints pen i with penColors[i], and ClickOnPen sets the
    /// paint color from the same index, so this array must be at least as long as pens.
    /// </summary>
    public Color32[] penColors;

    void OnEnable() {
        
        // Only one of these keys can exist, because OnDisable deletes all five before writing one.
        // When none is present, such as on the first run or after Share cleared every flag, the
        // final branch falls back to bucket mode.
        if (PlayerPrefs.HasKey("bucketMode")) {
            Debug.Log("Bio je bucket mode");
            BucketMode();
            SetActivePen(PenLastOpen);
        } 
        else if (PlayerPrefs.HasKey("patternMode")) {
            Debug.Log("Bio je patternMode");
            Pattern();
            SetActivePen(PenPatternLastOpen);
        } 
        else if (PlayerPrefs.HasKey("brushMode")) {
            Debug.Log("Bio je brushMode");
            BrushMode();
            SetActivePen(PenLastOpen);
        } 
        else if (PlayerPrefs.HasKey("sprejMode")) {
            Debug.Log("Bio je sprejMode");
            WaterColor();
            SetActivePen(PenLastOpen);
        } 
        else if (PlayerPrefs.HasKey("stikerMode")) {
            Debug.Log("Bio je stikerMode");
            // This branch calls no SetActivePen, so restoring sticker mode selects and spawns no
            // sticker. The clearing call runs before StickerMod sets its flag, so it acts on
            // whichever mode flags were set before.
            SetAllPensToInActive();
            StickerMod();
        } 
        else {
            Debug.Log("Bio je bucket mode ostalo");
            BucketMode();
            SetActivePen(PenLastOpen);
        }
        
        // Both lookups have to come before ToogleMusic, which starts or stops the music loop
        // through soundCtrl.
        if (GameObject.Find("CommunicationColoringPages") != null) {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null) {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        screenControl.DestroyInActiveScreens();
        // Started by name so that OnDisable can stop it with the string overload of StopCoroutine.
        StartCoroutine("EnableBanner");
        // A missing MuzikaOn key counts as on; ToogleMusic stores 1 for on and 2 for off.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
            music = true;
        } 
        else {
            music = false;
        }
        ToogleMusic();
    }

    /// <summary>
    /// Shows the banner two seconds after the screen opens, if the communication object was found;
    /// OnDisable stops it if the screen closes before then.
    /// </summary>
    IEnumerator EnableBanner() {
        yield return new WaitForSeconds(2f);
        if (com != null) {
            com.TurnOnBanner();
        }
    }

    /// <summary>
    /// Records the active mode so the next OnEnable reopens it. Erase mode is never stored on its
    /// own; the mode flag still set under it is saved instead, and after Share no flag is set, so
    /// nothing is written.
    /// </summary>
    void OnDisable() {
        if (com != null) {
            com.TurnOffBanner();
        }
        StopCoroutine("EnableBanner");
        PlayerPrefs.DeleteKey("bucketMode");
        PlayerPrefs.DeleteKey("patternMode");
        PlayerPrefs.DeleteKey("brushMode");
        PlayerPrefs.DeleteKey("sprejMode");
        PlayerPrefs.DeleteKey("stikerMode");
        if (BucketModeBool) {
            PlayerPrefs.SetString("bucketMode", "sss");
        } 
        else if (PatternModeBool) {
            PlayerPrefs.SetString("patternMode", "sss");
        } 
        else if (BrushModeBool) {
            PlayerPrefs.SetString("brushMode", "sss");
        } 
        else if (WaterColorModeBool) {
            PlayerPrefs.SetString("sprejMode", "sss");
        } 
        else if (StickerModeBool) {
            PlayerPrefs.SetString("stikerMode", "sss");
        }
    }

    /// <summary>
    /// Awake runs before the first OnEnable, so the pens are tinted and the footer is sized before
    /// a mode is restored.
    /// </summary>
    void Awake() {
        SetUpFooterScale();
        SetUpPenColor();
    }

    // Use this for initialization
    void Start() {
        // Start runs once, after the first OnEnable has already restored a mode.
        backGroundPart.gameObject.SetActive(true);
        IdlePosition = 0;
        IdlePositionPat = 0;
        IdlePositionSticker = 0;
        arrowCount = 0;
        arrowCountPat = 0;
        arrowCountSticker = 0;
        ScreenWidth = Screen.width;
        // Pen 6 is the starting color, matching the PenLastOpen default of 6. Because this runs
        // after the first OnEnable, it replaces the color the restored mode passed to SetColor.
        paintControl.SetColor(penColors[6]);
        lastActiveColor = penColors[6];
        paintControl.AddColorsToList();
    }

    /// <summary>
    /// Scales the footer width linearly with the aspect ratio. At 16:9 (about 1.778) the scale is
    /// 131.25238 × 1.778 − 21.02522 ≈ 212.3, and at 4:3 (1.333) it is about 154.0. The float casts
    /// keep the ratio from using integer division.
    /// </summary>
    void SetUpFooterScale() {
        float smer = (float)Screen.width / (float)Screen.height;
        float scale = 131.25238f * smer - 21.02522f;
        footer.localScale = new Vector3(scale, (float)footer.localScale.y, (float)footer.localScale.z);
    }

    void Update() {
        // While the Chartboost flag is set, Escape asks the Komunikacija object to close it.
        // Otherwise Escape saves progress, unless a dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } 
            else if (!DialogsControl.dialogActive) {
                paintControl.SaveCurrentProgress();
            }
        } 
        else if (Input.GetKeyUp(KeyCode.S)) {
            paintControl.SaveFile(ScreensControl.textureNum);
        }
        // Runs on every frame while a page slide is in progress, including frames with a press or
        // a release.
        if (setPalet) {
            CheckPalletPosition();
        }
        // A press records the name of the object under the pointer. The start of a swipe is
        // recorded only when the press lands on a pen.
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Pen")) {
                StartMousePos = Input.mousePosition;
            }
            if (rez2dKamera.Contains("Button")) {
                ButtonAnim(rez2dKamera, 0);
            }
        } 
        else if (Input.GetMouseButtonUp(0)) {
            // A release over the same object is a click. A release over a different pen is tested
            // as a swipe, and a release anywhere else does neither.
            string tezok = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == tezok) {
                ClickOn(tezok);
            } 
            else if (tezok.Contains("Pen")) {
                CheckSwipe();
            }
            // Passes the pressed name, so the button that was pressed gets released even if the
            // pointer has moved off it.
            ButtonAnim(rez2dKamera, 1);
        } 
        else if (setPalet) {
            if (PatternModeBool) {
                PatternSlider.localPosition = Vector3.Lerp(PatternSlider.localPosition, new Vector3(IdlePositionPat, PatternSlider.localPosition.y, PatternSlider.localPosition.z), Time.deltaTime * 5f);
                if (Mathf.Abs(PatternSlider.localPosition.x - IdlePositionPat) < 0.01f) {
                    setPalet = false;
                } 
                else {
                    setPalet = true;
                }
            } 
            else if (StickerModeBool) {
                StickerSlider.localPosition = Vector3.Lerp(StickerSlider.localPosition, new Vector3(IdlePositionSticker, StickerSlider.localPosition.y, StickerSlider.localPosition.z), Time.deltaTime * 5f);
                if (Mathf.Abs(StickerSlider.localPosition.x - IdlePositionSticker) < 0.01f) {
                    setPalet = false;
                } 
                else {
                    setPalet = true;
                }
            } 
            else {
                // The three pen-like sliders move together, and only HolderSlider is tested for
                // arrival.
                HolderSlider.localPosition = Vector3.Lerp(HolderSlider.localPosition, new Vector3(IdlePosition, HolderSlider.localPosition.y, HolderSlider.localPosition.z), Time.deltaTime * 5f);
                CetkaSlider.localPosition = Vector3.Lerp(CetkaSlider.localPosition, new Vector3(IdlePosition, CetkaSlider.localPosition.y, CetkaSlider.localPosition.z), Time.deltaTime * 5f);
                SprejSlider.localPosition = Vector3.Lerp(SprejSlider.localPosition, new Vector3(IdlePosition, SprejSlider.localPosition.y, SprejSlider.localPosition.z), Time.deltaTime * 5f);
                if (Mathf.Abs(HolderSlider.localPosition.x - IdlePosition) < 0.01f) {
                    setPalet = false;
                } 
                else {
                    setPalet = true;
                }
            }
        }
    }
    /// <summary>
    /// Reloads the active scene by name.
    /// </summary>
    public void ContinueToLibraryScren() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// True when the horizontal travel is more than a fifth of the screen width in either
    /// direction; on a screen 1080 pixels wide that means more than 216 pixels.
    /// </summary>
    bool IspitivanjeSvajpa() {
        if (StartMousePos.x - EndMousePos.x > ScreenWidth / 5) {
            return true;
        } 
        else if (StartMousePos.x - EndMousePos.x < -ScreenWidth / 5) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// A finger moving left (start x larger than end x) goes to the next page, and a finger moving
    /// right goes to the previous one. Once IspitivanjeSvajpa passes and the first test fails, the
    /// travel is below −ScreenWidth/5, so the second test holds.
    /// </summary>
    void CheckSwipe() {
        EndMousePos = Input.mousePosition;
        if (IspitivanjeSvajpa()) {
            //vo lev
            if (StartMousePos.x - EndMousePos.x > ScreenWidth / 5) {
                RightClickORSwipe();
            } 
            else if (StartMousePos.x - EndMousePos.x < ScreenWidth / 5) {
                LeftClickORSwipe();
            }
        }
    }
    /// <summary>
    /// Moves the current mode's palette forward one page. The page counter wraps to 0 past the last
    /// page, but the slider target keeps moving 7 units left without wrapping; CheckPalletPosition
    /// moves any page that leaves its x window to the other end. Example with three pattern pages:
    /// from page 2 the counter goes back to 0 while IdlePositionPat goes from −14 to −21.
    /// </summary>
    void RightClickORSwipe() {
        setPalet = true;
        if (PatternModeBool) {
            arrowCountPat += 1;
            IdlePositionPat -= 7f;
            if (arrowCountPat > patternPallet.Length - 1) {
                arrowCountPat = 0;
            }
            SetUpNavigation(arrowCountPat);
        } 
        else if (StickerModeBool) {
            arrowCountSticker += 1;
            IdlePositionSticker -= 7f;
            if (arrowCountSticker > stickerPallet.Length - 1) {
                arrowCountSticker = 0;
            }
            SetUpNavigation(arrowCountSticker);
        } 
        else {
            arrowCount += 1;
            IdlePosition -= 7f;
            if (arrowCount > palletPen.Length - 1) {
                arrowCount = 0;
            }
            SetUpNavigation(arrowCount);
        }
    }

    /// <summary>
    /// Mirror of RightClickORSwipe: from page 0 the counter wraps to the last page, and the slider
    /// target moves 7 units right.
    /// </summary>
    void LeftClickORSwipe() {
        setPalet = true;
        if (PatternModeBool) {
            arrowCountPat -= 1;
            IdlePositionPat += 7f;
            if (arrowCountPat < 0) {
                arrowCountPat = patternPallet.Length - 1;
            }
            SetUpNavigation(arrowCountPat);
        } 
        else if (StickerModeBool) {
            arrowCountSticker -= 1;
            IdlePositionSticker += 7f;
            if (arrowCountSticker < 0) {
                arrowCountSticker = stickerPallet.Length - 1;
            }
            SetUpNavigation(arrowCountSticker);
        } 
        else {
            arrowCount -= 1;
            IdlePosition += 7f;
            if (arrowCount < 0) {
                arrowCount = palletPen.Length - 1;
            }
            SetUpNavigation(arrowCount);
        }
    }
    
    void ClickOn(string boxName) {
        
        // Any non-empty name plays sound 0 before being dispatched.
        if (!string.IsNullOrEmpty(boxName) && soundCtrl != null) {
            soundCtrl.PustiZvuk(0);
        }
        // BackButton only saves progress; no branch of the chain below matches it.
        if (boxName == "BackButton") {
            paintControl.SaveCurrentProgress();
        }
        if (boxName == "MusicButton") {
            if (music) {
                music = false;
            } 
            else {
                music = true;
            }
            ToogleMusic();
        } 
        else if (boxName == "CoinsHolderDugme") {
            // Gives the shop this screen as its libraryScreen before screen 5 is enabled.
            shopEkran.GetComponent<ShopZaCoinsEkran>().libraryScreen = gameObject;
            screenControl.EnableScreen(5);
        } 
        else if (boxName.Contains("Pen")) {
            // Pens of every palette are named Pen followed by their index, and ClickOnPen parses
            // that index from the name.
            ClickOnPen(boxName);
        } 
        else if (boxName == "SettingsButton") {

        } 
        else if (boxName == "LeftArrowButton") {
            LeftClickORSwipe();
        } 
        else if (boxName == "RightArrowButton") {
            RightClickORSwipe();
        } 
        else if (boxName == "UndoButton") {
            Undo();
        } 
        else if (boxName == "ResetButton") {
            // Reset is not done here; dialog 0 is opened instead, and ResetImageFromDialog
            // performs the reset.
            dialogCon.EnableDialog(0);
        } 
        else if (boxName == "BucketButton") {
            BucketMode();
            SetActivePen(PenLastOpen);
        } 
        else if (boxName == "BrushButton") {
            BrushMode();
            SetActivePen(PenLastOpen);
        } 
        else if (boxName == "EraseButton") {
            EraseButton();
        } 
        else if (boxName == "ShareButton") {
            Share();
        } 
        else if (boxName == "PatternButton") {
            Pattern();
            SetActivePen(PenPatternLastOpen);
        } 
        else if (boxName == "WatterColorButton") {
            WaterColor();
            SetActivePen(PenLastOpen);
        } 
        else if (boxName == "StickerButton") {
            // No sticker is selected on entry; the clearing call runs after StickerMod sets its
            // flag, so it clears the sticker palette.
            StickerMod();
            SetAllPensToInActive();
        }
    }

    /// <summary>
    /// Applies the music flag: swaps the on/off icons, stores 1 or 2 under MuzikaOn, and sets the
    /// global AudioListener volume to 1 or 0, which silences every sound, not only the loop.
    /// </summary>
    void ToogleMusic() {
        if (music) {
            musicOnOff[0].SetActive(true);
            musicOnOff[1].SetActive(false);
            PlayerPrefs.SetInt("MuzikaOn", 1);
            AudioListener.volume = 1f;
            if (soundCtrl != null) {
                soundCtrl.PustiLoop(4);
            }
        } 
        else {
            musicOnOff[0].SetActive(false);
            musicOnOff[1].SetActive(true);
            PlayerPrefs.SetInt("MuzikaOn", 2);
            if (soundCtrl != null) {
                soundCtrl.ZaustaviLoop(4);
            }
            AudioListener.volume = 0f;
        }
    }

    void ClickOnPen(string arg) {
        // Expects three characters followed by an integer, so Pen42 gives 42; any other form makes
        // int.Parse throw.
        int num = int.Parse(arg.Substring(3));
        if (BucketModeBool || BrushModeBool || WaterColorModeBool) {
            // Colors below 40 are free. From 40 up, the pen page currently shown (arrowCount) must
            // have been bought, or the purchase flow starts.
            if (num < 40 || CheckIfPalletIsBought(arrowCount)) {
                paintControl.SetColor(penColors[num]);
                lastActiveColor = penColors[num];
                PenLastOpen = num;
                SetActivePen(num);
            } 
            else {
                OpenBuyFullGame("PalletBPS", arrowCount);
            }
        } 
        else if (PatternModeBool) {
            // Patterns below 10 are free; others need the current pattern page bought.
            if (num < 10 || CheckIfPatternIsBought(arrowCountPat)) {
                PenPatternLastOpen = num;
                SetActivePen(num);
            } 
            else {
                OpenBuyFullGame("Pattern", arrowCountPat);
            }
        } 
        else if (StickerModeBool) {
            // Stickers below 7 are free; others need the current sticker page bought.
            if (num < 7 || CheckIfStickerIsBought(arrowCountSticker)) {
                PenStickerLastOpen = num;
                SetActivePen(num);
            } 
            else {
                OpenBuyFullGame("Sticker", arrowCountSticker);
            }
        }
        // Tapping a pen while erasing returns to the previous mode, because EraseButton left that
        // mode's flag set.
        if (EraseModeBool) {
            CheckAndSetActiveMod();
        }
    }

    //Mode peramSet

    void CheckAndSetActiveMod() {
        // The mode methods and Share leave at most one of these flags set, so only one branch can
        // match.
        if (BucketModeBool) {
            BucketMode();
        } 
        else if (BrushModeBool) {
            BrushMode();
        } 
        else if (WaterColorModeBool) {
            WaterColor();
        } 
        else if (StickerModeBool) {
            StickerMod();
        } 
        else if (PatternModeBool) {
            Pattern();
        }
    }

    public void LockPallete(string arg, int num) {
        // Shows the lock overlay at half alpha and writes the page price into every price label.
        // If the PlayerPrefs key for the page exists, the padlocks are hidden and the overlay is
        // cleared again. Pen pages start at 4, so page 5 uses palletPrice[1] = 110 and padlock
        // index 1; pattern and sticker pages start at 1, so pattern page 2 costs patternPrice[1] =
        // 199.
        backGroundPart.color = new Color(backGroundPart.color.r, backGroundPart.color.g, backGroundPart.color.b, 0.5f);
        if (arg == "PalletBPS") {
            Debug.Log("Zakljucaj Paletu " + num);
            for (int i = 0; i < paletaCetkiCeneTXT.Length; i++) {
                paletaCetkiCeneTXT[i].text = palletPrice[num - 4].ToString();
            }
            if (PlayerPrefs.HasKey("PalletBPS" + num.ToString())) {
                katanaciBucket[num - 4].SetActive(false);
                katanaciSpray[num - 4].SetActive(false);
                katanaciPen[num - 4].SetActive(false);
                UnLockPallete();
            } 
            else {
                katanaciBucket[num - 4].SetActive(true);
                katanaciSpray[num - 4].SetActive(true);
                katanaciPen[num - 4].SetActive(true);
            }
        } 
        else if (arg == "Pattern") {
            Debug.Log("Zakljucaj Patterne paletu " + (num - 1));
            for (int i = 0; i < paletaPatternCeneTXT.Length; i++) {
                paletaPatternCeneTXT[i].text = patternPrice[num - 1].ToString();
            }
            if (PlayerPrefs.HasKey("Pattern" + num.ToString())) {
                katanaciPatterns[num - 1].SetActive(false);
                UnLockPallete();
            } 
            else {
                katanaciPatterns[num - 1].SetActive(true);
            }
        } 
        else if (arg == "Sticker") {
            Debug.Log("Zakljucaj Sticker sve " + (num - 1));
            for (int i = 0; i < stickerCeneTXT.Length; i++) {
                stickerCeneTXT[i].text = stickerPrice[num - 1].ToString();
            }
            if (PlayerPrefs.HasKey("Sticker" + num.ToString())) {
                katanaciStikeri[num - 1].SetActive(false);
                UnLockPallete();
            } 
            else {
                katanaciStikeri[num - 1].SetActive(true);
            }
        } 
        else {
            UnLockPallete();
        }
    }

    public void UnLockPallete() {
        // Hides the overlay by setting alpha to 0 while keeping its color.
        backGroundPart.color = new Color(backGroundPart.color.r, backGroundPart.color.g, backGroundPart.color.b, 0f);
    }

    void OpenBuyFullGame(string arg, int num) {
        // If BuyWithCoins succeeds, stores the purchase key that LockPallete and the CheckIf
        // methods look for, then hides the padlocks. If it fails, plays sound 5 and opens the coin
        // shop (screen 5) with this screen as its libraryScreen. Prices and padlocks use the same
        // page offsets as LockPallete.
        if (arg == "PalletBPS") {
            
            if (screenControl.BuyWithCoins(palletPrice[num - 4])) {
                Debug.Log("Kupljena PalletBPS " + num);
                PlayerPrefs.SetString("PalletBPS" + num.ToString(), "sss");
                katanaciBucket[num - 4].SetActive(false);
                katanaciSpray[num - 4].SetActive(false);
                katanaciPen[num - 4].SetActive(false);
                UnLockPallete();
            } 
            else {
                if (soundCtrl != null) {
                    soundCtrl.PustiZvuk(5);
                }
                shopEkran.GetComponent<ShopZaCoinsEkran>().libraryScreen = gameObject;
                screenControl.EnableScreen(5);
            }
        } 
        else if (arg == "Pattern") {
            Debug.Log("Kupujem Pattern " + (num - 1));
            if (screenControl.BuyWithCoins(patternPrice[num - 1])) {
                PlayerPrefs.SetString("Pattern" + num.ToString(), "sss");
                katanaciPatterns[num - 1].SetActive(false);
                UnLockPallete();
                PenPatternLastOpen = num;
                SetActivePen(num);
            } 
            else {
                if (soundCtrl != null) {
                    soundCtrl.PustiZvuk(5);
                }
                shopEkran.GetComponent<ShopZaCoinsEkran>().libraryScreen = gameObject;
                screenControl.EnableScreen(5);
            }
        } 
        else if (arg == "Sticker") {
            Debug.Log("Kupujem Sticker " + (num - 1));
            if (screenControl.BuyWithCoins(stickerPrice[num - 1])) {
                PlayerPrefs.SetString("Sticker" + num.ToString(), "sss");
                katanaciStikeri[num - 1].SetActive(false);
                UnLockPallete();
            } 
            else {
                if (soundCtrl != null) {
                    soundCtrl.PustiZvuk(5);
                }
                shopEkran.GetComponent<ShopZaCoinsEkran>().libraryScreen = gameObject;
                screenControl.EnableScreen(5);
            }
        }
    }

    bool CheckIfStickerIsBought(int num) {
        Debug.LogWarning("Indeks Sticker " + num);
        // A sticker page counts as bought once any value is stored under Sticker plus the page
        // index; the stored value itself is never read.
        if (PlayerPrefs.HasKey("Sticker" + num.ToString())) {
            return true;
        }
        return false;
    }

    bool CheckIfPatternIsBought(int num) {
        Debug.LogWarning("Indeks Pattern " + num);
        // Same rule as the sticker check, using the key Pattern plus the page index.
        if (PlayerPrefs.HasKey("Pattern" + num.ToString())) {
            return true;
        }
        return false;
    }

    bool CheckIfPalletIsBought(int num) {
        Debug.LogWarning("Indeks PalletBPS " + num);
        // Same rule, using the key PalletBPS plus the pen page index, which is 4 or more for paid
        // pages.
        if (PlayerPrefs.HasKey("PalletBPS" + num.ToString())) {
            return true;
        }
        return false;
    }

    //Postavi navigacionite buttoni

    void SetUpNavigation(int arg) {
        // Marks the current page in the row of dots (child 0 is the plain dot, child 1 the
        // highlight), then locks or unlocks the palette. Patterns use the first three dots and
        // stickers the first four. Pen pages above 3 are paid, and so are pattern and sticker
        // pages above 0.
        if (PatternModeBool) {
            for (int i = 0; i < 3; i++) {
                nav[i].transform.GetChild(0).gameObject.SetActive(true);
                nav[i].transform.GetChild(1).gameObject.SetActive(false);
            }

            nav[arg].transform.GetChild(1).gameObject.SetActive(true);

            if (arg > 0) {
                LockPallete("Pattern", arg);
            } 
            else {
                UnLockPallete();
            }
        } 
        else if (StickerModeBool) {
            for (int i = 0; i < 4; i++) {
                nav[i].transform.GetChild(0).gameObject.SetActive(true);
                nav[i].transform.GetChild(1).gameObject.SetActive(false);
            }

            nav[arg].transform.GetChild(1).gameObject.SetActive(true);

            if (arg > 0) {
                LockPallete("Sticker", arg);
            } 
            else {
                UnLockPallete();
            }
        } 
        else {
            for (int i = 0; i < nav.Length; i++) {
                nav[i].transform.GetChild(0).gameObject.SetActive(true);
                nav[i].transform.GetChild(1).gameObject.SetActive(false);
            }

            nav[arg].transform.GetChild(1).gameObject.SetActive(true);

            if (arg > 3) {
                LockPallete("PalletBPS", arg);
            } 
            else {
                UnLockPallete();
            }
        }
    }

    //Postavi navigaciona

    void SetUpNavButtons(bool fullSlider) {
        // Shows every dot first. For patterns and stickers it then hides the dots beyond their
        // page count and moves the row to x −0.17 or −0.35; the full row sits at x 0.
        for (int i = 0; i < nav.Length; i++) {
            nav[i].SetActive(true);
        }
        if (fullSlider) {
            for (int i = 0; i < nav.Length; i++) {
                nav[i].SetActive(true);
            }

            nav[0].transform.parent.localPosition = new Vector3(0f, -4.176f, 0f);
        } 
        else if (PatternModeBool) {
            for (int i = 3; i < nav.Length; i++) {
                nav[i].SetActive(false);
            }

            nav[0].transform.parent.localPosition = new Vector3(-0.17f, -4.176f, 0f);
        } 
        else if (StickerModeBool) {
            for (int i = 4; i < nav.Length; i++) {
                nav[i].SetActive(false);
            }

            nav[0].transform.parent.localPosition = new Vector3(-0.35f, -4.176f, 0f);
        }
    }

    //Aktiviraj ja momentalnata olovka nashto e vo igra

    void SetActivePen(int arg) {
        // Clears the highlight on every item of the current palette, then marks item arg. Marking
        // sets the Animator's penPressed bool, shows child 1 and raises the sorting orders so the
        // item draws above its neighbours. Pattern mode also loads the pattern texture, and
        // sticker mode spawns a sticker.
        if (PatternModeBool) {
            for (int i = 0; i < patterns.Length; i++) {
                patterns[i].GetComponent<Animator>().SetBool("penPressed", false);
                patterns[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                patterns[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
                patterns[i].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
            patterns[arg].GetComponent<Animator>().SetBool("penPressed", true);
            patterns[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            patterns[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 10;
            patterns[arg].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 11;
            SetUpPatternTexture(arg);
        } 
        else if (StickerModeBool) {
            for (int i = 0; i < stickers.Length; i++) {
                stickers[i].GetComponent<Animator>().SetBool("penPressed", false);
                stickers[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                stickers[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                stickers[i].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                stickers[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            }
            stickers[arg].GetComponent<Animator>().SetBool("penPressed", true);
            stickers[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            stickers[arg].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 10;
            stickers[arg].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 8;
            stickers[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            // Each sticker selection adds a new sticker to the picture, so choosing the same one
            // twice gives two copies.
            SetActiveSticker(arg);
        } 
        else {
            // Pens, brushes and sprays share one index, so cetke and sprejevi must be at least as
            // long as pens.
            for (int i = 0; i < pens.Length; i++) {
                pens[i].GetComponent<Animator>().SetBool("penPressed", false);
                pens[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[i].GetComponent<Animator>().SetBool("penPressed", false);
                cetke[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                sprejevi[i].GetComponent<Animator>().SetBool("penPressed", false);
                sprejevi[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                cetke[i].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                cetke[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
            pens[arg].GetComponent<Animator>().SetBool("penPressed", true);
            pens[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            sprejevi[arg].GetComponent<Animator>().SetBool("penPressed", true);
            sprejevi[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            cetke[arg].GetComponent<Animator>().SetBool("penPressed", true);
            cetke[arg].transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            cetke[arg].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 10;
            cetke[arg].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 8;
            cetke[arg].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 9;
        }
    }

    //Set vse na in active

    void SetAllPensToInActive() {
        // Does the same reset as the first loop of SetActivePen, without marking anything
        // afterwards. Which palette it clears depends on the mode flag set at the moment of the
        // call.
        if (PatternModeBool) {
            for (int i = 0; i < patterns.Length; i++) {
                patterns[i].GetComponent<Animator>().SetBool("penPressed", false);
                patterns[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                patterns[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
                patterns[i].transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
        } 
        else if (StickerModeBool) {
            for (int i = 0; i < stickers.Length; i++) {
                stickers[i].GetComponent<Animator>().SetBool("penPressed", false);
                stickers[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                stickers[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                stickers[i].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                stickers[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 11;
            }
        } 
        else {
            for (int i = 0; i < pens.Length; i++) {
                pens[i].GetComponent<Animator>().SetBool("penPressed", false);
                pens[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[i].GetComponent<Animator>().SetBool("penPressed", false);
                cetke[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                sprejevi[i].GetComponent<Animator>().SetBool("penPressed", false);
                sprejevi[i].transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cetke[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
                cetke[i].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 6;
                cetke[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 7;
            }
        }
    }

    void CheckPalletPosition() {
        // Keeps the palette pages inside a window of world x positions by moving any page past an
        // edge along its own x axis by a fixed step. Patterns use 90 to 108 with a step of 21,
        // stickers 93 to 106 with 28, and the pen palettes 85 to 127 with 70. This lets paging
        // continue past the last page while the page counters wrap.
        if (PatternModeBool) {
            for (int i = 0; i < patternPallet.Length; i++) {
                if (patternPallet[i].position.x < 90f) {
                    patternPallet[i].Translate(21f, 0, 0);
                }

                if (patternPallet[i].position.x > 108f) {
                    patternPallet[i].Translate(-21f, 0, 0);
                }
            }
        } 
        else if (StickerModeBool) {
            for (int i = 0; i < stickerPallet.Length; i++) {
                if (stickerPallet[i].position.x < 93f) {
                    stickerPallet[i].Translate(28f, 0, 0);
                }

                if (stickerPallet[i].position.x > 106f) {
                    stickerPallet[i].Translate(-28f, 0, 0);
                }
            }
        } 
        else {
            for (int i = 0; i < palletPen.Length; i++) {
                if (palletPen[i].position.x < 85f) {
                    palletPen[i].Translate(70f, 0, 0);
                }

                if (palletPen[i].position.x > 127f) {
                    palletPen[i].Translate(-70f, 0, 0);
                }
            }
            for (int i = 0; i < palletCetke.Length; i++) {
                if (palletCetke[i].position.x < 85f) {
                    palletCetke[i].Translate(70f, 0, 0);
                }

                if (palletCetke[i].position.x > 127f) {
                    palletCetke[i].Translate(-70f, 0, 0);
                }
            }
            for (int i = 0; i < sprejPallet.Length; i++) {
                if (sprejPallet[i].position.x < 85f) {
                    sprejPallet[i].Translate(70f, 0, 0);
                }

                if (sprejPallet[i].position.x > 127f) {
                    sprejPallet[i].Translate(-70f, 0, 0);
                }
            }
        }
    }

    //iconica za Underer

    void Undo() {
        paintControl.undoFunction();
    }

    //Restartiraj ja slikata

    public void ResetImageFromDialog() {
        paintControl.resetFunction();
    }

    //Modovi metodi odvoj za da setiram aktive pravilno i deaktiv pensovi

    //Bucket

    void BucketMode() {
        // Each mode method sets its own flag, clears the other five, shows only its holder,
        // refreshes the dots and the lock, and hands the tool to PaintControlLogic. Bucket, brush
        // and watercolor share arrowCount and resend lastActiveColor, so the chosen color carries
        // over between them.
        Debug.Log("BucketMode");
        BucketModeBool = true;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;
        // The full row of dots, since pen pages use all of nav.
        SetUpNavButtons(true);
        SetUpNavigation(arrowCount);
        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(true);
        SetActiveButton(2);
        paintControl.SetColor(lastActiveColor);
        paintControl.bucketFunction();
    }

    //Olovka

    void BrushMode() {
        Debug.Log("BrushMode");
        BucketModeBool = false;
        BrushModeBool = true;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;
        SetUpNavButtons(true);
        SetUpNavigation(arrowCount);
        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(true);
        HolderCetke.SetActive(false);
        SetActiveButton(3);
        paintControl.SetColor(lastActiveColor);
        paintControl.brushFunction();
    }

    //Brisi

    void EraseButton() {
        // Leaves the mode flags untouched, so the shown palette stays and a pen tap returns to
        // that mode through CheckAndSetActiveMod.
        Debug.Log("EraseButton");
        EraseModeBool = true;
        SetAllPensToInActive();
        SetActiveButton(4);
        paintControl.eraseFunction();
    }

    //Shareaj

    void Share() {
        // Clears every flag. If the screen is disabled before a mode is chosen again, OnDisable
        // stores no mode and OnEnable falls back to bucket.
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;
        paintControl.shareFunction();
    }
    public void ContinueToShareScren() {
        // For textures 14 and 15, the animation screen (6) opens the first time only, showing the
        // matching text. A PlayerPrefs key per texture records that it was shown, and later calls
        // go to screen 2 like every other texture.
        if (ScreensControl.textureNum == 14) {
            if (!PlayerPrefs.HasKey("animcija" + 14.ToString())) {
                PlayerPrefs.SetString("animcija" + 14.ToString(), "sss");

                text14poz.SetActive(true);
                text15poz.SetActive(false);
                OpenAnimScreen();
            } 
            else {
                ReturnToShareScreen();
            }
        } 
        else if (ScreensControl.textureNum == 15) {
            if (!PlayerPrefs.HasKey("animcija" + 15.ToString())) {
                PlayerPrefs.SetString("animcija" + 15.ToString(), "sss");
                text14poz.SetActive(false);
                text15poz.SetActive(true);
                OpenAnimScreen();
            } 
            else {
                ReturnToShareScreen();
            }
        } 
        else {
            ReturnToShareScreen();
        }

    }
    public void OpenAnimScreen() {
        screenControl.EnableScreen(6);
    }

    public void ReturnToShareScreen() {
        screenControl.EnableScreen(2);
    }

    public void OpenRoomDecor() {
        // The static flag is set even when com is missing; only the quit call needs com.
        CommunicationColoringPages.RoomDecorIzBojanke = true;
        if (com != null) {
            com.QuitFromApp();
        }
    }

    //Patterns

    void Pattern() {
        Debug.Log("Pattern");

        // Pattern mode sends no color, unlike bucket, brush and watercolor; it uses its own page
        // counter and a shortened row of dots.
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = true;
        StickerModeBool = false;
        EraseModeBool = false;
        SetUpNavButtons(false);
        SetUpNavigation(arrowCountPat);
        HolderSticker.SetActive(false);
        HolderPattern.SetActive(true);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);
        SetActiveButton(7);
        paintControl.PatternFunction();
    }

    //Boi so voda

    void WaterColor() {
        Debug.Log("WaterColor");
        // Shares the pen page counter and the last color with bucket and brush, and shows the
        // spray holder.
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = true;
        PatternModeBool = false;
        StickerModeBool = false;
        EraseModeBool = false;
        SetUpNavButtons(true);
        SetUpNavigation(arrowCount);
        HolderSticker.SetActive(false);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(true);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);
        SetActiveButton(6);
        paintControl.SetColor(lastActiveColor);
        paintControl.WaterFunction();
    }

    void StickerMod() {
        Debug.Log("StickerMod");
        // Shows the sticker holder and sticker dots but selects no sticker, so nothing is spawned
        // on entry.
        BucketModeBool = false;
        BrushModeBool = false;
        WaterColorModeBool = false;
        PatternModeBool = false;
        StickerModeBool = true;
        EraseModeBool = false;
        SetUpNavButtons(false);
        SetUpNavigation(arrowCountSticker);
        HolderSticker.SetActive(true);
        HolderPattern.SetActive(false);
        HolderSprej.SetActive(false);
        HolderOlovke.SetActive(false);
        HolderCetke.SetActive(false);
        SetActiveButton(8);
        paintControl.StickerFunction();
    }

    public void ClikcOnSticker() {
        // Unlike ActivateStickerOnClick, it leaves any sticker highlight in place.
        StickerMod();
    }

    public void ActivateStickerOnClick() {
        StickerMod();
        SetAllPensToInActive();
    }
    public Color32 ReturnColor(int arg) {
        // Bounds are checked only by the array itself.
        return penColors[arg];
    }

    void SetUpPatternTexture(int arg) {
        // Loads sprite number arg from ResourcesColoring/Paterni under a Resources folder and sets
        // its tiling from the tables, which give 7 by 6 for every index. Resources.Load returns
        // null for a missing sprite, which leaves spritePattern empty.
        spritePattern.sprite = Resources.Load<Sprite>("ResourcesColoring/Paterni/" + arg.ToString());

        spritePatternMat.SetFloat("RepeatX", xTile[arg]);
        spritePatternMat.SetFloat("RepeatY", yTile[arg]);
    }

    void SetActiveSticker(int arg) {
        // counterName gives each sticker a unique number and sets its depth: the third sticker
        // made sits 0.3 lower in z than the prefab's own z.
        counterName += 1;
        GameObject stickerNew;
        // Each sticker is a new instance of the Sticker prefab, placed at x 0, y 0 with its
        // controls (child 1) shown.
        stickerNew = (GameObject)Instantiate(Resources.Load("ResourcesColoring/Sticker"));
        stickerNew.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + arg.ToString());
        stickerNew.transform.GetChild(1).gameObject.SetActive(true);
        float onedecial = counterName / 10f;
        stickerNew.transform.position = new Vector3(0, 0, stickerNew.transform.position.z - onedecial);
        stickerNew.transform.parent = StickerContainer.transform;
        stickerNew.gameObject.name = "Sticker" + counterName.ToString();
        // The control children get the same number so that the name-based GameObject.Find in
        // ButtonAnim reaches this sticker's own buttons.
        stickerNew.transform.GetChild(1).GetChild(0).gameObject.name = "CloseButton" + counterName.ToString();
        stickerNew.transform.GetChild(1).GetChild(1).gameObject.name = "RotScaleButton" + counterName.ToString();
    }

    //AddSavedStickers

    public void AddSavedStickers() {
        // Rebuilds the saved stickers of the current texture from a Vector3 array stored under the
        // texture number: x and y give the position and z the sprite index. Their controls start
        // hidden. counterName keeps counting from earlier stickers, so names and depths don't
        // repeat.
        stickerArray2 = PlayerPrefsX.GetVector3Array(ScreensControl.textureNum.ToString());
        for (int i = 0; i < stickerArray2.Length; i++) {
            counterName += 1;
            GameObject stickerNew;
            float x = stickerArray2[i].x;
            float y = stickerArray2[i].y;
            float spriteNum = stickerArray2[i].z;
            stickerNew = (GameObject)Instantiate(Resources.Load("ResourcesColoring/Sticker"));
            stickerNew.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + spriteNum.ToString());
            stickerNew.transform.GetChild(1).gameObject.SetActive(false);
            float onedecial = counterName / 10f;
            stickerNew.transform.position = new Vector3(x, y, stickerNew.transform.position.z - onedecial);
            stickerNew.transform.parent = StickerContainer.transform;
            stickerNew.gameObject.name = "Sticker" + counterName.ToString();
            stickerNew.transform.GetChild(1).GetChild(0).gameObject.name = "CloseButton" + counterName.ToString();
            stickerNew.transform.GetChild(1).GetChild(1).gameObject.name = "RotScaleButton" + counterName.ToString();
        }
    }

    public void SetActiveButton(int arg) {
    }

    void SetUpPenColor() {
        // Tints the color swatch (child 0 of child 0) of each pen, brush and spray with
        // penColors[i], then puts sticker sprite i on each sticker button.
        for (int i = 0; i < pens.Length; i++) {
            pens[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
            cetke[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
            sprejevi[i].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = penColors[i];
        }
        for (int i = 0; i < stickers.Length; i++) {
            stickers[i].transform.GetChild(0).GetChild(2).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesColoring/Stickers/" + i.ToString());
        }
    }

    //Button animacija

    void ButtonAnim(string arg, int on) {
        // A press (on 0) stores the name in pom and sets buttonPressed on the object found by that
        // name. Any other value of on clears it on the stored name. Lookup is by name, so the
        // first object found with that name is the one animated.
        if (arg.Contains("Button")) {
            if (on == 0) {
                pom = arg;

                if (GameObject.Find(pom) != null) {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
                    }
                }

            } 
            else {
                if (GameObject.Find(pom) != null) {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
                    }
                }

            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        // Returns the name of the nearest collider within 30 units along the HudCamera ray under
        // the pointer. On a miss, or while the Chartboost flag is set, it returns an empty string,
        // which turns every click and swipe on this screen into nothing.
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        } 
        else {
            return string.Empty;
        }
    }
}
