/*
 * Runs the sticker shop screen. At start it spawns a sticker prefab under each holder, giving it
 * the sprite numbered like the holder, restores owned stickers from PlayerPrefs, hides owned price
 * tags and fills in price labels. Update turns a mouse press and release into a tap by raycasting
 * through the HUD and main cameras. A tap on a sticker button selects an owned sticker or buys it
 * first, saves its index and returns to the main menu. Arrow taps drive the SliderLakovi carousel,
 * and the tutorial flag lets only the first sticker react.
 */
using UnityEngine;

public class PodesiStikeri : MonoBehaviour {

    public KontrolaZvuka sounds;

    public Transform[] drzaciStikera;

    public GameObject[] ceneLakova;

    /// <summary>
    /// Per-sticker shop data indexed like the holders and price tags. It needs at least
    /// ceneLakova.Length entries.
    /// </summary>
    public Element[] elementi;

    private string rez2dKamera;
    private string rez3dKamera;

    public Camera HudCamera;
    public Camera MainCamera;

    /// <summary>
    /// Press time used to accept a release as a tap only within 0.15 seconds.
    /// </summary>
    private float vremeKlika;


    public SliderLakovi stikeriSlajder;

    public GameObject glavniMeni;
    public GameObject itemiMeni;

    public MainMenuManikir menuManikir;

    /// <summary>
    /// LoadujKupljeno must run before RefreshShop, which hides tags using the restored bought
    /// flags.
    /// </summary>
    void Start() {
        SrediStikere();
        LoadujKupljeno();
        RefreshShop();
        PodesiCene();
    }

    private void LoadujKupljeno() {
        // With no saved key for sticker 0, the inspector's bought flags are stored as the starting
        // state. Later loads only check whether a key exists.
        if (!PlayerPrefs.HasKey("KupljenStiker0")) {
            // ovo vazi samo ako je prvi put pokrensut ili nesto obrisano pa se ubacuju default vrednosti
            for (int i = 0; i < ceneLakova.Length; i++) {
                if (elementi[i].bought) {
                    PlayerPrefs.SetString("KupljenStiker" + i.ToString(), "aaa");
                }
            }
        }

        // A saved key sets bought to true; nothing here resets it to false.
        for (int i = 0; i < ceneLakova.Length; i++) {
            if (PlayerPrefs.HasKey("KupljenStiker" + i.ToString())) {
                elementi[i].bought = true;
            }
        }
    }

    private void PodesiCene() {
        for (int i = 0; i < ceneLakova.Length; i++) {
            // The price text goes into the TextMesh on child 1 of each price object.
            ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString();
        }
    }

    private void RefreshShop() {
        for (int i = 0; i < ceneLakova.Length; i++) {
            if (elementi[i].bought) {
                ceneLakova[i].SetActive(false);
            }
        }
    }

    private void SrediStikere() {
        for (int i = 0; i < drzaciStikera.Length; i++) {
            GameObject clone = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Stickers/StikerManikir"));
            // Holder i shows the sprite loaded from ResourcesManikir/Stickers/i, placed on the
            // SpriteRenderer two levels down in the prefab.
            clone.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + i);
            clone.transform.parent = drzaciStikera[i];
            clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            clone.transform.localPosition = Vector3.zero;
        }
    }

    void Update() {
        // While the Komunikacija.Chartboost flag is set, Escape asks Komunikacija to dismiss it
        // and both raycasts return empty.
        if (Input.GetKeyUp(KeyCode.Escape) && Komunikacija.Chartboost) {
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }

        if (Input.GetMouseButtonDown(0)) {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            vremeKlika = Time.realtimeSinceStartup;

            // A HUD hit at press decides the whole tap; the main-camera hit is used only when the
            // HUD hit nothing.
            if (rez2dKamera != string.Empty) {
                //ako je hit 2d
                AnimacijaDugmeta(rez2dKamera,0);
            } else {
                Debug.Log(rez3dKamera);
            }
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraPub = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraPub = RaycastFunct3DCamera(Input.mousePosition);

            // Both the hit name and the 0.15 s limit must match for a click to fire. A HUD
            // button's pressed state is always cleared on release.
            if (rez2dKamera == string.Empty) {
                // ovde se na glavnoj kameri detektuje klik na objekat
                if (rez3dKamera == rez3dKameraPub && Time.realtimeSinceStartup - vremeKlika < .15f) {
                    KlikNa3DObjekat(rez3dKameraPub);
                }
            } else {
                // ovde je bilo na 2D kameri
                if (rez2dKamera == rez2dKameraPub && Time.realtimeSinceStartup - vremeKlika < .15f) {
                    KlikNa2DObjekat(rez2dKameraPub);
                }
                AnimacijaDugmeta(rez2dKamera,1);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
    }

    /// <summary>
    /// An owned sticker is selected by saving its index. An affordable one is paid for from both
    /// the saved and the static coin counts, marked and saved as bought, then selected. With too
    /// few coins, screen 6 of KontrolaFullScreenEkrana is shown instead.
    /// </summary>
    void KliknutoNaStiker(int kojiStiker) {
        // samo stikeri koji su kupljeni mogu da se premeste na igraca
        if (elementi[kojiStiker].bought) {
            // da se manikirise igrac
            sounds.PustiZvuk(4);
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);

            // izadji iz prodavnice lakova i zove se funkcija da se ispisu koliko ima para i sl.
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        } else {
            if (CoinsKontroler.brojKoina >= elementi[kojiStiker].price) {
                sounds.PustiZvuk(3);
                Debug.Log(("kupuje lak " + kojiStiker));
                // The saved coin count is read and reduced on its own, beside the static count
                // that the check above uses.
                int stariNovac = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", (stariNovac - elementi[kojiStiker].price));
                CoinsKontroler.brojKoina -= elementi[kojiStiker].price;

                // oduci koliko kosta i kupi ga i snimi informaciju da je kupljeno
                elementi[kojiStiker].bought = true;
                PlayerPrefs.SetString("KupljenStiker" + kojiStiker.ToString(), "aaa");
                RefreshShop();

                // manikirisi ruku
                PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);

                // izadji iz prodavnice lakova i zove se funkcija da se ispisu koliko ima para i sl.
                glavniMeni.SetActive(true);
                itemiMeni.SetActive(false);
            } else {
                // pusti se zvuk da nema dovoljno novca
                sounds.PustiZvuk(5);
                Debug.Log(("pali shop " + kojiStiker));

                // ako je trenutna selekcija budala i nema dovoljno novca- vodi se na kupovinu keseva
                GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
            }
        }
    }

    void KlikNa3DObjekat(string imeObjekta) {
        if (imeObjekta.Contains("LakDugme")) {
            // oznaceni stiker
            int kojiStiker = int.Parse(imeObjekta.Substring(8)) - 1;

            // In the tutorial, sticker 0 notifies MainMenuManikir and is then selected, and other
            // stickers are ignored. The log lines below still run either way.
            if(MainMenuManikir.tutorijalManikirAktivan && kojiStiker==0) {
                menuManikir.KliknuoNaPrviStikerTutorijal();
                KliknutoNaStiker(kojiStiker);
            } else if(MainMenuManikir.tutorijalManikirAktivan && kojiStiker!=0) {
                // ovaj deo namerno prazan-znace da se nece reagovati ukoliko nije prvi stiker
            } else {
                KliknutoNaStiker(kojiStiker);
            }
           
            Debug.Log("kliknutoNaStiker: " + kojiStiker);

            Debug.Log("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");
        } else if (imeObjekta == "DugmeStrelicaLevo") {
            // The arrows and close ignore taps during the tutorial; the coins button at the end
            // does not.
            if (MainMenuManikir.tutorijalManikirAktivan) {
                return;
            }
            sounds.PustiZvuk(0);
            stikeriSlajder.KlikNaLevo();
        } else if (imeObjekta == "DugmeStrelicaDesno") {
            if (MainMenuManikir.tutorijalManikirAktivan) {
                return;
            }
            sounds.PustiZvuk(0);
            stikeriSlajder.KlikNaDesno();
        } else if (imeObjekta == "DugmeClose") {
            if (MainMenuManikir.tutorijalManikirAktivan) {
                return;
            }
            sounds.PustiZvuk(0);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        } else if (imeObjekta == "CoinsHolderDugme") {
            GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
        }
    }

    /// <summary>
    /// The HUD object pressed last, remembered so that the release resets the same animator.
    /// </summary>
    string pom = string.Empty;
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        } else {
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the name of what the ray hits within 30 units, or an empty string on a miss or while
    /// Komunikacija.Chartboost is set.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }

    string RaycastFunct3DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }

    /// <summary>
    /// The attribute applies to Element below, so the elementi array can be edited in the
    /// inspector.
    /// </summary>
    [System.Serializable]

    // Ovo se zove element ali su to zapravo stikeri
    public class Element {
        public string elementName;

        public bool unlocked; // false znaci treba kupiti
        public bool bought; // true znaci kupljen
        public bool active;
        public bool premium;

        public int unlockAtLvl; // level kada se otkljucava

        public int price;
    }
}
