/*
 * Drives a vertically scrolling mini-games menu whose entries are described by PlayerPrefs keys
 * indexed by slot number. OnEnable finds the Komunikacija object and lays out the screen,
 * including an optional native ad that raises the scroll limit when it is shown. Update turns
 * mouse input into dragging of the slider, a button press animation, and taps, which it recognizes
 * by raycasting from HudCamera. A tap is resolved by object name after a short delay: it starts a
 * built-in game scene, opens an external game, switches screens through KontrolaProtokaKrozEkrane,
 * or opens the ad. When KontrolaEnergija reports the player is tired, the chosen game number is
 * stored so that UpaliMiniIgruPoslePotion can launch it later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MiniGamesEkran : MonoBehaviour {
	
	[Header("DefaultStuff")]
	public Transform sliderHolderOrig; 
	/// <summary>
	/// Second slider; PodesiEkran hides it and OnDisable destroys all of its children.
	/// </summary>
	public Transform sliderHolderSaNeta;
	private Transform sliderHolder;
	/// <summary>
	/// Lower and upper limits for the slider's local y while dragging; PodesiNativeAd sets the
	/// upper one to 8.8 when the ad is shown and to 7.8 when it is not.
	/// </summary>
	private float granicaDole = 1.03f;
	private float granicaGore = 7.8f;
	/// <summary>
	/// Slider position and world-space pointer position recorded at press, so a drag moves the
	/// slider by the pointer's offset from where it started.
	/// </summary>
	private Vector3 pocetnaSlider;
	private Vector3 pocetnaMis;
	/// <summary>
	/// Time of the press; a release within 0.14 s on the same object counts as a tap.
	/// </summary>
	private float vremeKlika;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit at press, compared with the hit at release to decide whether a tap
	/// happened.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// Game number kept while the tired dialog is open, replayed by UpaliMiniIgruPoslePotion.
	/// </summary>
	private int trenutniBroj;
	private Komunikacija kom;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kojiZvuk;
	
	//-----------------Native------------
	
	[Header("Native Ad")]
    public Transform holderIspodNative;
    public Transform holderIspodNativeStrelice;
    public GameObject nativeMini;
    public GameObject nativeMiniStrelica;

    public Text titleTXT;
    public Image nativeImage;
    public Text callToActionTXT;

    public GameObject adchoicesButton;
    public GameObject ctaButton;
    public GameObject iconButton;
	
	[Header("Ostalo")]
    public Localization xmlparser;
    /// <summary>
    /// A language's index in this array is the suffix used in the GameNames and GameNamesExt keys,
    /// so the order must match the stored data.
    /// </summary>
    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
    private string proverenString = string.Empty;
    private string pom = string.Empty;
	public GameObject loaderZaMini;
	
	void UkljuciNativeNaSpisku() {
    }

    void IskljuciNativeNaSpisku() {
    }

    /// <summary>
    /// Fills the ad texts from static Komunikacija fields and builds a sprite covering the whole
    /// texture with a centered pivot, using the icon if present and the first entry of
    /// texturesMiniGames otherwise.
    /// </summary>
    public void PodesiNativePodatke() {
		titleTXT.text = Komunikacija.adtitleFaceMiniGames;
        callToActionTXT.text = Komunikacija.adCalltoActionFaceMiniGames;
        if (Komunikacija.instance.iconMiniGames != null) {
			nativeImage.sprite = Sprite.Create(Komunikacija.instance.iconMiniGames, new Rect(0.0f, 0.0f, Komunikacija.instance.iconMiniGames.width, Komunikacija.instance.iconMiniGames.height), new Vector2(0.5f, 0.5f));
		} else  {
			nativeImage.sprite = Sprite.Create(Komunikacija.instance.texturesMiniGames[0], new Rect(0.0f, 0.0f, Komunikacija.instance.texturesMiniGames[0].width, Komunikacija.instance.texturesMiniGames[0].height), new Vector2(0.5f, 0.5f));
		}
	}

    /// <summary>
    /// Returns without changes when there is no Komunikacija instance. Registering the three
    /// buttons must come first, because a failed registration clears the loaded flag and the ad is
    /// then laid out as hidden.
    /// </summary>
    void PodesiNativeAd() {
		if (Komunikacija.instance == null) {
			return;
		}
		if (!Komunikacija.instance.RegisterForMiniGame(ctaButton, iconButton, adchoicesButton)) {
			Komunikacija.instance.unifiedNativeAdFullyLoadedMiniGames = false;
		}
		if (Komunikacija.instance.unifiedNativeAdFullyLoadedMiniGames) {
			// With the ad visible the content below it moves down one unit, so the upper scroll
			// limit grows by the same amount to keep the last entries reachable.
			granicaGore = 8.8f;
            nativeMini.SetActive(true);
            nativeMiniStrelica.SetActive(true);
            holderIspodNative.localPosition = new Vector3(holderIspodNative.localPosition.x, -2f, holderIspodNative.localPosition.z);
            holderIspodNativeStrelice.localPosition = new Vector3(holderIspodNativeStrelice.localPosition.x, 1.73f, holderIspodNativeStrelice.localPosition.z);
        } else {
			granicaGore = 7.8f;
            nativeMini.SetActive(false);
            nativeMiniStrelica.SetActive(false);
            holderIspodNative.localPosition = new Vector3(holderIspodNative.localPosition.x, -1f, holderIspodNative.localPosition.z);
            holderIspodNativeStrelice.localPosition = new Vector3(holderIspodNativeStrelice.localPosition.x, 2.73f, holderIspodNativeStrelice.localPosition.z);
        }
    }

    /// <summary>
    /// The native ad layout is set before the slider is chosen, so granicaGore is final before any
    /// drag.
    /// </summary>
    void PodesiEkran() {
		PodesiNativeAd();
        int zaSlike = 0;
        float skala_x = 0f;
        float skala_y = 0f;
        Debug.Log("broj slika za mini games je " + zaSlike);
		sliderHolder = sliderHolderOrig;
        int br_igara = PlayerPrefs.GetInt("NumOfGames");
        if (br_igara >= 15) {
			
		}
		sliderHolderOrig.gameObject.SetActive(true);
		sliderHolderSaNeta.gameObject.SetActive(false);
		sliderHolder = sliderHolderOrig;
    }

    /// <summary>
    /// Looks up the Komunikacija object by name on each call and does nothing if it is absent.
    /// </summary>
    void ProveriDownload(string arg) {
        Debug.Log("Proveri Download za  " + arg);
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownload(arg);
        }
    }

    /// <summary>
    /// Sets install/play buttons per entry. arg carries one character per store entry in slot
    /// order, read through br, which only advances on store entries; for types mini, store, store
    /// and arg "ip", slot 1 shows install and slot 2 shows play. Entries of other types always show
    /// the first button.
    /// </summary>
    public void ProverioDonwload(string arg) {
        int br = 0;
        for (int i = 0; i <sliderHolder.transform.childCount; i++) {
            if (PlayerPrefs.GetString("GamesType" + i.ToString()) == "store") {
                if (arg[br] == 'i') {
                    br++;
                    // Child path 1/0 holds the two buttons: child 0 is install and child 1 is
                    // play.
                    sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true); //instaliraj
                    sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false); // igraj
                } else {
                    br++;
                    sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                    sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
                } 
            } else {
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
			}
        }
    }

    /// <summary>
    /// Writes each entry's localized name and applies one text scale to all of them from
    /// xmlparser.VratiVelicinu(73).
    /// </summary>
    private void PodesiImenaMiniIgrica() {
        int kojiJezik = 0;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		int offsetText = -1;
        // No break, so a later duplicate wins; a stored language not in ImenaLok leaves index 0.
        for (int i = 0; i <ImenaLok.Length; i++) {
            if (ImenaLok[i] == jezik) {
                kojiJezik = i;
            }
        }
        float vel = xmlparser.VratiVelicinu(73);
        Debug.Log("vel " + vel);
        for (int i = 0; i < sliderHolder.transform.childCount; i++) {
            string type = PlayerPrefs.GetString("GamesType" + i.ToString());
            if (type == "mini") {
                // The key is the slot and language index run together, so slot 2 in language 16
                // reads "GameNames216".
                string ime = PlayerPrefs.GetString("GameNames" + i.ToString() + kojiJezik.ToString());
                Debug.Log("GameName " + ime);
                // Text sits four children deep, under child 0 of the entry.
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = ime;
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel, vel, vel);
            } else {
                string ime = PlayerPrefs.GetString("GameNamesExt" + i.ToString() + kojiJezik.ToString());
                Debug.Log("GameNamesExt " + ime);
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = ime;
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel, vel, vel);
            }
            
        }
    }

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// Komunikacija is looked up again on each activation; kom stays at its earlier value if the
    /// object is not found, and launch calls check it for null.
    /// </summary>
    void OnEnable() {
        if (GameObject.Find("Komunikacija") != null) {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        
        PodesiEkran();
    }
    void OnDisable() {
		for (int i = 0; i <sliderHolderSaNeta.transform.childCount; i++) {
			Destroy(sliderHolderSaNeta.transform.GetChild(i).gameObject);
		}
    }

	
	// Update is called once per frame
	void Update () {
		
		// Back key: while the Komunikacija.Chartboost flag is set it only asks Komunikacija to
		// close that view; otherwise it behaves like xMiniDugme.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				if (ShopZaCoinsEkran.miniGamesIzShopa) {
					ShopZaCoinsEkran.miniGamesIzShopa = false;
					kontrolaProtoka.UpaliShopZaCoins();
				} else {
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
			
		}
		
		 // Press records the hit object, the drag starting points and the time, and starts the
		 // button animation.
		 if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButton(0)) {
            // Drag keeps the slider's x and z and clamps y; starting at y 2, a drag up of 1.5
            // gives 3.5, and a drag far enough to reach 10 stops at 7.8, or 8.8 with the ad shown.
            Vector3 toMoveWorld = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            float razmak = toMoveWorld.y - pocetnaMis.y;
            float ypoz = Mathf.Clamp(pocetnaSlider.y + razmak, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, ypoz, sliderHolder.localPosition.z);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            // Only a quick release on the object that was pressed counts as a tap, so a scroll
            // that starts on a button does not open it. The release animation runs either way.
            if (rez2dKamera == rez2dKamera2 && (Time.time - vremeKlika) < 0.14f) {
                KlikNa2DObjekat(rez2dKamera2);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}
	
	
	/// <summary>
	/// The sound plays at once; the action waits for the coroutine so the click can be heard before
	/// the screen changes.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        // Started by name, so the coroutine must keep this exact method name.
        StartCoroutine("UpaliSaZakaznjenjem", imeObjekta);
    }
	
	IEnumerator UpaliSaZakaznjenjem(string imeObjekta) {
        yield return new WaitForSeconds(0.1f);
        // "MiniIgra" is tested before "Igra" because every MiniIgra name also contains Igra.
        // Substring(8) drops the 8-character prefix, so "MiniIgra3" gives slot 3; a non-numeric
        // rest would make int.Parse throw.
        if (imeObjekta.Contains("MiniIgra")) {
            int red_broj = int.Parse(imeObjekta.Substring(8));
            string type = PlayerPrefs.GetString("GamesType" + red_broj.ToString());
            // For mini entries the stored GamesKey is parsed as the game number for UpaliIgru;
            // other types open the stored GamesLink instead.
            if (type == "mini") {
                Debug.Log("Otvori Mini Igru sa kljucem" + PlayerPrefs.GetString("GamesKey" + red_broj.ToString()));
                string kljuc = PlayerPrefs.GetString("GamesKey" + red_broj.ToString());
                int koja_scena = int.Parse(kljuc);
                UpaliIgru(koja_scena);
            } else {
                Debug.Log("Otvori link do igre " + PlayerPrefs.GetString("GamesLink" + red_broj.ToString()));
                OtvoriExternuIgru(PlayerPrefs.GetString("GamesLink" + red_broj.ToString()));
            }
        } else if (imeObjekta.Contains("Igra")) {
            // Substring(4) drops the 4-character prefix, so "Igra12" gives 12. Number 9 opens an
            // external game, other numbers below 16 start built-in games, and 16 through 21 map to
            // fixed package ids; any other number does nothing.
            int red_broj = int.Parse(imeObjekta.Substring(4));
            string type = PlayerPrefs.GetString("GamesType" + red_broj.ToString());
            if (red_broj == 9) {
                OtvoriExternuIgru("com.kimmysuperstarcat.virtualpet");
            } else if (red_broj < 16) {
                UpaliIgru(red_broj);
            } else {
                Debug.Log("Otvara Eksternu Igru Kada nisu ucitane " + red_broj);
				if (red_broj == 18) {
					OtvoriExternuIgru("com.mytalkingpanda.virtualpet");
				} else if (red_broj == 17) {
					OtvoriExternuIgru("com.mytalkingladydog.virtualpet");
				} else if (red_broj == 16) {
					OtvoriExternuIgru("com.emmathegardener.flowergardengames");
				} else if (red_broj == 19) {
					OtvoriExternuIgru("com.pregnantcatemma.virtualpet");
				} else if (red_broj == 20) {
					OtvoriExternuIgru("com.mashathedog.myvirtualpet");
				} else if (red_broj == 21) {
					OtvoriExternuIgru("com.oscarthecat.myvirtualpet");
				}
            }
        } else if (imeObjekta.Contains("CoinsHolderDugme")) {
			kontrolaProtoka.UpaliShopZaCoins();
        } else if (imeObjekta == "xMiniDugme") {
			if (ShopZaCoinsEkran.miniGamesIzShopa) {
				ShopZaCoinsEkran.miniGamesIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			} else {
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			
        } else if (imeObjekta == "CallToActionDugme") {
			// Both ad buttons open the ad after a 0.5 s Invoke, by method name.
			Invoke("OtvoriNativeAdMiniGames", 0.5f);
		} else if (imeObjekta == "ImageMiniButton") {
			Invoke("OtvoriNativeAdMiniGames", 0.5f);
		}
    }
	
	/// <summary>
	/// After the ad is opened the availability flag is cleared and the layout is redone, which
	/// hides the ad block if the loaded flag is off and resets the scroll limit.
	/// </summary>
	public void OtvoriNativeAdMiniGames() {
		Debug.Log("OtvoriNativeAdMiniGames");
		if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
        }
		Komunikacija.imaNativeAdMiniGames = false;
		PodesiNativeAd();
		
	}

    public void KlikNaAdchoice() {
        Debug.Log("otvara adchoices3");
        Application.OpenURL(Komunikacija.adAdChoiceUrlMiniGames);
    }

    /// <summary>
    /// Unused assets are released and notifications turned off before any branch, including the
    /// tired path.
    /// </summary>
    private void UpaliIgru(int red_broj) {

        Resources.UnloadUnusedAssets();
        Komunikacija.moguNotifikacije = false;
        // If the player is not tired, most numbers set izMiniIgrica, request ads and log the entry
        // through kom when present, bump an achievement counter on brojacAchivement if that object
        // exists, store the scene number in BeetweenScenesManager.sceneToLoad and show
        // loaderZaMini. Numbers 12 and 15 switch screens through kontrolaProtoka instead; numbers
        // with no branch do nothing.
        if (!KontrolaEnergija.umoranJe) {
            if (red_broj == 7) { //Iks oks
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameIksOks");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Iks Oks");
                BeetweenScenesManager.sceneToLoad = 7;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 4) { //jelly smash
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameJellySmash");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jelly Smash");
                BeetweenScenesManager.sceneToLoad = 4;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 10) { //Catch The Food
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameCatchTheFood");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Monkey King");
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajCatchFood");
                }
                BeetweenScenesManager.sceneToLoad = 10;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 11) { //Jumping
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameJumping");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jumping");
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
                }
                BeetweenScenesManager.sceneToLoad = 11;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 6) { //Spikes
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameSpikes");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Spikes");
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
                }
                BeetweenScenesManager.sceneToLoad = 6;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 5) { //Flappy
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameFlappy");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Flappy");
                BeetweenScenesManager.sceneToLoad = 5;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 8) { //Pandavs 
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklamePandavsElly");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz PandavsElly");
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
                }
                BeetweenScenesManager.sceneToLoad = 8;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 9) { //Snake
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                if (kom != null) kom.UcitajReklameMiniIgrice("UcitajReklameSnake");
                if (kom != null) kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Snake");
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajSnake");
                }
                BeetweenScenesManager.sceneToLoad = 9;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 15) { //PianoTiles
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                kontrolaProtoka.UpaliKlavirSobu();
            } else if (red_broj == 12) { //Papir kamen makaze
                kontrolaProtoka.UpaliPapirKamenMakaze();
            } else if (red_broj == 13) { //Crvene rukavice
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajCrveneRukavice");
                }
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                BeetweenScenesManager.sceneToLoad = 13;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 14) { //Catch The Kitty
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajCatchTheKitty");
                }
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                BeetweenScenesManager.sceneToLoad = 14;
                loaderZaMini.SetActive(true);
            } else if (red_broj == 20) { //Violin
                if (GameObject.Find("brojacAchivement") != null) {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajViolin");
                }
                KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                BeetweenScenesManager.sceneToLoad = 20;
                loaderZaMini.SetActive(true);
            }
        } else {
			
            // When tired the number is kept and the tired dialog is shown with a flag marking that
            // it came from this screen.
            trenutniBroj = red_broj;
            KontrolaProtokaKrozEkrane.toTiredIzMiniGames = true;
            kontrolaProtoka.UpaliToTiredDijalog();
        }
    }

    /// <summary>
    /// Uses Komunikacija to open the game when it was found, and otherwise opens the Google Play
    /// store page built from the package id.
    /// </summary>
    private void OtvoriExternuIgru(string ind) {
        if (kom != null) {
            kom.OtvoriExternuIgru(ind);
        } else {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + ind);
        }

    }
	
	/// <summary>
	/// Replays the number stored when the tired dialog was shown; the energy check in UpaliIgru
	/// runs again.
	/// </summary>
	public void UpaliMiniIgruPoslePotion() {
		UpaliIgru(trenutniBroj);
	}

    /// <summary>
    /// on 0 presses and on any other value releases. Release uses the name stored in pom at press,
    /// not arg, so the same button is released even if the pointer has moved.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// The screen point is pushed 4.71 units along z before building the ray, which is then cast up
    /// to 30 units. The name of the hit object is returned; no hit, or the Komunikacija.Chartboost
    /// flag being set, returns an empty string, which matches none of the names handled in
    /// UpaliSaZakaznjenjem.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;

        Vector3 mousePos = tach + (Vector3.forward * 4.71f);
        Ray hudRay = HudCamera.ScreenPointToRay(mousePos);
        if (Physics.Raycast(hudRay, out hit, 30) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
