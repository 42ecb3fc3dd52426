/*
 * Runs the library screen of colouring pages. OnEnable resets the badges, restores the saved
 * scroll offset and works out each box's lock overlay from PlayerPrefs and the Slike settings. It
 * then fills listOFBoxes in the order given by imagesArrangeArray. Start runs after that first
 * OnEnable: it loads each material's texture and lays the ordered boxes out in two columns. A
 * coroutine then sizes the scroll content. Update turns a press and release on the same box into a
 * click, and StartPaintBox unlocks the page with coins, the full-game purchase or the player's
 * level before opening the paint screen.
 */
using ArabicSupport;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LibraryScreen : MonoBehaviour
{
    #region Javna Polja

    /// <summary>
    /// Indexed by picture number; SetUpTextures gives each one either the saved progress PNG or the
    /// bundled library image.
    /// </summary>
    public Material[] PaintMat;
    /// <summary>
    /// Indexed by picture number. Child 1, 2 or 3 is shown for a level-locked, coin-priced or
    /// premium page. Child 6 holds two TextMesh labels, and child 7 is a badge.
    /// </summary>
    public GameObject[] boxElement;
    public Camera HudCamera;

    public Transform sliderHolder;
    Vector3 pocetnaSlider;

    float granicaDole;

    Vector3 pocetnaMis;
    float vremeKlika;
    /// <summary>
    /// Maximum distance, in world units, of the tap raycast in RaycastFunct2DCamera.
    /// </summary>
    float granicaGore = 30.0f;
    public ScrollRect rectScroll;

    public ScreensControl screenControl;
    CommunicationColoringPages com;
    public PaintControlLogic paintControl;
    SoundControl soundCtrl;
    public xmlParserShopBojanka xml;

    public GameObject[] newBadges;
    public GameObject[] newBadgesEaster;
    #endregion

    #region Polja

    /// <summary>
    /// Boxes in display order, cleared and rebuilt on every OnEnable; SetUpPaintBoxes positions
    /// them by their index in this list.
    /// </summary>
    List<GameObject> listOFBoxes = new List<GameObject>();

    float startXPoz1, startXPoz2, startYPoz, offsetY, offsetX;
    int numCrossOrig, numCross;
    Vector3 startPos, endPos;

    /// <summary>
    /// Set once a page is opening; Update ignores taps while it is true, until AllowClick clears
    /// it.
    /// </summary>
    bool loadImage = false;
    /// <summary>
    /// Name of the object hit at press; a click fires only if the release hits the same name.
    /// </summary>
    string rez2dKamera = string.Empty;
    /// <summary>
    /// Name saved at press so the release animation resets that same object, wherever the pointer
    /// ends.
    /// </summary>
    string pom = string.Empty;

    public static int[] nizIndeksaBojankiKojeSeOtkljucavaju = new int[]
    {
        0, 1, 2, 3, 4, 5, 6, 7, 11, 14, 15, 16
    };

    public static int[] nizIndeksaPaleteKojeSeOtkljucavaju = new int[]
    {
      4,5,6,7,8,9
    };

    public static int[] nizIndeksaPaterniKojiSeOtkljucavaju = new int[]
    {
       1,2
    };

    public static int[] nizIndeksaStickeriKojiSeOtkljucavaju = new int[]
    {
       1,2,3
    };

    #endregion

    #region OnLove PocetakProg KrajProg i Metode

    void OnEnable()
    {

        for (int i = 0; i < newBadgesEaster.Length; i++)
        {
            newBadgesEaster[i].SetActive(false);
        }

        // One-shot flag for arriving from the decor flow. It is cleared here, the scroll jumps to
        // a fixed offset and the card stored under "BrojBojankeIzDekora" shows its child-7 badge;
        // GetInt gives 0 if that key is missing.
        if (KontrolaProtokaKrozEkrane.paliBojankeIzDekora)
        {
            for (int i = 0; i < newBadges.Length; i++)
            {
                newBadges[i].SetActive(false);
            }
            for (int i = 0; i < newBadgesEaster.Length; i++)
            {
                newBadgesEaster[i].SetActive(false);
            }

            KontrolaProtokaKrozEkrane.paliBojankeIzDekora = false;
            CommunicationColoringPages.verScrollPoz = 1317.575f;
            int kojaJeKarta = PlayerPrefs.GetInt("BrojBojankeIzDekora");
            boxElement[kojaJeKarta].transform.GetChild(7).gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < newBadges.Length; i++)
            {
                newBadges[i].SetActive(false);
            }
            for (int i = 0; i < newBadgesEaster.Length; i++)
            {
                newBadgesEaster[i].SetActive(false);
            }

            CommunicationColoringPages.verScrollPoz = 0;
        }


        // Array assignment copies the reference, so both names now point at the same array and
        // edits through one show through the other.
        CommunicationColoringPages.imagesArrangeArray = CommunicationColoringPages.OriginalImagesArrangeArray;
        // Clears a loadImage left set when a page was opened, so taps work again after returning
        // from the paint screen.
        AllowClick();
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        if (com != null)
        {
            com.TurnOffBanner();
        }

        // Restores the scroll offset that OnDisable saved or that the branch above set.
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(0, CommunicationColoringPages.verScrollPoz, 0);

        // Must run before Start on the first activation, because SetUpPaintBoxes positions
        // whatever this puts in listOFBoxes.
        SetUpLockedImages();

    }
    void OnDisable()
    {
        AllowClick();
        // Saves the scroll offset so the next OnEnable reopens at the same spot.
        CommunicationColoringPages.verScrollPoz = rectScroll.content.GetComponent<RectTransform>().localPosition.y;
        Debug.Log("Skrol je: " + CommunicationColoringPages.verScrollPoz);
    }

    void Start()
    {
        // Enables the relayout in OnApplicationPause only once the initial setup has run.
        pauza = true;
        SetUpTextures();
        SetUpPaintBoxes();
    }

    #endregion

    #region DrugeMetode

    /// <summary>
    /// A stored "unlocked" key wins over the kljuc setting, so a bought or opened page shows no
    /// overlay and no label. The loop runs to Slike.Length, so boxElement needs at least that many
    /// entries.
    /// </summary>
    void SetUpLockedImages()
    {
        listOFBoxes.Clear();

        for (int i = 0; i < Slike.Length; i++)
        {
            if (PlayerPrefs.HasKey("unlocked" + i))
            {
                boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
            }
            else if (Slike[i].kljuc == KljuceviSlike.obicna)
            {
                boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                boxElement[i].transform.GetChild(2).gameObject.SetActive(true);
                boxElement[i].transform.GetChild(3).gameObject.SetActive(false);

                boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                // Each lock kind places the label holder at a slightly different x (0.913, 0.989
                // or 1).
                boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(0.913f, -0.793f, -1.330005f);
                // Both labels get the same text; for a price of 50, each shows "50".
                boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = Slike[i].cenaSlike.ToString();
                boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = Slike[i].cenaSlike.ToString();
            }
            else if (Slike[i].kljuc == KljuceviSlike.premium)
            {

                if (PlayerPrefs.HasKey("KupioIgru"))
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
                }
                else
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(true);

                    boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(0.989f, -0.793f, -1.330005f);
                    // Text and scale both come from entry 61 of the parsed shop XML.
                    boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);
                    boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);
                    float velII = xml.VratiMiVelicinu(61);

                    boxElement[i].transform.GetChild(6).GetChild(0).localScale = new Vector3(velII, velII, velII);
                    boxElement[i].transform.GetChild(6).GetChild(1).localScale = new Vector3(velII, velII, velII);
                }
            }
            else if (Slike[i].kljuc == KljuceviSlike.otkljucavaSe)
            {
                // The level defaults to 1 when it was never saved. With the level at 3 and
                // otkljucavaNaNivou at 5, the lock shows entry 59's text followed by " 5"; at
                // level 5 or higher the page shows open, though its "unlocked" key is only written
                // on a tap.
                int trenutniLevel = PlayerPrefs.GetInt("TrenutniLevel", 1);

                if (trenutniLevel >= Slike[i].otkljucavaNaNivou)
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(6).gameObject.SetActive(false);
                }
                else
                {
                    boxElement[i].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(1).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[i].transform.GetChild(3).gameObject.SetActive(false);

                    boxElement[i].transform.GetChild(6).gameObject.SetActive(true);
                    boxElement[i].transform.GetChild(6).transform.localPosition = new Vector3(1, -0.793f, -1.330005f);
                    boxElement[i].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[i].otkljucavaNaNivou;
                    boxElement[i].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[i].otkljucavaNaNivou;
                    float velII = xml.VratiMiVelicinu(59);

                    boxElement[i].transform.GetChild(6).GetChild(0).localScale = new Vector3(velII, velII, velII);
                    boxElement[i].transform.GetChild(6).GetChild(1).localScale = new Vector3(velII, velII, velII);
                }
            }

        }

        // Each value in imagesArrangeArray is an index into boxElement, so display order is
        // independent of picture numbers.
        for (int i = 0; i < CommunicationColoringPages.imagesArrangeArray.Length; i++)
        {
            listOFBoxes.Add(boxElement[CommunicationColoringPages.imagesArrangeArray[i]].gameObject);
        }
    }

    /// <summary>
    /// Lays the boxes out in two columns. Even list positions go to x = -1.26 and odd ones to x =
    /// 1.26, and the row drops 2.68 after every odd index. So boxes 0 and 1 sit at y = -2.56, boxes
    /// 2 and 3 at -5.24, and box 4 at -7.92.
    /// </summary>
    void SetUpPaintBoxes()
    {
        startXPoz1 = -1.26f;
        startXPoz2 = 1.26f;
        startYPoz = -2.56f;
        offsetY = 0;

        for (int i = 0; i < listOFBoxes.Count; i++)
        {
            if (i % 2 == 0)
            {
                listOFBoxes[i].transform.localPosition = new Vector3(startXPoz1, startYPoz - offsetY, -1f);
            }
            else
            {
                listOFBoxes[i].transform.localPosition = new Vector3(startXPoz2, startYPoz - offsetY, -1f);
            }

            if (i % 2 == 1)
            {
                offsetY += 2.68f;
            }
        }

        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine("SliderSize");

    }

    /// <summary>
    /// Waits 0.1 s, then sets the scroll content height to 115 per child of sliderHolder; 20
    /// children gives 2300. The size is zeroed first, then set again.
    /// </summary>
    IEnumerator SliderSize()
    {
        yield return new WaitForSeconds(0.1f);
        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
        float sizeY = 0;
        sizeY = (115 * sliderHolder.childCount);

        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, sizeY);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// A page with a "progres" key and an existing Photo&lt;i&gt;.png gets a new texture decoded
    /// from that file. LoadImage resizes the texture to the PNG's real size, so the 512×512 is only
    /// a starting size. Every other case falls back to the bundled LibraryImages/&lt;i&gt;.
    /// </summary>
    void SetUpTextures()
    {
        for (int i = 0; i < PaintMat.Length; i++)
        {
            if (PlayerPrefs.HasKey("progres" + i))
            {
                Texture2D tez = new Texture2D(512, 512, TextureFormat.ARGB32, false);
                byte[] b;
                string p = Application.persistentDataPath + "/ProgressSticker/Photo" + i + ".png";
                if (File.Exists(p))
                {
                    b = File.ReadAllBytes(p);
                    tez.LoadImage(b);
                    PaintMat[i].mainTexture = tez;
                }
                else {
                    PaintMat[i].mainTexture = Resources.Load("ResourcesColoring/LibraryImages/" + i) as Texture2D;
                }
            }
            else
            {
                PaintMat[i].mainTexture = Resources.Load("ResourcesColoring/LibraryImages/" + i) as Texture2D;
            }
        }
        // Frees assets no longer referenced, such as textures replaced on the materials above.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// True when the squared distance is under 0.01, that is, the points are under 0.1 units apart;
    /// a 0.05 move counts as a tap (0.0025), a 0.2 move as a drag (0.04).
    /// </summary>
    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.01f;
    }

    void Update()
    {
        // While the Chartboost flag is set, Back sends SkloniChartboost to the Komunikacija object
        // instead of quitting. Otherwise it quits only when no dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (DialogsControl.dialogActive == false)
            {
                if (com != null)
                    com.QuitFromApp();
            }
        }

        // On press, records the world point and the object hit, and plays that object's press
        // animation.
        if (Input.GetMouseButtonDown(0) && DialogsControl.dialogActive == false)
        {
            startPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);

            // Any press hides the child-7 badge on boxes 14 and 15.
            boxElement[14].transform.GetChild(7).gameObject.SetActive(false);
            boxElement[15].transform.GetChild(7).gameObject.SetActive(false);

        }
        else if (Input.GetMouseButtonUp(0) && DialogsControl.dialogActive == false)
        {
            endPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            string drugaK = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs the same object at press and release, almost no pointer travel (so
            // scroll drags are ignored) and no page already opening.
            if (rez2dKamera == drugaK && V3Equal(startPos, endPos) && loadImage == false)
            {
                ClickOn(drugaK);
            }

            // The press animation is released whether or not a click fired.
            ButtonAnim(rez2dKamera, 1);
        }
    }



    /// <summary>
    /// Dispatches on the hit object's name; an empty name, from a miss, matches no branch, so
    /// nothing happens. Names containing "Button" also play sound 0.
    /// </summary>
    void ClickOn(string boxName)
    {
        if (boxName.Contains("Button") && soundCtrl != null)
        {
            soundCtrl.PustiZvuk(0);
        }

        Debug.Log(boxName);
        if (boxName.Contains("PaintsBoxes"))
        {
            StartPaintBox(boxName);
        }
        else if (boxName == "BackButton")
        {
            if (com != null)
                com.QuitFromApp();

        }
        else if (boxName == "CoinsHolderDugme")
        {
            // Screen 5 is also what StartPaintBox opens when coins run short.
            screenControl.EnableScreen(5);
        }
    }

    void StartPaintBox(string arg)
    {
        // Skips the 11 characters of "PaintsBoxes", so "PaintsBoxes7" gives 7; the rest of the
        // name must be a plain integer or int.Parse throws.
        int kojaMiJeSadaPaliti = int.Parse(arg.Substring(11));
        Debug.Log("Library Otvara sliku: " + kojaMiJeSadaPaliti);

        // Set before any checks, so it holds the tapped index even when the page stays locked.
        ScreensControl.textureNum = kojaMiJeSadaPaliti;
        if (PlayerPrefs.HasKey("unlocked" + ScreensControl.textureNum))
        {
            if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk(6);
            }
            loadImage = true;

            screenControl.EnableScreen(1);
            paintControl.SetUpPaintPlane("library");
        }
        else
        {
            if (Slike[kojaMiJeSadaPaliti].kljuc == KljuceviSlike.obicna)
            {
                // BuyWithCoins reports whether the price could be paid. Only the presence of the
                // "unlocked" key is checked later, never its value.
                if (screenControl.BuyWithCoins(Slike[kojaMiJeSadaPaliti].cenaSlike))
                {
                    PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");

                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(6);
                    }

                    // Pages 14 and 15 also set slot 1 or slot 3 in a six-slot bool array, read
                    // with a default of false, so buying one page keeps the other's slot.
                    if (ScreensControl.textureNum == 14)
                    {
                        Debug.Log("otkljucava 14 (1)");
                        bool[] set = PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving0", false, 6);
                        set[1] = true;
                        PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving0", set);
                    }

                    if (ScreensControl.textureNum == 15)
                    {
                        Debug.Log("otkljucava 15 (3)");
                        bool[] set = PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving0", false, 6);
                        set[3] = true;
                        PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving0", set);
                    }



                    loadImage = true;
                    screenControl.EnableScreen(1);
                    paintControl.SetUpPaintPlane("library");

                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                    }
                }
                else
                {
                    // Not enough coins: plays sound 5 and opens screen 5.
                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(5);
                    }
                    screenControl.EnableScreen(5);
                    Debug.Log("Nema Para Pali Mu Shop");
                }
            }
            else if (Slike[kojaMiJeSadaPaliti].kljuc == KljuceviSlike.premium)
            {
                if (PlayerPrefs.HasKey("KupioIgru"))
                {
                    PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");
                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(6);
                    }
                    loadImage = true;
                    screenControl.EnableScreen(1);
                    paintControl.SetUpPaintPlane("library");

                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                    }
                }
                else
                {
                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(5);
                    }
                    Debug.Log("Nije Premium Igra Pali Mu in app");
                    Komunikacija kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
                    // Picks the product name from Komunikacija.prikaziSpecial: the special offer
                    // when it is set, the full game otherwise.
                    if (Komunikacija.prikaziSpecial)
                    {
                        if (kom != null)
                            kom.InAppKupovina("InAppSpecialOffer");
                    }
                    else
                    {
                        if (kom != null)
                            kom.InAppKupovina("InAppFullGame");
                    }

                }
            }
            else if (Slike[kojaMiJeSadaPaliti].kljuc == KljuceviSlike.otkljucavaSe)
            {
                int trenutniLevel = PlayerPrefs.GetInt("TrenutniLevel", 1);

                // Same threshold test as SetUpLockedImages, so the overlay and the tap outcome
                // agree.
                if (trenutniLevel >= Slike[kojaMiJeSadaPaliti].otkljucavaNaNivou)
                {
                    PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");
                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(6);
                    }
                    loadImage = true;
                    screenControl.EnableScreen(1);
                    paintControl.SetUpPaintPlane("library");

                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                    }
                }
                else
                {
                    if (soundCtrl != null)
                    {
                        soundCtrl.PustiZvuk(5);
                    }
                    // Too low a level only plays sound 5 and logs; no screen changes.
                    Debug.Log("Nisi na nivou br: " + Slike[kojaMiJeSadaPaliti].otkljucavaNaNivou + " Tr.Nivo: " + trenutniLevel);
                }
            }

        }

    }



    /// <summary>
    /// True for any reachability other than NotReachable; this reports an available network path,
    /// not a working connection.
    /// </summary>
    public static bool InternetStatus()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
            return true;
        else
            return false;
    }


    /// <summary>
    /// Public so the screen can accept taps again after a page load.
    /// </summary>
    public void AllowClick()
    {
        loadImage = false;
    }

    #endregion

    #region Buttons Colors

    public GameObject[] buttons;
    public GameObject[] lines;
    public Color32[] lineColors;
    /// <summary>
    /// First puts every button back to child 0 visible at z = 1. Then the chosen button shows child
    /// 1, both its children move to z = -1, and every line takes lineColors[arg]. arg must be a
    /// valid index into both buttons and lineColors.
    /// </summary>
    void SetActiveButton(int arg)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].transform.GetChild(0).gameObject.SetActive(true);
            buttons[i].transform.GetChild(1).gameObject.SetActive(false);
            buttons[i].transform.GetChild(0).localPosition = new Vector3(0, 0.028f, 1f);
            buttons[i].transform.GetChild(1).localPosition = new Vector3(0, -0.021f, 1f);
        }

        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].GetComponent<SpriteRenderer>().color = lineColors[arg];
        }

        buttons[arg].transform.GetChild(0).localPosition = new Vector3(0, 0.028f, -1f);
        buttons[arg].transform.GetChild(1).localPosition = new Vector3(0, -0.021f, -1f);

        buttons[arg].transform.GetChild(0).gameObject.SetActive(false);
        buttons[arg].transform.GetChild(1).gameObject.SetActive(true);

    }

    #endregion

    #region PauzaMetoda

    /// <summary>
    /// False until Start runs.
    /// </summary>
    bool pauza;

    /// <summary>
    /// On resume (arg false), and only after Start, repositions the boxes and re-runs the scroll
    /// sizing.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza == true)
        {
            if (arg == true)
            {

            }

            if (arg == false)
            {
                SetUpPaintBoxes();
            }
        }
    }
    #endregion

    #region Button Animation

    /// <summary>
    /// on == 0 stores arg and presses that object. Any other value releases the stored name and
    /// ignores arg. The object is changed only when it exists and has an Animator.
    /// </summary>
    void ButtonAnim(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);


            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
            }
        }
    }
    #endregion

    #region Raycast Metoda
    /// <summary>
    /// Casts from the HUD camera through the screen point, up to granicaGore units, and returns the
    /// hit transform's name. It returns an empty string on a miss or while the Chartboost flag is
    /// set, which blocks every tap.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, granicaGore))
        {
            if (Komunikacija.Chartboost == false)
            {
                return hit.transform.name;
            }
            else
            {
                return string.Empty;
            }
        }
        else
        {
            return string.Empty;
        }

    }
    #endregion

    #region Nelocked Images


    /// <summary>
    /// Unlock rule per page: paid with coins, included in the full-game purchase, or opened by
    /// reaching a level.
    /// </summary>
    public enum KljuceviSlike
    {
        obicna,
        premium,
        otkljucavaSe
    }

    /// <summary>
    /// Per-page settings. otkljucavaNaNivou is read only for otkljucavaSe pages and cenaSlike only
    /// for obicna pages.
    /// </summary>
    [System.Serializable]
    public class PodesavanjeSlika
    {
        public int otkljucavaNaNivou;
        public int cenaSlike;
        public KljuceviSlike kljuc;
    }

    /// <summary>
    /// Indexed by picture number, in step with boxElement, and its length sets how many boxes
    /// SetUpLockedImages configures.
    /// </summary>
    public PodesavanjeSlika[] Slike;

    #endregion
}
