/*
 * Simulates a pet's needs as integer meters: living-room energy, kitchen, bathroom, sleep, body
 * cleanliness, teeth cleanliness and health. A one-second repeating timer drains or refills the
 * meters, and Update eases the room-button progress bars toward them. On start and on resume,
 * elapsed real time since a saved exit timestamp is converted into catch-up drain, and the static
 * flags read by other scripts are recomputed. On pause or quit the meters and timestamp go to
 * PlayerPrefs, and Android local notifications are scheduled for whichever need runs out first,
 * moved out of night hours. Awake must load the meters before Start runs the catch-up, and the
 * catch-up readers parse "StaroVremeIzlaz" without a default, so ProveriPosleVremenskePauze writes
 * it first when missing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class KontrolaEnergija : MonoBehaviour {


    /// <summary>
    /// Start overwrites this with a scene lookup by name, so any Inspector assignment is replaced;
    /// it may become null in scenes without that object.
    /// </summary>
    public GameObject muveObjekat;

    /// <summary>
    /// Indexed 0 to 3 by the health, sleep, hungry and size potion effects, so the array needs at
    /// least four entries.
    /// </summary>
    public AudioSource[] zvuciMagije;
    /// <summary>
    /// The alpha of this material's _TintColor shows how dirty the body is; ProveriEnergijuCistoce
    /// sets it and Update fades it during washing.
    /// </summary>
    public Material strokaMat;
    /// <summary>
    /// Teeth dirt material; it is always given the body material's RGB with a new alpha, so its own
    /// color is ignored.
    /// </summary>
    public Material strokaMatZubi;

    /// <summary>
    /// Receives score points from refills, potions, washing and sleep gains.
    /// </summary>
    public LevelKontroler levelKontroler;

    public GameObject srce;

    /// <summary>
    /// Static status flags shared with other scripts; each is recomputed by the matching
    /// ProveriEnergiju method whenever its meter changes.
    /// </summary>
    public static bool umoranJe;
    public static bool prljavJe;
    public static bool pishkiMuSe;
    public static bool mozeDaPiski;
    public static bool mozeDaKaki;
    public static bool gladanJe;
    public static bool smorenJe;
    public static bool bolestanJe;
    public static bool prljaviZubi;

    /// <summary>
    /// Mini-game bookkeeping set elsewhere; ProveriDnevnuSobu turns the rounds played into meter
    /// changes and then clears all three.
    /// </summary>
    public static bool poceoMiniIgricu;
    public static bool odigraoMiniIgricu;
    public static int brojacPartijaMiniGames;

    /// <summary>
    /// Per-meter second counters advanced by Tajmer; each is reset to 0 when its step fires.
    /// </summary>
    private int brojacSekundiDnevna = 0;
    private int brojacSekundiKuhinja = 0;
    private int brojacSekundiKupatilo = 0;
    private int brojacSekundiSpavaca = 0;
    /// <summary>
    /// While true, bathroom and cleanliness stop draining, the dirt tint is no longer set from the
    /// meter, and Update fades the tint toward transparent instead.
    /// </summary>
    private bool pranjeAktivno = false;

    public GameObject healthEfekat;
    public GameObject sizeEfekat;
    public GameObject hungryEfekat;

    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    public GameObject mirrorsControll;
    public GameObject showerControll;

    /// <summary>
    /// Set whenever petting raises living-room energy; PrestaniSrce clears it.
    /// </summary>
    private bool lerpujSrce = false;
    private float skale = 0;
    public bool spavacaSoba;

    /// <summary>
    /// Fraction of the remaining gap a bar closes each frame: going from 0 to 100 it shows 10, then
    /// 19, then about 27.
    /// </summary>
    private float brzinaLerpa = 0.1f;
    /// <summary>
    /// Start at -1 so the first Update always sees a gap from any stored meter (0 or more) and
    /// repaints each bar.
    /// </summary>
    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;

    /// <summary>
    /// Cleanliness meters range 0 to 25 and health 0 to 100 after Awake clamps them; these initial
    /// values are replaced in Awake.
    /// </summary>
    private int trenutnaVrednostCistoce = 25;
    private int trenutnaVrednostCistoceZuba = 25;
    private int trenutnaVrednostZdravlja = 24;

    /// <summary>
    /// Stays true until Start runs, so OnApplicationPause ignores events that arrive before the
    /// meters and timer are set up.
    /// </summary>
    private bool palimIgru = true;


    /// <summary>
    /// Overwritten in Awake from PlayerPrefs; the bathroom meter alone is capped at 50 instead of
    /// 100.
    /// </summary>
    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    private int energijaKupatiloSoba = 50;
    private int energijaSpavacaSoba = 100;

    /// <summary>
    /// Seconds per one-point step: living room loses 1 every 20 s, or gains 3 every tick while
    /// being petted.
    /// </summary>
    int sekundeZaSmanjenjeDnevna = 20;
    int sekundeZaPovecanjeDnevna = 1;

    /// <summary>
    /// Kitchen and bathroom lose 1 every 40 s; sleep loses 1 every 20 s awake and gains 1 every 36
    /// s asleep. The same rates turn meters into notification delays.
    /// </summary>
    int sekundeZaSmanjenjeKuhinja = 40;
    int sekundeZaSmanjenjeKupatilo = 40;
    int sekundeZaSmanjenjeSpavaca = 20;
    int sekundeZaPovecanjeSpavaca = 36;

    public GameObject efekatPotionSpavanje;
    public PozicijePandePoSobama pandaStvariKontrola;

    /// <summary>
    /// Stores the current local time as a DateTime.ToBinary string; the next catch-up measures
    /// elapsed time from it.
    /// </summary>
    private void SacuvajVremenaIzlaz()
    {

        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        SacuvajEnergije();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes the seven meters under the keys Awake reads back (the living room uses
    /// "EnergijaSobaIgra"); it does not flush, so callers call PlayerPrefs.Save.
    /// </summary>
    public void SacuvajEnergije()
    {
        Debug.Log("sacuvao energije " + trenutnaVrednostZdravlja);
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }

    /// <summary>
    /// Only opens the quit dialog; the saving and quitting happen in ZapamtiNaIzlazuIzIgreKraj.
    /// </summary>
    public void ZapamtiNaIzlazuIzIgre()
    {
        KontrolaProtokaKrozEkrane kontrolaProtoka = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
        kontrolaProtoka.UpaliQuitDialog();
    }

    public void ZapamtiNaIzlazuIzIgreKraj()
    {

        // The exit time is saved first so the timestamp and meters are consistent before anything
        // else is written.
        SacuvajVremenaIzlaz();

        Debug.Log(" *************************   Izlazim iz Igre ************************* " + SpavacaSoba.spavaAvatar + Komunikacija.moguNotifikacije + Komunikacija.notifDozvojene);
        // Remembered so ProveriSpavacu knows on the next launch whether to refill sleep (left
        // asleep) or drain it.
        if (SpavacaSoba.spavaAvatar)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }
        // Adds this session's seconds since startup to the lifetime total kept across sessions.
        float ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
        ukupnoVremeUApplikaciji += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);

        // Scheduled before the final Save so the notification bookkeeping keys written during
        // scheduling are flushed along with everything else.
        ZakaziSveNotifikacije();

        PlayerPrefs.Save();
        Application.Quit();
    }

    /// <summary>
    /// Saves only while Komunikacija.mozeDisable is set; otherwise disabling the component writes
    /// nothing.
    /// </summary>
    private void OnDisable()
    {
        if (Komunikacija.mozeDisable)
        {
            SacuvajVremenaIzlaz();
            if (SpavacaSoba.spavaAvatar)
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }

            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Loads every meter with a first-run default (living 25, kitchen 55, bathroom 50, sleep 85,
    /// cleanliness 20, health 24, teeth 20) and clamps stored values into range.
    /// </summary>
    void Awake()
    {
        int energijaDnevnaSobaIgra = PlayerPrefs.GetInt("EnergijaSobaIgra", 25);
        energijaDnevnaSoba = Mathf.Clamp(energijaDnevnaSobaIgra, 0, 100);

        int energijaKuhinjaSobaPomocna = PlayerPrefs.GetInt("EnergijaKuhinja", 55);
        energijaKuhinjaSoba = Mathf.Clamp(energijaKuhinjaSobaPomocna, 0, 100);

        int energijaKupatiloSobaPomocna = PlayerPrefs.GetInt("EnergijaKupatilo", 50);
        // Bathroom is clamped to 0..50, not 0..100, because its bar adds the two cleanliness
        // meters (25 each) to reach 100.
        energijaKupatiloSoba = Mathf.Clamp(energijaKupatiloSobaPomocna, 0, 50);

        int energijaSpavacaSobaPomocna = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85);
        energijaSpavacaSoba = Mathf.Clamp(energijaSpavacaSobaPomocna, 0, 100);

        int energijaCistocePomocna = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 20);
        trenutnaVrednostCistoce = Mathf.Clamp(energijaCistocePomocna, 0, 25);

        int energijaZdravljaPomocna = PlayerPrefs.GetInt("trenutnaVrednostZdravlja", 24);
        trenutnaVrednostZdravlja = Mathf.Clamp(energijaZdravljaPomocna, 0, 100);

        int energijaCistoceZubaPomocna = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20);
        trenutnaVrednostCistoceZuba = Mathf.Clamp(energijaCistoceZubaPomocna, 0, 25);

        // Paints the bars at their loaded values right away; Update then eases them from there.
        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        // Bathroom bar value is the sum of three meters, e.g. 30 + 20 + 10 = 60 out of a maximum
        // of 50 + 25 + 25 = 100.
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
    }

    /// <summary>
    /// Same three-meter sum the bathroom bar shows, for other scripts.
    /// </summary>
    public int VratiUkupnuVrednostkupatilo()
    {
        return (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
    }

    void Start()
    {
        // From here on pause and resume events are processed.
        palimIgru = false;
        // Tajmer fires first after 1 s and then every second.
        InvokeRepeating("Tajmer", 1.0f, 1.0f);

        // Runs after Awake has loaded the meters, so elapsed-time drain is applied to the saved
        // values.
        ProveriPosleVremenskePauze();
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
        pranjeAktivno = false;

        // Looked up by name each start; when the object is absent both branches below leave it
        // alone.
        muveObjekat = GameObject.Find("MusiceRotTusiranjeScena");

        // prljavJe was just recomputed by the catch-up, so the flies match the current
        // cleanliness.
        if (prljavJe)
        {
            if (muveObjekat != null)
            {
                muveObjekat.SetActive(true);
            }
        }
        else
        {
            if (muveObjekat != null)
            {
                muveObjekat.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Applies drain for the time since the saved exit, then refreshes every status flag and clears
    /// the mini-game state.
    /// </summary>
    private void ProveriPosleVremenskePauze()
    {

        // Entry time is compared later by VratiVremeNotifikacije against the last scheduled
        // notification time.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());

        // On first run there is no exit time; using now makes every catch-up below see zero
        // elapsed seconds.
        if(!PlayerPrefs.HasKey("StaroVremeIzlaz"))
        {
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        }

        // All meter changes come first, then all flag checks, so each flag reflects the final
        // caught-up value.
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();
        ProveriZdravlje();
        ProveriCistocu();
        ProveriCistocuZuba();

        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoceZuba();
        ProveriEnergijuZdravlja();

        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;


    }

    /// <summary>
    /// Below 10 of 100 counts as bored.
    /// </summary>
    private void ProveriEnergijuDnevna() {

        if (energijaDnevnaSoba < 10)
        {
            smorenJe = true;
        }
        else
        {
            smorenJe = false;
        }

    }

    /// <summary>
    /// Below 10 of 100 counts as hungry.
    /// </summary>
    private void ProveriEnergijuKuhinja() {

        if (energijaKuhinjaSoba < 10)
        {
            gladanJe = true;
        }
        else
        {
            gladanJe = false;
        }
    }

    /// <summary>
    /// Under 10 sets the urgent flag; under 30 allows the small toilet action. mozeDaKaki ends
    /// false in both branches.
    /// </summary>
    private void ProveriEnergijuKupatilo() {

        if (energijaKupatiloSoba < 10)
        {
            pishkiMuSe = true;
        }
        else
        {
            pishkiMuSe = false;
        }

        if (energijaKupatiloSoba < 30)
        {
            mozeDaPiski = true;
            mozeDaKaki = false;
        }
        else
        {
            mozeDaPiski = false;
            mozeDaKaki = false;
        }

    }

    /// <summary>
    /// Below 10 counts as tired; a full meter while the avatar sleeps sends a wake-up message to
    /// the object named "0Bedroom" if it exists.
    /// </summary>
    private void ProveriEnergijuSpavanje()
    {

        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }

        if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar == true)
        {
            Debug.Log("Probudi Pandu");
            if (GameObject.Find("0Bedroom") != null)
            {
                GameObject.Find("0Bedroom").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }

    }

    /// <summary>
    /// Cleanliness below 5 of 25 counts as dirty, and the tint alpha is then 1 - 0.02 × value, e.g.
    /// 4 gives 0.92 and 0 gives 1.0.
    /// </summary>
    private void ProveriEnergijuCistoce()
    {


        if (trenutnaVrednostCistoce < 5)
        {
            prljavJe = true;
        }
        else
        {
            prljavJe = false;
        }

        // Skipped while washing so this does not overwrite the fade that Update is running.
        if (prljavJe && !pranjeAktivno)
        {
            Color c = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(c.r, c.g, c.b, 1.0f - (trenutnaVrednostCistoce * 0.02f)));
            strokaMatZubi.SetColor("_TintColor", new Color(c.r, c.g, c.b, 1.0f - (trenutnaVrednostCistoce * 0.02f)));
        }
        else if (!pranjeAktivno)
        {
            Color c = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(c.r, c.g, c.b, 0.0f));
            strokaMatZubi.SetColor("_TintColor", new Color(c.r, c.g, c.b, 0.0f));
        }

        // DontRequireReceiver means no error is raised if the shower object has no handler for the
        // message.
        if (showerControll != null)
        {
            if (prljavJe == true)
            {
                showerControll.SendMessage("SetDirty", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                showerControll.SendMessage("SetClean", SendMessageOptions.DontRequireReceiver);
            }

        }
    }

    /// <summary>
    /// Teeth below 10 of 25 count as dirty; the value is also written to PlayerPrefs on each check
    /// (without a flush).
    /// </summary>
    private void ProveriEnergijuCistoceZuba()
    {

        if (trenutnaVrednostCistoceZuba < 10)
        {
            prljaviZubi = true;
        }
        else
        {
            prljaviZubi = false;
        }

        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);

        if (mirrorsControll != null)
        {
            if (prljaviZubi == true)
            {
                mirrorsControll.SendMessage("SetDirtyTeeth", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                mirrorsControll.SendMessage("SetCleanTeeth", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Health below 3 counts as sick; the first time that happens a marker key is stored and never
    /// removed here.
    /// </summary>
    private void ProveriEnergijuZdravlja()
    {

        if (trenutnaVrednostZdravlja < 3)
        {
            bolestanJe = true;
        }
        else
        {
            bolestanJe = false;
        }

        if (!PlayerPrefs.HasKey("prviputbolestan"))
        {
            if (bolestanJe)
            {
                PlayerPrefs.SetString("prviputbolestan", "sss");
            }
        }

        Debug.Log("Trenutna Vrednost Zdravlja " + trenutnaVrednostZdravlja);

    }

    /// <summary>
    /// Three cases: a mini-game started but not finished changes nothing; a finished one applies
    /// per-round rewards; otherwise elapsed time drains the meter.
    /// </summary>
    private void ProveriDnevnuSobu()
    {
        if (poceoMiniIgricu && !odigraoMiniIgricu)
        {
            Debug.Log("samo poceo mini");
        }
        else if (odigraoMiniIgricu)
        {
            // Per round: +10 living room, -2 kitchen and -2 sleep, so 3 rounds give +30, -6 and
            // -6; the elapsed-time drain is skipped in this case.
            int izracunSekundi = (brojacPartijaMiniGames) * 10;
            DodajEnergijuDnevna(izracunSekundi);
            int izracunSekundiMinus = (brojacPartijaMiniGames) * 2;
            SmanjiEnergijuKuhinja(izracunSekundiMinus);
            SmanjiEnergijuSpavanje(izracunSekundiMinus);
        }
        else
        {
            System.DateTime danasnjiDatum = System.DateTime.Now;
            long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
            System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);
            System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);
            // One lost point per 20 s away: an hour away is 3600 / 20 = 180 points, which clamps
            // the meter to 0.
            int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;
            int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaSmanjenjeDnevna;
            SmanjiEnergijuDnevna(izracunSekundi);
        }
        // Cleared so the next resume falls back to the elapsed-time case.
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
        brojacPartijaMiniGames = 0;

    }

    /// <summary>
    /// One kitchen point per 40 s away: an hour gives 3600 / 40 = 90 points.
    /// </summary>
    private void ProveriKuhinju()
    {
        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;

        int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(izracunSekundi);
    }

    /// <summary>
    /// Half the normal rate: an hour gives 3600 / 40 = 90, then 90 / 2 = 45 points (both divisions
    /// truncate).
    /// </summary>
    private void ProveriKupatilo()
    {
        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;

        int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuKupatilo(izracunSekundi / 2);


    }

    /// <summary>
    /// Left awake drains 1 per 20 s away; left asleep refills 1 per 36 s, so an hour asleep gives
    /// 100 points and fills the meter. A missing key counts as awake.
    /// </summary>
    private void ProveriSpavacu()
    {
        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        string ostaviloDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
        if (ostaviloDaSpava == "ne")
        {
            int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;
            int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaSmanjenjeSpavaca;
            SmanjiEnergijuSpavanje(izracunSekundi);
        }
        else
        {
            int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;
            int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaPovecanjeSpavaca;
            // The refill goes through DodajEnergijuSpavanje, so sleeping while away also grants
            // score points.
            DodajEnergijuSpavanje(izracunSekundi);
        }

    }

    /// <summary>
    /// A quarter of the bathroom rate: an hour gives 3600 / 40 = 90, then 90 / 4 = 22 points.
    /// </summary>
    private void ProveriCistocu()
    {
        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalSeconds;

        int izracunSekundi = ukupnoRazlikaSekundi / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuCistoce(izracunSekundi / 4);
    }

    /// <summary>
    /// Health loses one point per two whole hours away (5 h gives 2); in test mode it loses one per
    /// minute instead.
    /// </summary>
    private void ProveriZdravlje()
    {
        int izracunSec = 0;

        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        if (!Komunikacija.notifTest)
        {
            izracunSec = (int)(razlikaDatuma.TotalHours / 2);
        }
        else
        {
            izracunSec = (int)(razlikaDatuma.TotalMinutes);
        }

        SmanjiEnergijuZdravlja(izracunSec);
    }

    /// <summary>
    /// Teeth lose one point per whole hour away, so 3 h 50 min gives 3.
    /// </summary>
    private void ProveriCistocuZuba()
    {
        System.DateTime danasnjiDatum = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime datumIzlaza = System.DateTime.FromBinary(temp);

        System.TimeSpan razlikaDatuma = danasnjiDatum.Subtract(datumIzlaza);

        int ukupnoRazlikaSekundi = (int)razlikaDatuma.TotalHours;

        int izracunSekundi = ukupnoRazlikaSekundi;
        SmanjiEnergijuCistoceZuba(izracunSekundi);
    }

    /// <summary>
    /// Called every second; each meter's counter fires its step once it reaches that meter's
    /// threshold.
    /// </summary>
    private void Tajmer()
    {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;

        // While petted the threshold is 1, so the living room gains every tick; otherwise it loses
        // 1 every 20 ticks.
        if (DnevnaSoba.mazisGa == true)
        {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
            {
                brojacSekundiDnevna = 0;
                PovecajDnevnuZa1();
                // Points are granted only if energy is still below 100 after the raise, so the
                // step that reaches 100 gives none.
                if (energijaDnevnaSoba < 100)
                {
                    levelKontroler.PovecajPoene(3);
                }
            }
        }
        else
        {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
            {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }

        // Every 40 ticks the kitchen loses one point.
        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        // Every 40 ticks bathroom and body cleanliness each lose one point unless washing.
        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

        // The sleep counter is shared by both branches and not reset when the sleep state changes,
        // so the first step after a switch can come early.
        if (SpavacaSoba.spavaAvatar == true)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        }
        else
        {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }

    }

    /// <summary>
    /// Floors at 0 and refreshes the bored flag.
    /// </summary>
    private void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }
        ProveriEnergijuDnevna();
    }

    public void PrestaniSrce()
    {
        lerpujSrce = false;

    }

    /// <summary>
    /// Adds 3 and caps at 100, e.g. 98 becomes 101 and then 100; after the cap skale is at most 1,
    /// so the heart flag is always set.
    /// </summary>
    private void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100)
        {
            energijaDnevnaSoba += 3;
        }
        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;

        }

        skale = ((float)energijaDnevnaSoba / 100);
        if (skale <= 1)
        {
            lerpujSrce = true;
        }

        ProveriEnergijuDnevna();
    }

    private void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Both bathroom meters freeze during washing; the clamps below keep the bathroom meter from
    /// going negative.
    /// </summary>
    private void SmanjiKupatiloZa1()
    {

        if (energijaKupatiloSoba > 0 && !pranjeAktivno)
        {
            energijaKupatiloSoba--;
        }

        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno)
        {
            trenutnaVrednostCistoce--;
        }

        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }

        if (energijaKupatiloSoba >= 100)
        {
            energijaKupatiloSoba = 100;
        }

        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Floors at 0 and refreshes the tired flag.
    /// </summary>
    private void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Gains 1 and one point only below 100; the following check can wake the avatar once it
    /// reaches 100.
    /// </summary>
    private void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
            levelKontroler.PovecajPoene(1);
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Runs every frame: fades dirt while washing and eases each bar toward its meter.
    /// </summary>
    void Update()
    {
        if (pranjeAktivno)
        {
            // Each frame moves the alpha 2% of the way toward 0, so it approaches transparent
            // gradually rather than in a fixed time.
            Color c = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(c.r, c.g, c.b, 0.0f), 0.02f));
            strokaMatZubi.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(c.r, c.g, c.b, 0.0f), 0.02f));
        }

        // Stops updating once the bar is within 0.01 of the meter, so idle frames do no UI work.
        if (Mathf.Abs(trenutnaVrednostDnevna - (energijaDnevnaSoba)) > 0.01f)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - (energijaKuhinjaSoba)) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress (trenutnaVrednostKuhinja);
        }

        // The bathroom bar's target is the three-meter sum, matching what Awake painted.
        if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f)
        {
                trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba), brzinaLerpa);
                kupatiloDugme.PodesiProgress (trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - (energijaSpavacaSoba)) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress (trenutnaVrednostSpavaca);
        }

    }



    /// <summary>
    /// Raw meter getters; VratiEnergijuKupatilo returns only the 0..50 bathroom meter, without the
    /// cleanliness parts.
    /// </summary>
    public int VratiEnergijuCistoceZuba()
    {
        return trenutnaVrednostCistoceZuba;
    }

    public int VratiEnergijuCistoce()
    {
        return trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }

    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }

    public int VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }

    /// <summary>
    /// Caps at 100, then grants points equal to the requested amount clamped to 0..101, not the
    /// amount actually gained: 95 + 10 ends at 100 but still gives 10 points.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }
        if (energijaDnevnaSoba <= 100)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }

        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Same capped increase as DodajEnergijuDnevna but grants no score points.
    /// </summary>
    public void DodajEnergijuDnevnaIzTeretane(int en)
    {
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Floors at 0 and refreshes the bored flag.
    /// </summary>
    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;
        if (energijaDnevnaSoba < 0)
        {
            energijaDnevnaSoba = 0;
        }

        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Caps at 100 and grants points for the requested amount, like the living-room version.
    /// </summary>
    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }
        if (energijaKuhinjaSoba <= 100)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }

        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Floors at 0 and refreshes the hungry flag.
    /// </summary>
    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;
        if (energijaKuhinjaSoba < 0)
        {
            energijaKuhinjaSoba = 0;
        }

        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Started by method name so PrekiniNuzdu can stop the same coroutine by that name.
    /// </summary>
    public void Pishkio(bool malaNuzda)
    {
        StartCoroutine("Nuzda", malaNuzda);
    }

    public void PrekiniNuzdu()
    {
        StopCoroutine("Nuzda");
    }

    /// <summary>
    /// Refills the bathroom meter to 50 over time: the gap is measured once at the start and spread
    /// over the steps.
    /// </summary>
    IEnumerator Nuzda(bool mala)
    {
        int razlika = 50 - energijaKupatiloSoba;
        if (mala)
        {
            // Small: 10 steps of 0.5 s (5 s); from 20 the gap is 30, so each step adds 3.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += razlika / 10;
                ProveriEnergijuKupatilo();
            }
        }
        else
        {
            // Large: 14 steps of 0.5 s (7 s); a gap of 30 adds 30 / 14 = 2 per step, reaching 48,
            // and the snap below supplies the rest.
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += razlika / 14;
                ProveriEnergijuKupatilo();
            }
        }
        // Snaps to exactly 50 to absorb integer-division remainders, then grants points equal to
        // the initial gap; if the coroutine is stopped early, neither the snap nor the points
        // happen.
        energijaKupatiloSoba = 50;
        levelKontroler.PovecajPoene(razlika);
        ProveriEnergijuKupatilo();
    }

    /// <summary>
    /// Starts washing: freezes bathroom drain and lets Update fade the dirt tint.
    /// </summary>
    public void KrecePranje()
    {
        pranjeAktivno = true;
    }

    public void StaoPranje()
    {
        pranjeAktivno = false;
    }

    /// <summary>
    /// Finishes washing: points only if not already at 25, then cleanliness is refilled and the
    /// dirt state recomputed.
    /// </summary>
    public void Opran()
    {
        pranjeAktivno = false;
        if (trenutnaVrednostCistoce < 25)
        {
            levelKontroler.PovecajPoene (25);
        }
        trenutnaVrednostCistoce = 25;
        ProveriEnergijuCistoce();

        // The achievement message is sent only when Komunikacija reports network and the counter
        // object exists.
        if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("OkupanPanda");
        }
    }

    /// <summary>
    /// Refills teeth only below 22, so values 22 to 24 give no points and no refill; the result is
    /// stored either way.
    /// </summary>
    public void OpraniZubi()
    {
        if (trenutnaVrednostCistoceZuba < 22)
        {
            levelKontroler.PovecajPoene (25);
            trenutnaVrednostCistoceZuba = 25;

            if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("OpraniZubiPuta");
            }

        }

        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);

        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Clamps to 0..50 and rechecks both the bathroom and the cleanliness states.
    /// </summary>
    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;
        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }
        if (energijaKupatiloSoba > 50)
        {
            energijaKupatiloSoba = 50;
        }

        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Clamps body cleanliness to 0..25 and refreshes the dirt tint and shower state.
    /// </summary>
    public void SmanjiEnergijuCistoce(int en)
    {
        trenutnaVrednostCistoce -= en;
        if (trenutnaVrednostCistoce < 0)
        {
            trenutnaVrednostCistoce = 0;
        }
        if (trenutnaVrednostCistoce > 25)
        {
            trenutnaVrednostCistoce = 25;
        }
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Clamps teeth cleanliness to 0..25 and refreshes the mirror state.
    /// </summary>
    public void SmanjiEnergijuCistoceZuba(int en)
    {
        trenutnaVrednostCistoceZuba -= en;
        if (trenutnaVrednostCistoceZuba < 0)
        {
            trenutnaVrednostCistoceZuba = 0;
        }
        if (trenutnaVrednostCistoceZuba > 25)
        {
            trenutnaVrednostCistoceZuba = 25;
        }
        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Clamps to 0..100, then grants points for the requested amount clamped to 0..101, like the
    /// other add methods.
    /// </summary>
    public void DodajEnergijuSpavanje(int en)
    {
        Debug.Log("dodaje " + en);
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }
        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }
        if (energijaSpavacaSoba <= 100)
        {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }


        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;
        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }
        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Floors at 0; ProveriEnergijuZdravlja then decides whether the pet is sick.
    /// </summary>
    private void SmanjiEnergijuZdravlja(int en)
    {
        trenutnaVrednostZdravlja -= en;
        if (trenutnaVrednostZdravlja < 0)
        {
            trenutnaVrednostZdravlja = 0;
        }
        ProveriEnergijuZdravlja();
    }

    /// <summary>
    /// Fills sleep to 100 and stores it; points only when sleep was not already full.
    /// </summary>
    public void PopioPotionEnergijaSpavanje()
    {

        // Sends the event name string to the Komunikacija object only when that object is found.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "popila_energy_potion");
        }

        if (energijaSpavacaSoba < 100)
        {
            levelKontroler.PovecajPoene(20);
        }
        energijaSpavacaSoba = 100;

        umoranJe = false;
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        ProveriEnergijuSpavanje();
        if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("PopioEnergyPotion");
        }

        // In the bedroom the effect shows after 0.1 s; elsewhere cocktail animation 2 plays first
        // and the effect waits 3 s.
        if (spavacaSoba == true)
        {
            Invoke("PrikaziEfekatSpavanje", 0.1f);
        }
        else
        {
            GameObject.Find("KontrolaAnimacija").GetComponent<KontrolaAnimacija>().AnimacijaKokteli(2);
            Invoke("PrikaziEfekatSpavanje", 3f);
        }
    }

    /// <summary>
    /// Uses sound index 1 and enables the sleep effect if assigned.
    /// </summary>
    void PrikaziEfekatSpavanje()
    {
        zvuciMagije[1].Play();
        if (efekatPotionSpavanje != null)
        {
            efekatPotionSpavanje.SetActive(true);
        }

    }

    /// <summary>
    /// Empties the kitchen meter so the pet becomes hungry; no points are granted.
    /// </summary>
    public void PopioPotionHungry()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "popila_hungry_potion");
        }
        gladanJe = true;
        energijaKuhinjaSoba = 0;

        ProveriEnergijuKuhinja();
        if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("PopioHungryPotion");
        }
        // Same timing as the sleep potion but with cocktail animation 3 and sound index 2.
        if (spavacaSoba == true)
        {
            Invoke("PrikaziEfekatHungry", 0.1f);
        }
        else
        {
            GameObject.Find("KontrolaAnimacija").GetComponent<KontrolaAnimacija>().AnimacijaKokteli(3);
            Invoke("PrikaziEfekatHungry", 3f);
        }
    }

    void PrikaziEfekatHungry()
    {
        zvuciMagije[2].Play();
        if (hungryEfekat != null)
        {
            hungryEfekat.SetActive(true);
        }
    }

    /// <summary>
    /// Resets health to 24 and always grants 20 points, whether or not the pet was sick.
    /// </summary>
    public void PopioPotionHealth()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "popila_health_potion");
        }

        bolestanJe = false;
        trenutnaVrednostZdravlja = 24;
        levelKontroler.PovecajPoene(20);
        ProveriEnergijuZdravlja();

        if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("PopioHealthPotion");
        }
        // Same timing pattern with cocktail animation 4; the effect uses sound index 0.
        if (spavacaSoba == true)
        {
            Invoke("PrikaziEfekatHealth", 0.1f);
        }
        else
        {
            GameObject.Find("KontrolaAnimacija").GetComponent<KontrolaAnimacija>().AnimacijaKokteli(4);
            Invoke("PrikaziEfekatHealth", 3f);
        }
    }

    void PrikaziEfekatHealth()
    {
        if (healthEfekat != null)
        {
            healthEfekat.SetActive(true);
        }
        zvuciMagije[0].Play();
    }

    /// <summary>
    /// Plays the effect at once, stores the size setting and the static flag, then reloads a room
    /// through KontrolaProtokaKrozEkrane.
    /// </summary>
    public void PopioPotionSize()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "popila_baby_potion");
        }

        zvuciMagije[3].Play();
        if (sizeEfekat != null)
        {
            sizeEfekat.SetActive(true);
        }
        if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("BabyPotion");
        }
        // In the bedroom no cocktail animation is played; elsewhere animation 1 plays.
        if (spavacaSoba == true)
        {

        }
        else
        {
            GameObject.Find("KontrolaAnimacija").GetComponent<KontrolaAnimacija>().AnimacijaKokteli(1);
        }
        PlayerPrefs.SetInt("VelicinaPande", 1);
        BeetweenScenesManager.smanjioJeModel = true;

        KontrolaProtokaKrozEkrane kontrolaProtoka = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();


        // Chooses the room by the loaded scene's build index: 24 or 2 opens the living room, 25 or
        // 15 the kitchen, 26 or 16 the bathroom, and any other index the bedroom.
        if (Application.loadedLevel == 24 || Application.loadedLevel == 2)
        {
            kontrolaProtoka.UpaliSobuDnevnu();
        }
        else if (Application.loadedLevel == 25 || Application.loadedLevel == 15)
        {
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        else if (Application.loadedLevel == 26 || Application.loadedLevel == 16)
        {
            kontrolaProtoka.UpaliSobuKupatilo();
        }
        else
        {
            kontrolaProtoka.UpaliSobuSpavacu();
        }

    }




    /// <summary>
    /// Pausing saves and schedules reminders; resuming runs the catch-up and cancels pending
    /// reminders.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        Debug.Log("OnApplicationPause: " + paused);
        if (palimIgru)
        {
            return;
        }
        if (paused == true)
        {
            Debug.Log("Ide na pauzu");
            // Save and the sleep flag are flushed before scheduling, so the exit state is on disk
            // even if the app is killed while scheduling.
            SacuvajVremenaIzlaz();
            if (SpavacaSoba.spavaAvatar == true)
            {
                Debug.Log("OstavljenDaSpava");
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else
            {
                Debug.Log("nije OstavljenDaSpava");
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }
            PlayerPrefs.Save();
            ZakaziSveNotifikacije();
        }
        else
        {
            Debug.Log("Vraca se sa pauze");
            // Elapsed pause time is applied the same way as on a fresh start.
            ProveriPosleVremenskePauze();
            poceoMiniIgricu = false;
            odigraoMiniIgricu = false;
            // Reminders scheduled at pause are cancelled because the player is back, and
            // scheduling is re-enabled for the next pause.
            ObrishiStareNotifikacije();
            Komunikacija.moguNotifikacije = true;
        }
    }

    /// <summary>
    /// Schedules only when both Komunikacija flags allow it: the need reminder, then the sickness
    /// reminder.
    /// </summary>
    private void ZakaziSveNotifikacije()
    {
        if (Komunikacija.moguNotifikacije == true && Komunikacija.notifDozvojene == true)
        {
            ZakaziNotifikacije();
            ZakaziNotifikacijuBolestan();
            ZakaziNotifikacijuStvari();
        }

    }

    /// <summary>
    /// Emoji prefix for a localized message index; an index with no entries or outside 0..28 yields
    /// just the trailing space.
    /// </summary>
    string PreTekstaEmojis(int notifID)
    {
        Debug.Log("PreTekstaEmojis: " + notifID);
        string emojiString = string.Empty;
        if (notifID == 0)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.unamused_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_cat_face);
        }
        else if (notifID == 1)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.beating_heart);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.broken_heart);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sparkling_heart);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.heart_decoration);
        }
        else if (notifID == 2)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.face_savouring_delicious_food);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.candy);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.lollipop);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.doughnut);
        }
        else if (notifID == 3)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.grinning_face_with_smiling_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.grinning_face_with_smiling_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.grinning_face_with_smiling_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sunrise);
        }
        else if (notifID == 4)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleepy_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleeping_symbol);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleeping_symbol);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.last_quarter_moon_with_face);
        }
        else if (notifID == 5)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_cat_face);
        }
        else if (notifID == 6)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.wrapped_present);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.fireworks);
        }
        else if (notifID == 7)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.wrapped_present);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.fireworks);
        }
        else if (notifID == 8)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.wrapped_present);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.fireworks);
        }
        else if (notifID == 9)
        {

        }
        else if (notifID == 10)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.face_savouring_delicious_food);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.candy);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.lollipop);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.doughnut);
        }
        else if (notifID == 11)
        {

        }
        else if (notifID == 12)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.dress);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.highheeled_shoe);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 13)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.dress);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.highheeled_shoe);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 14)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_cat_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.broken_heart);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.broken_heart);
        }
        else if (notifID == 15)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.water_closet);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.toilet);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 16)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.grinning_cat_face_with_smiling_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.grinning_cat_face_with_smiling_eyes);
        }
        else if (notifID == 17)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.wrapped_present);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.dress);
        }
        else if (notifID == 18)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.hospital);
        }
        else if (notifID == 19)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.hospital);
        }
        else if (notifID == 20)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 21)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.clock_face_onethirty);
        }
        else if (notifID == 22)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleeping_symbol);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleepy_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.clock_face_onethirty);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 23)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleeping_symbol);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleepy_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.clock_face_onethirty);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 24)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_heartshaped_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.victory_hand);
        }
        else if (notifID == 25)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_heartshaped_eyes);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.victory_hand);
        }
        else if (notifID == 26)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.nail_polish);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.ring);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.growing_heart);
        }
        else if (notifID == 27)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.nail_polish);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.ring);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.growing_heart);
        }
        else if (notifID == 28)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.lipstick);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.kiss_mark);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.beating_heart);
        }
        return emojiString+" ";
    }


    /// <summary>
    /// Emoji suffix for the same message index, with a leading space; indices with no entries yield
    /// a single space.
    /// </summary>
    string PosleTekstaEmojis(int notifID)
    {
        Debug.Log("PosleTekstaEmojis: " + notifID);
        string emojiString = string.Empty;
        if (notifID == 0)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.video_game);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.revolving_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.heart_with_ribbon);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.paw_prints);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.cat_face);
        }
        else if (notifID == 1)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.face_throwing_a_kiss);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.person_raising_both_hands_in_celebration);
        }
        else if (notifID == 2)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.fork_and_knife);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.watermelon);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.strawberry);
        }
        else if (notifID == 3)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sun_with_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.electric_light_bulb);
        }
        else if (notifID == 4)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.electric_light_bulb);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sleeping_symbol);
        }
        else if (notifID == 5)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.person_frowning);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.person_with_pouting_face);
        }
        else if (notifID == 6)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
        }
        else if (notifID == 7)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.hundred_points_symbol);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
        }
        else if (notifID == 8)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.money_bag);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.cat);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 9)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
        }
        else if (notifID == 10)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.aubergine);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.watermelon);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.strawberry);
        }
        else if (notifID == 11)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.ribbon);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.wrapped_present);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.party_popper);
        }
        else if (notifID == 12)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.dress);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.highheeled_shoe);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 13)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.dress);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.highheeled_shoe);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.thumbs_up_sign);
        }
        else if (notifID == 14)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.crying_cat_face);
        }
        else if (notifID == 15)
        {

        }
        else if (notifID == 16)
        {

        }
        else if (notifID == 17)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.balloon);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.confetti_ball);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.ribbon);
        }
        else if (notifID == 18)
        {

            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
        }
        else if (notifID == 19)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.weary_face);
        }
        else if (notifID == 20)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.cat_face);
        }
        else if (notifID == 21)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 22)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 23)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 24)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.pencil);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 25)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.pencil);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.two_hearts);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_open_mouth);
        }
        else if (notifID == 26)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.heart_decoration);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_heartshaped_eyes);
        }
        else if (notifID == 27)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.heart_decoration);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.smiling_cat_face_with_heartshaped_eyes);
        }
        else if (notifID == 28)
        {
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.sparkling_heart);
            emojiString += Emojis.VratiEmoji(Emojis.EmojiType.revolving_hearts);
        }
        return " "+emojiString;
    }
    /// <summary>
    /// Schedules a message after a fixed delay with no spacing or night adjustment; delays under 60
    /// s are raised to 60.
    /// </summary>
    void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        if (zaKojeVreme < 60)
        {
            zaKojeVreme = 60;
        }

        // The language key picks a resource file, defaulting to "Engleski"; the message is the
        // child at index notifId of the document's first node.
        string chosenLanguage = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset thisAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + chosenLanguage);
        System.Xml.XmlDocument rawXmlFile = new System.Xml.XmlDocument();
        // With no resolver the XML loader does not fetch external entities or DTDs.
        rawXmlFile.XmlResolver = null;
        rawXmlFile.LoadXml(thisAsset.ToString());
        System.Xml.XmlNode node = rawXmlFile.FirstChild;

        string forSend = node.ChildNodes[notifId].InnerText;
        

        forSend = PreTekstaEmojis(notifId) + forSend + PosleTekstaEmojis(notifId);

        Debug.Log("ZakazujeBezUslova: " + forSend + " sa id:" + idNotifikacije + " za: " + zaKojeVreme);


        // Calls the Android activity's NotifikacijaStandardna with the text, the notification ID
        // and the delay in seconds; only works on Android.
        using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject javaObject = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                javaObject.Call("NotifikacijaStandardna", forSend, idNotifikacije, zaKojeVreme);
            }
        }
        return;
    }

    /// <summary>
    /// Like the unconditional version, but the time is spaced by VratiVremeNotifikacije and then
    /// moved out of night hours.
    /// </summary>
    void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije) {
        if (zaKojeVreme < 60)
        {
            zaKojeVreme = 60;
        }

        string chosenLanguage = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset thisAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + chosenLanguage);
        System.Xml.XmlDocument rawXmlFile = new System.Xml.XmlDocument();
        rawXmlFile.XmlResolver = null;
        rawXmlFile.LoadXml(thisAsset.ToString());
        System.Xml.XmlNode node = rawXmlFile.FirstChild;

        string forSend = node.ChildNodes[notifId].InnerText;
        forSend = PreTekstaEmojis(notifId) + forSend + PosleTekstaEmojis(notifId);


        Debug.Log("Zakazuje: " + forSend + " za: " + zaKojeVreme);

        System.DateTime vreme = VratiVremeNotifikacije(zaKojeVreme);

        // Hours after 21 move to 09 the next day with minutes kept: 23:40 plus 1 h is 00:40, plus
        // 9 h is 09:40. Hours before 9 move to the same day: 05:15 becomes 09:15.
        if (vreme.Hour > 21)
        {
            vreme = vreme.AddHours(24 - vreme.Hour);
            vreme = vreme.AddHours(9);
        }
        else if (vreme.Hour < 9)
        {
            vreme = vreme.AddHours(9 - vreme.Hour);
        }

        // Converted back to seconds from now, which is what the Android method expects.
        int buduciTrenutak = (int)vreme.Subtract(System.DateTime.Now).TotalSeconds;

        Debug.Log("ZakazujeSaUslovom: " + forSend + " sa id:" + idNotifikacije + " za: " + buduciTrenutak);
        using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject javaObject = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                javaObject.Call("NotifikacijaStandardna", forSend, idNotifikacije, buduciTrenutak);
            }
        }
        return;
    }

    /// <summary>
    /// Keeps reminders at least an hour apart using two stored times: VremeNotifikacije (last
    /// scheduled time) and ZabranaNotifikacije (that time plus 3600 s).
    /// </summary>
    private System.DateTime VratiVremeNotifikacije(int zaKojeVreme)
    {
        System.DateTime datumZakazivanja;

        // First scheduling ever: fire after the delay, and block anything else for one hour past
        // that.
        if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
        {
            Debug.Log("nema zabranu (prvi put)");
            System.DateTime danasnjiDatum = System.DateTime.Now;
            System.DateTime zabranaDatum = danasnjiDatum.AddSeconds((zaKojeVreme + 3600));

            System.DateTime ulazniDatum = System.DateTime.Now;
            System.DateTime zakazivanjeDatum = ulazniDatum.AddSeconds(zaKojeVreme);

            Debug.Log("Vreme Ulaza je " + zakazivanjeDatum);
            datumZakazivanja = zakazivanjeDatum;

            PlayerPrefs.SetString("ZabranaNotifikacije", zabranaDatum.ToBinary().ToString());
            PlayerPrefs.SetString("VremeNotifikacije", zakazivanjeDatum.ToBinary().ToString());
        }
        else
        {
            Debug.Log("ima zabranu ");
            long zabranaLong = System.Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime zabranaDo = System.DateTime.FromBinary(zabranaLong);
            System.TimeSpan razlika = new System.TimeSpan(0);

            long vremeUlozaLong = System.Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime vremeUlaza = System.DateTime.FromBinary(vremeUlozaLong);

            long vremeZakazivanjaLong = System.Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime vremeZakazivanja = System.DateTime.FromBinary(vremeZakazivanjaLong);

            // Compares the stored binary values directly; an entry before the last scheduled time
            // means the player returned before it fired, so it is rescheduled fresh.
            if (vremeUlozaLong < vremeZakazivanjaLong)
            {
                Debug.Log("ima zabranu  zakazivanje pre notifikacije");

                System.DateTime danasnjiDatum = System.DateTime.Now;
                System.DateTime zabranaDatum = danasnjiDatum.AddSeconds((zaKojeVreme + 3600));
                PlayerPrefs.SetString("ZabranaNotifikacije", zabranaDatum.ToBinary().ToString());

                {
                    System.DateTime ulazniDatum = System.DateTime.Now;
                    System.DateTime zakazivanjeDatum = ulazniDatum.AddSeconds(zaKojeVreme);
                    datumZakazivanja = zakazivanjeDatum;
                    PlayerPrefs.SetString("VremeNotifikacije", zakazivanjeDatum.ToBinary().ToString());
                }

            }
            else
            {
                Debug.Log("ima zabranu  zakazivanje posle notifikacije");

                System.DateTime danasnjiDatum = System.DateTime.Now;
                // Measures how far the block end lies beyond the requested fire time.
                razlika = zabranaDo.Subtract(danasnjiDatum.AddSeconds(zaKojeVreme));

                // Requested time is after the block: schedule normally and start a new one-hour
                // block after it.
                if (razlika < new System.TimeSpan(0))
                {
                    Debug.Log("ima zabranu  zakazivanje posle zabrane");
                    System.DateTime today = System.DateTime.Now;
                    System.DateTime zabranazbrojena = today.AddSeconds(zaKojeVreme + 3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranazbrojena.ToBinary().ToString());

                    System.DateTime ulazak = System.DateTime.Now.AddSeconds(zaKojeVreme);
                    datumZakazivanja = ulazak;
                    PlayerPrefs.SetString("VremeNotifikacije", ulazak.ToBinary().ToString());

                }
                else
                {
                    // Requested time falls inside the block: fire at the block end and extend the
                    // block an hour, e.g. block to 14:00, now 12:00, delay 30 min gives 14:00 with
                    // the block moved to 15:00.
                    Debug.Log("ima zabranu  zakazivanje pre zabrane");

                    System.DateTime zabranazbrojena = zabranaDo.AddSeconds(3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", zabranazbrojena.ToBinary().ToString());

                    System.DateTime ulazak = zabranaDo;
                    datumZakazivanja = ulazak;
                    PlayerPrefs.SetString("VremeNotifikacije", ulazak.ToBinary().ToString());
                }

            }
        }
        return datumZakazivanja;
    }

    /// <summary>
    /// Cancels pending reminders, then schedules a single need reminder: wake-up time if asleep,
    /// otherwise the need that empties soonest.
    /// </summary>
    private void ZakaziNotifikacije()
    {
        ObrishiStareNotifikacije();

        if (SpavacaSoba.spavaAvatar == true)
        {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {
            // Seconds until each meter reaches 0 at its drain rate, e.g. sleep 50 × 20 = 1000 s,
            // kitchen 30 × 40 = 1200 s, cleanliness 20 × 40 × 2 = 1600 s, teeth 10 h = 36000 s.
            int vremeSpavacaSoba = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
            int vremeDnevnaSoba = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int vremeKuhinja = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int vremeKupatilo = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
            int vremeCistoce = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2;
            int vremeCistoceZuba = trenutnaVrednostCistoceZuba * 60 * 60;

            if (vremeSpavacaSoba < 0)
            {
                vremeSpavacaSoba = 0;
            }
            if (vremeDnevnaSoba < 0)
            {
                vremeDnevnaSoba = 0;
            }
            if (vremeKuhinja < 0)
            {
                vremeKuhinja = 0;
            }
            if (vremeKupatilo < 0)
            {
                vremeKupatilo = 0;
            }
            if (vremeCistoce < 0)
            {
                vremeCistoce = 0;
            }
            if (vremeCistoceZuba < 0)
            {
                vremeCistoceZuba = 0;
            }

            // Picks the smallest delay; ties are settled in this order: sleep, kitchen, bathroom,
            // living room, cleanliness, teeth. In the example above sleep wins with 1000 s.
            if (vremeSpavacaSoba <= vremeDnevnaSoba &&
                vremeSpavacaSoba <= vremeKuhinja &&
                vremeSpavacaSoba <= vremeKupatilo &&
                vremeSpavacaSoba <= vremeCistoce &&
                vremeSpavacaSoba <= vremeCistoceZuba)
            {
                ZakaziNotifikacijuSpavacaSobaNeSpava();
            }
            else if (vremeKuhinja <= vremeSpavacaSoba &&
                     vremeKuhinja <= vremeDnevnaSoba &&
                     vremeKuhinja <= vremeCistoceZuba &&
                     vremeKuhinja <= vremeKupatilo &&
                     vremeKuhinja <= vremeCistoce)
            {
                ZakaziNotifikacijuKuhinja();
            }
            else if (vremeKupatilo <= vremeSpavacaSoba &&
                     vremeKupatilo <= vremeDnevnaSoba &&
                     vremeKupatilo <= vremeCistoceZuba &&
                     vremeKupatilo <= vremeKuhinja &&
                     vremeKupatilo <= vremeCistoce)
            {
                ZakaziNotifikacijuKupatilo();
            }
            else if (vremeDnevnaSoba <= vremeSpavacaSoba &&
                     vremeDnevnaSoba <= vremeKupatilo &&
                     vremeDnevnaSoba <= vremeCistoceZuba &&
                     vremeDnevnaSoba <= vremeKuhinja &&
                     vremeDnevnaSoba <= vremeCistoce)
            {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if (vremeCistoce <= vremeSpavacaSoba &&
                     vremeCistoce <= vremeKupatilo &&
                     vremeCistoce <= vremeCistoceZuba &&
                     vremeCistoce <= vremeKuhinja &&
                     vremeCistoce <= vremeDnevnaSoba)
            {
                ZakaziNotifikacijuKadJePrljav();
            }
            else if (vremeCistoceZuba <= vremeSpavacaSoba &&
                     vremeCistoceZuba <= vremeDnevnaSoba &&
                     vremeCistoceZuba <= vremeKuhinja &&
                     vremeCistoceZuba <= vremeKupatilo &&
                     vremeCistoceZuba <= vremeCistoce)
            {
                ZakaziNotifikacijuKadSuPrljaviZubi();
            }
        }
    }

    /// <summary>
    /// Delay is one hour per health point (one minute per point in test mode), scheduled without
    /// spacing under notification ID 105 with message 18 or 19.
    /// </summary>
    private void ZakaziNotifikacijuBolestan()
    {
        int vremeBolestnog = 0;

        if (!Komunikacija.notifTest)
        {
            vremeBolestnog = trenutnaVrednostZdravlja * 60 * 60;
        }
        else
        {
            vremeBolestnog = trenutnaVrednostZdravlja * 60;
        }
        // Integer Random.Range excludes the upper bound, so this yields 0 or 1.
        int randomReceik = UnityEngine.Random.Range(0, 2);

        if (randomReceik <= 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(18, vremeBolestnog,105);
        }
        else if (randomReceik == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(19, vremeBolestnog, 105);
        }
    }

    /// <summary>
    /// Fires after 30 s requested, which the 60 s minimum raises to 60, only when
    /// Komunikacija.prikaziSpecial is set.
    /// </summary>
    private void ZakaziNotifikacijuSpecialOffer()
    {
        if (Komunikacija.prikaziSpecial)
        {
            int vremeSpecialOffer = 30;
            int randomCarevi = UnityEngine.Random.Range(0, 2);

            if (randomCarevi <= 0)
            {
                ZakaziFinalnuNotifikacijuBezUslova(7, vremeSpecialOffer, 106);
            }
            else if (randomCarevi == 1)
            {
                ZakaziFinalnuNotifikacijuBezUslova(8, vremeSpecialOffer, 106);
            }
        }
    }

    /// <summary>
    /// One hour per teeth point, then a night check in whole hours before handing off to the spaced
    /// scheduler as message 16, ID 110.
    /// </summary>
    private void ZakaziNotifikacijuKadSuPrljaviZubi()
    {
        int vremeCistoceZuba = trenutnaVrednostCistoceZuba * 60 * 60;
        if (vremeCistoceZuba < 0)
        {
            vremeCistoceZuba = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        // If now plus the delay lands at hour 22 or later, or at 8 or earlier, the delay becomes
        // the time until the next 9:00. At 20:30 with 3 h: 20 + 3 = 23, so the delay becomes 32400
        // + (86400 - 73800) = 45000 s.
        if (sat + vremeCistoceZuba / 3600 >= 22 || sat + vremeCistoceZuba / 3600 <= 8)
        {
            if (sat < 9)
            {
                // Before 9 in the morning, the target is 9:00 today: at 07:10 this is 32400 -
                // 25800 = 6600 s.
                vremeCistoceZuba = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vremeCistoceZuba = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        ZakaziFinalnuNotifikaciju(16, vremeCistoceZuba, 110);
    }

    /// <summary>
    /// Body cleanliness empties at 80 s per point (40 × 2); same night rule, message 5, ID 111.
    /// </summary>
    private void ZakaziNotifikacijuKadJePrljav()
    {
        int vremeCistoce = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2;
        if (vremeCistoce < 0)
        {
            vremeCistoce = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vremeCistoce / 3600 >= 22 || sat + vremeCistoce / 3600 <= 8)
        {
            if (sat < 9)
            {
                vremeCistoce = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vremeCistoce = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        ZakaziFinalnuNotifikaciju(5, vremeCistoce, 111);
    }


    /// <summary>
    /// Time to refill from the current value at 36 s per point: 64 gives 36 × 36 = 1296 s; same
    /// night rule, message 3, ID 112.
    /// </summary>
    private void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        int vreme = (100 - energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vreme / 3600 >= 22 || sat + vreme / 3600 <= 8)
        {
            if (sat < 9)
            {
                vreme = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vreme = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        ZakaziFinalnuNotifikaciju(3, vreme, 112);
    }

    /// <summary>
    /// Time for sleep to drain at 20 s per point; same night rule, message 4, ID 113.
    /// </summary>
    private void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        int vreme = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
        if (vreme < 0)
        {
            vreme = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vreme / 3600 >= 22 || sat + vreme / 3600 <= 8)
        {
            if (sat < 9)
            {
                vreme = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vreme = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        ZakaziFinalnuNotifikaciju(4, vreme, 113);
    }

    /// <summary>
    /// Time for the kitchen to drain at 40 s per point; same night rule, then message 2 or 10 at
    /// random under ID 114.
    /// </summary>
    private void ZakaziNotifikacijuKuhinja()
    {
        int vreme = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
        if (vreme < 0)
        {
            vreme = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vreme / 3600 >= 22 || sat + vreme / 3600 <= 8)
        {
            if (sat < 9)
            {
                vreme = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vreme = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int pecivoIliCokoladica = UnityEngine.Random.Range(0, 2);

        if (pecivoIliCokoladica == 0)
        {
            ZakaziFinalnuNotifikaciju(2, vreme, 114);
        }
        else if (pecivoIliCokoladica == 1)
        {
            ZakaziFinalnuNotifikaciju(10, vreme, 114);
        }
    }

    /// <summary>
    /// Time for the bathroom meter (0..50) to drain at 40 s per point; same night rule, message 15,
    /// ID 115.
    /// </summary>
    private void ZakaziNotifikacijuKupatilo()
    {
        int vreme = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;

        if (vreme < 0)
        {
            vreme = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vreme / 3600 >= 22 || sat + vreme / 3600 <= 8)
        {
            if (sat < 9)
            {
                vreme = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vreme = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        ZakaziFinalnuNotifikaciju(15, vreme, 115);
    }

    /// <summary>
    /// Time for the living room to drain at 20 s per point; same night rule, then one of several
    /// messages across IDs 116 to 118.
    /// </summary>
    private void ZakaziNotifikacijuDnevnaSoba()
    {
        int vreme = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
        if (vreme < 0)
        {
            vreme = 0;
        }

        System.DateTime vremeNPD = System.DateTime.Now;
        int sat = vremeNPD.Hour;

        if (sat + vreme / 3600 >= 22 || sat + vreme / 3600 <= 8)
        {
            if (sat < 9)
            {
                vreme = (9 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second));
            }
            else
            {
                vreme = (9 * 3600 + (24 * 3600 - (sat * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

        // Integer Random.Range(0, 6) yields 0 through 5.
        int randomMagije = UnityEngine.Random.Range(0, 6);

        if (randomMagije == 0)
        {
            ZakaziFinalnuNotifikaciju(0, vreme, 116);
        }else if (randomMagije == 1)
        {
            ZakaziFinalnuNotifikaciju(1, vreme, 116);
        }else if (randomMagije == 2)
        {
            ZakaziFinalnuNotifikaciju(24, vreme, 117);
        }else if (randomMagije == 3)
        {
            ZakaziFinalnuNotifikaciju(25, vreme, 117);
        }else if (randomMagije == 4)
        {
            ZakaziFinalnuNotifikaciju(26, vreme, 118);
        }else if (randomMagije == 5)
        {
            ZakaziFinalnuNotifikaciju(27, vreme, 118);
        }else if (randomMagije == 6)
        {
            ZakaziFinalnuNotifikaciju(28, vreme, 119);
        }

    }


    private void ZakaziNotifikacijuStvari()
    {

    }

    /// <summary>
    /// Unconditional reminder seven days out (604800 s), message 1, 9 or 11 at random, ID 101.
    /// </summary>
    private void ZakaziNotifikacijuZaSedamDana()
    {
        int vreme = 7 * 24 * 3600;
        int randomStrefaHorora = UnityEngine.Random.Range(0, 3);

        if (randomStrefaHorora == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(1, vreme, 101);
        }else if (randomStrefaHorora == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(9, vreme, 101);
        }
        else if (randomStrefaHorora == 2)
        {
            ZakaziFinalnuNotifikacijuBezUslova(11, vreme,101);
        }
    }

    /// <summary>
    /// Unconditional reminder ten days out (864000 s), message 6 or 14 at random, ID 102.
    /// </summary>
    private void ZakaziNotifikacijuZaDesetDana()
    {
        int vreme = 10 * 24 * 3600;
        int randomKarevi = UnityEngine.Random.Range(0, 2);

        if (randomKarevi == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(6, vreme, 102);
        }
        else if (randomKarevi == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(14, vreme, 102);
        }
    }

    /// <summary>
    /// Cancels pending reminders through the Komunikacija object, doing nothing if that object is
    /// not in the scene.
    /// </summary>
    private void ObrishiStareNotifikacije()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije");
        }
    }

}
