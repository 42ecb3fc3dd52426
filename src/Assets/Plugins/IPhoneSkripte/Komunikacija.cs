/*
 * Connects the Unity game to the hosting Android activity. A single persistent MonoBehaviour sends
 * requests to Java through PozoviEclipse, which calls a named activity method with one string.
 * Java sends string callbacks back to the public methods here. Those callbacks mostly set static
 * flags or PlayerPrefs keys and pass the outcome on, with SendMessage, to scene objects found by
 * name. Awake starts three native ad loaders and restores the editable textures from
 * persistentDataPath, and OnDisable writes them back, so pixel edits survive a restart. UpaliIgru
 * is the launch entry: it runs first-session setup and then chooses the scene index that the
 * loader reads from BeetweenScenesManager.sceneToLoad.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using System;

public class Komunikacija : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, while mInstance is assigned in the constructor; InAppKupovina goes
	/// through mInstance, so it works even before Awake has run.
	/// </summary>
	public static Komunikacija instance;

	/// <summary>
	/// These textures are edited in place with GetPixels/SetPixels and saved as PNGs under
	/// persistentDataPath/EmmaPhotos, so they must be imported as readable or the pixel calls
	/// throw.
	/// </summary>
	public Texture2D tekturaZaNokti;
	public Texture2D tekturaZaNoktiBezStikera;
	public Texture2D tekturaMaskaZaGlitter;
	public Texture2D tekturaZaSminku;
	public Texture2D tekturaZaSminkuGlitter;

	public static bool updateDostupan;

	public bool testLoader;
	/// <summary>
	/// Starts at -60 so the 30-second spacing check in ReklamePosleChartboost passes on the first
	/// attempt: near startup realtimeSinceStartup is about 0, and 0 - (-60) = 60, which is more
	/// than 30.
	/// </summary>
	private float vremePrikazaNative = -60;

	/// <summary>
	/// Holds the argument of the last PustiVideoReklame call; OdgledaoVideoReklame looks for
	/// "Spavanje" here and clears it after taking that route.
	/// </summary>
	private string gledaoVideoZa="false";
	public static bool ImaNet = true;
	public static bool Chartboost;
	public static bool notifDozvojene=true;
	public static bool moguNotifikacije=true;
	public static int dobitakVideo =200;
	public static bool imaVideoReklame;
	public static bool upaliVolumeEkran;

	/// <summary>
	/// True from the moment a video ad is requested or its sound is muted until
	/// UpaliZvukZaVideoReklame or OdgledaoVideoReklame clears it.
	/// </summary>
	public static bool blokirajSlusanjeZbogVidea;
	/// <summary>
	/// Starts at -1 so the first share call passes the one-second throttle that all the share
	/// methods share.
	/// </summary>
	private float vremeZadnjiShareSlike=-1f;
    public static bool everyPlaySpreman=false;


	/// <summary>
	/// Position 0 to 4 in the consecutive-day reward cycle, written by PovecajDailyReward and
	/// ResetujDailyReward together with prikaziDaily.
	/// </summary>
	public static int brojDanaDaily		;
	public static bool prikaziDaily;

	public static bool prikaziKovceg;

	/// <summary>
	/// Static, so the "PokrenutUnity" notice goes to Java once per process even though
	/// OnLevelWasLoaded runs on every scene load.
	/// </summary>
	public static bool pokrenutUnity;

	[Tooltip("Native")]
    public GameObject nativeInterstitial;
    public static bool enableNativeInterstitial=false;

	[Tooltip("Samo za iOS")]
	public GameObject xmlObjekat;

    public GameObject loader;

	[Tooltip("Samo za iOS")]
	public GameObject mikrofonEkran;
    /// <summary>
    /// Save files are numbered from 1; the counter is not reset, so a later scan resumes after the
    /// last index it found.
    /// </summary>
    private int brojFajlova=1;
	public static bool  mozeDisable=true;
	private bool upaliMikrofon;
	public static bool upaliMikrofonGlavnaScena;
	public static bool prikaziSpecial;	
	/// <summary>
	/// Sets mInstance at construction time, before Awake assigns instance.
	/// </summary>
	public Komunikacija()
    {
        mInstance = this;
    }
	private bool poceoUcitavanjeScene;

	public static bool test;
	public static bool notifTest;
	/// <summary>
	/// Receives the session counter in PodesiNaPocetku before it is written back to the "Sesija"
	/// key.
	/// </summary>
	private int pom;
	/// <summary>
	/// Last video-ad availability passed to the shop icons; it starts false, so a first "nema"
	/// report does not refresh them.
	/// </summary>
	private bool prethodnoStanje;
	public GPlaySkripta saljiSkor;

	/// <summary>
	/// Default price labels, shown until the Cena*Text callbacks replace them with values from
	/// Java.
	/// </summary>
	public static string CenaFullGame="5.99$";
	public static string CenaSpecialOffer="视频x5";
    public static string CenaDoubleCoins="视频x3";
	public static string CenaPileOfCoins="视频x1";
	public static string CenaBagOfCoins="视频x3";
	public static string CenaChestOfCoins="视频x5";


	private bool pozvanInApp=false;

	/// <summary>
	/// Running total of save files found; it is never reset, so repeated scans add up instead of
	/// recounting.
	/// </summary>
	private int brojNadjenih ;

	/// <summary>
	/// Real-time stamps taken on pause and on resume; their difference decides whether the buy-full
	/// prompt appears.
	/// </summary>
	private float vremeIzlaska;
	private float vremeVracanja;

	/// <summary>
	/// Gate for OnApplicationPause; Start sets it true, and pause events are ignored while it is
	/// false.
	/// </summary>
	bool pauza=true;

	/// <summary>
	/// Calls the activity method PodesiGodineIPol with two ints; the using blocks dispose the JNI
	/// wrappers once the call returns.
	/// </summary>
	public void PosaljiGodineIPol(int godine, int pol){
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				ajo.Call("PodesiGodineIPol", godine, pol);
			}
		}
	}

	/// <summary>
	/// Paints both makeup textures fully white.
	/// </summary>
	public void SkiniSminkuSkroz(){
		ObojiBelo (tekturaZaSminku);
		ObojiBelo (tekturaZaSminkuGlitter);
	}

	/// <summary>
	/// Overwrites every pixel with white; Apply uploads the changed array to the GPU, and without
	/// it rendering would keep showing the old pixels.
	/// </summary>
	void ObojiBelo(Texture2D tekstura){
		Color[] pikseli = tekstura.GetPixels ();
		for (int i = 0; i < pikseli.Length; i++) {
			pikseli[i] = Color.white;
		}
		tekstura.SetPixels (pikseli);
		tekstura.Apply ();
	}

	/// <summary>
	/// Whitens rows 161 to 209 and columns 471 to 553 (49 x 83 = 4067 pixels) in both makeup
	/// textures at the same positions. The index treats rows as 1024 pixels wide, so both textures
	/// need that width and at least 210 rows. For example, row 161, column 471 gives 161 * 1024 +
	/// 471 = 165335.
	/// </summary>
	public void SkiniKarmin(){
		Color[] sminka = tekturaZaSminku.GetPixels ();
		Color[] glitter = tekturaZaSminkuGlitter.GetPixels ();
		for (int red = 161; red < 210; red++) {
			for (int kolona = 471; kolona < 554; kolona++) {
				int indeks = red * 1024 + kolona;
				sminka[indeks] = Color.white;
				glitter[indeks] = Color.white;
			}
		}
		tekturaZaSminku.SetPixels (sminka);
		tekturaZaSminku.Apply ();
		tekturaZaSminkuGlitter.SetPixels (glitter);
		tekturaZaSminkuGlitter.Apply ();
	}

	/// <summary>
	/// Raises the red, green and blue of every pixel by 0.1 and keeps alpha, so (0.5, 0.2, 0.9)
	/// becomes (0.6, 0.3, 1.0). Start runs this after Awake restores the saved textures, and
	/// OnDisable saves the result, so the raise stacks from one launch to the next. Index i is used
	/// for both arrays, so both textures must have the same pixel count.
	/// </summary>
	public void ZajebiNokti(){
		Color[] nokti = tekturaZaNokti.GetPixels ();
		Color[] noktiBezStikera = tekturaZaNoktiBezStikera.GetPixels ();
		for (int i = 0; i < nokti.Length; i++) {
			nokti[i] = new Color (nokti[i].r + 0.1f, nokti[i].g + 0.1f, nokti[i].b + 0.1f, nokti[i].a);
			noktiBezStikera[i] = new Color (noktiBezStikera[i].r + 0.1f, noktiBezStikera[i].g + 0.1f, noktiBezStikera[i].b + 0.1f, noktiBezStikera[i].a);
		}
		tekturaZaNokti.SetPixels (nokti);
		tekturaZaNokti.Apply ();
		tekturaZaNoktiBezStikera.SetPixels (noktiBezStikera);
		tekturaZaNoktiBezStikera.Apply ();
	}

	/// <summary>
	/// Because of DontDestroyOnLoad this runs when the object is destroyed or the app shuts down,
	/// not on scene changes; it leaves the files that the next Awake loads.
	/// </summary>
	void OnDisable(){
		SacuvajTrenutneSlike ();
	}

	/// <summary>
	/// Creates the folder first because File.WriteAllBytes does not create missing directories. On
	/// the first run, when "SacuvaoOriginale" is absent, it saves the textures and sets the key;
	/// later runs load the saved copies instead.
	/// </summary>
	void SrediTekstureNokti(){
		string folder = Application.persistentDataPath + "/EmmaPhotos";
		if (!Directory.Exists (folder)) {
			Directory.CreateDirectory (folder);
		}
		if (!PlayerPrefs.HasKey ("SacuvaoOriginale")) {
			SacuvajOriginalSliku ();
		} else {
			UcitajTrenutneSlike ();
		}
	}

	/// <summary>
	/// Encodes the texture's current pixels and overwrites any existing file at that path.
	/// </summary>
	void SacuvajPng(Texture2D tekstura, string putanja){
		File.WriteAllBytes (putanja, tekstura.EncodeToPNG ());
	}

	/// <summary>
	/// Writes the three nail and mask textures to separate *Original.png files, but writes the
	/// makeup textures to the same tempPhoto files that SacuvajTrenutneSlike uses. Setting the key
	/// makes later Awake calls load rather than save.
	/// </summary>
	void SacuvajOriginalSliku(){
		string folder = Application.persistentDataPath + "/EmmaPhotos/";
		Debug.Log (folder + "tekturaZaNoktiOriginal.png");
		SacuvajPng (tekturaZaNokti, folder + "tekturaZaNoktiOriginal.png");
		SacuvajPng (tekturaZaNoktiBezStikera, folder + "tekturaZaNoktiBezStikeraOriginal.png");
		SacuvajPng (tekturaMaskaZaGlitter, folder + "tekturaMaskaZaGlitterOriginal.png");
		SacuvajPng (tekturaZaSminku, folder + "tempPhoto.png");
		SacuvajPng (tekturaZaSminkuGlitter, folder + "tempPhotoGlitter.png");
		PlayerPrefs.SetString ("SacuvaoOriginale", "aaa");
	}

	void SacuvajTrenutneSlike(){
		string folder = Application.persistentDataPath + "/EmmaPhotos/";
		SacuvajPng (tekturaZaNokti, folder + "tekturaZaNokti.png");
		SacuvajPng (tekturaZaNoktiBezStikera, folder + "tekturaZaNoktiBezStikera.png");
		SacuvajPng (tekturaMaskaZaGlitter, folder + "tekturaMaskaZaGlitter.png");
		SacuvajPng (tekturaZaSminku, folder + "tempPhoto.png");
		SacuvajPng (tekturaZaSminkuGlitter, folder + "tempPhotoGlitter.png");
		PlayerPrefs.SetString ("SacuvaoOriginale", "aaa");
	}

	/// <summary>
	/// Returns false and leaves the texture unchanged when the file is missing; otherwise LoadImage
	/// replaces both the size and the pixels with the decoded PNG.
	/// </summary>
	bool UcitajPng(Texture2D tekstura, string putanja){
		if (!File.Exists (putanja)) {
			return false;
		}
		tekstura.LoadImage (File.ReadAllBytes (putanja));
		return true;
	}

	/// <summary>
	/// Each file loads on its own, so a missing file leaves only that texture with its asset
	/// contents; only the tempPhoto result is logged.
	/// </summary>
	void UcitajTrenutneSlike(){
		Debug.Log ("Ucitava PrethodneSlike");
		string folder = Application.persistentDataPath + "/EmmaPhotos/";
		UcitajPng (tekturaZaNokti, folder + "tekturaZaNokti.png");
		UcitajPng (tekturaZaNoktiBezStikera, folder + "tekturaZaNoktiBezStikera.png");
		UcitajPng (tekturaMaskaZaGlitter, folder + "tekturaMaskaZaGlitter.png");
		if (UcitajPng (tekturaZaSminku, folder + "tempPhoto.png")) {
			Debug.Log ("Ucitava PrethodneSlike2");
		} else {
			Debug.Log ("Ucitava Greska u putanji");
		}
		UcitajPng (tekturaZaSminkuGlitter, folder + "tempPhotoGlitter.png");
	}

	/// <summary>
	/// Compares calendar days between today and the date in the three manicure keys, using fixed
	/// default parts when the keys are absent. It returns true at most once per day and stores
	/// today when it does. It returns false without storing on the same day, or when today is
	/// earlier because the clock moved back.
	/// </summary>
	public bool ProveriManikirReward(){
		DateTime zadnjaDodela = new DateTime (PlayerPrefs.GetInt ("godinaZadnjeDodeleManikir", 2016), PlayerPrefs.GetInt ("mesecZadnjeDodeleManikir", 9), PlayerPrefs.GetInt ("danZadnjeDodeleManikir", 4));
		DateTime danas = DateTime.Today;
		// Whole-day difference: last grant on the 3rd and today the 4th of the same month gives 1,
		// and a gap across a month boundary is still counted in days.
		int razlika = (danas.Date - zadnjaDodela.Date).Days;
		if (razlika == 0) {
			Debug.Log ("isti su dani nista ne radi " + danas.Date);
			return false;
		}
		if (razlika < 0) {
			Debug.Log ("vratio se u proslost manikir " + danas.Date);
			return false;
		}
		Debug.Log ("prikazi reward za manikir " + danas.Date);
		PlayerPrefs.SetInt ("danZadnjeDodeleManikir", danas.Day);
		PlayerPrefs.SetInt ("mesecZadnjeDodeleManikir", danas.Month);
		PlayerPrefs.SetInt ("godinaZadnjeDodeleManikir", danas.Year);
		return true;
	}

	/// <summary>
	/// A gap of exactly one day extends the streak, and a longer gap restarts it at 0. A gap of
	/// zero or less changes nothing and leaves the stored date alone. UpaliIgru calls this only on
	/// its normal-launch branch.
	/// </summary>
	void ProveriDailyReward(){
		DateTime zadnjaDodela = new DateTime (PlayerPrefs.GetInt ("godinaZadnjeDodele", 2016), PlayerPrefs.GetInt ("mesecZadnjeDodele", 9), PlayerPrefs.GetInt ("danZadnjeDodele", 4));
		DateTime danas = DateTime.Today;
		int razlika = (danas.Date - zadnjaDodela.Date).Days;
		if (razlika == 0) {
			Debug.Log ("isti su dani nista ne radi " + danas.Date);
		} else if (razlika < 0) {
			Debug.Log ("vratio si se u proslost");
		} else {
			Debug.Log ("veci je dan " + razlika);
			if (razlika == 1) {
				PovecajDailyReward ();
			} else {
				ResetujDailyReward ();
			}
			PlayerPrefs.SetInt ("danZadnjeDodele", danas.Day);
			PlayerPrefs.SetInt ("mesecZadnjeDodele", danas.Month);
			PlayerPrefs.SetInt ("godinaZadnjeDodele", danas.Year);
		}
	}

	/// <summary>
	/// Takes the next position from "zadnjiDodeljenDan" (a missing key gives -1 + 1 = 0) and wraps
	/// after 4, so stored 4 becomes 5, then 0, and positions cycle 0 to 4.
	/// </summary>
	void PovecajDailyReward(){
		prikaziDaily = true;
		int dan = PlayerPrefs.GetInt ("zadnjiDodeljenDan", -1) + 1;
		if (dan == 5) {
			dan = 0;
			Debug.Log ("prosli dan je bio peti");
		}
		brojDanaDaily = dan;
		PlayerPrefs.SetInt ("zadnjiDodeljenDan", dan);
		Debug.Log ("dan uzastopno: " + brojDanaDaily);
	}

	/// <summary>
	/// Restarts the cycle at position 0 and still sets prikaziDaily, so a broken streak also shows
	/// the daily dialog.
	/// </summary>
	void ResetujDailyReward(){
		prikaziDaily = true;
		brojDanaDaily = 0;
		PlayerPrefs.SetInt ("zadnjiDodeljenDan", 0);
		Debug.Log ("Daily iz pocetka");
	}

	void OnLevelWasLoaded(int level){
		// These four indices are the scenes UpaliIgru can pick for a normal launch, so Java is
		// told once, on the first of them to finish loading.
		if (!pokrenutUnity && (level == 2 || level == 24 || level == 17 || level == 27)) {
			pokrenutUnity = true;
			Debug.LogWarning ("OtvorioGlavnuScenu");
			PozoviEclipse ("PokrenutUnity", "ssss");
		}
	}

	/// <summary>
	/// Java callbacks that mirror, in the static Chartboost flag, whether that overlay is on
	/// screen; the argument is ignored.
	/// </summary>
	public void ChartboostPrikazan(string pom){
		Chartboost = true;
	}
	public void ChartboostSklonjen(string pom){
		Chartboost = false;
	}
	/// <summary>
	/// Closes the native interstitial overlay if it is showing; otherwise it asks Java to close its
	/// own overlay.
	/// </summary>
	public void SkloniChartboost(){
		Debug.Log ("Skloni ChartBoost iz Unitija");
		if (nativeInterstitial.activeInHierarchy) {
			nativeInterstitial.SetActive (false);
		} else {
			PozoviEclipse ("SkloniChartboost", "ss");
		}
	}

	/// <summary>
	/// The order matters: ads start first, then the textures are restored before Start brightens
	/// them, then the object is kept across scene loads so its callbacks keep arriving.
	/// </summary>
	void  Awake (){
        instance = this;
        NativeAwake();
       
		SrediTekstureNokti();
		DontDestroyOnLoad(this.gameObject);

	}	

    /// <summary>
    /// Copies the flag into the static everyPlaySpreman for other scripts to read.
    /// </summary>
    public void OnReadyForRecording(bool enabled)
    {
        if (enabled==true)
        {
            everyPlaySpreman = true;
        }
        else
        {
            everyPlaySpreman = false;

        }
    }


    void  Start (){
	// Creates the EmmaTheCat folder under persistentDataPath when it is missing.
	if (!Directory.Exists(Application.persistentDataPath+"/EmmaTheCat")) {
				Directory.CreateDirectory (Application.persistentDataPath+"/EmmaTheCat");
		}

		// Checked before the test wipe below, so a purchase stored earlier still marks the game as
		// full for this run.
		if (PlayerPrefs.HasKey ("KupioIgru")) {
			LevelKontroler.fullGame=true;
		}

		Application.targetFrameRate = 300;
        // In test builds every PlayerPrefs key is deleted at each start, including purchases, the
        // language and the first-run keys.
        if (test)
        {
            ImaNet = true;
            PlayerPrefs.DeleteAll();
        }


        // Range(0, 100) returns 0 to 99, and 0 to 49 is half of those values, so "IzborKovcega" is
        // set on about half of the launches.
        int random = UnityEngine.Random.Range(0, 100);
        if (random < 50)
        {
            PlayerPrefs.SetString("IzborKovcega", "sss");
        }
        else
        {
            PlayerPrefs.DeleteKey("IzborKovcega");
        }

        // Restarts the per-launch count of watched videos that OdgledaoVideoReklame increments.
        PlayerPrefs.DeleteKey("brojOdgledanihVidea");



		OtkaziNotifikacije ();
		// -1 is SleepTimeout.NeverSleep, which keeps the screen from dimming while the game runs.
		Screen.sleepTimeout=-1;
		pauza=true;
		ZajebiNokti ();
	}




	void UcitajGlavnuScenuIzUnity(){
		if (!poceoUcitavanjeScene) {
		}
	}

	/// <summary>
	/// Java callback; any argument other than "prikazi" turns the flag off, and UpaliIgru reads it
	/// to decide the microphone branch.
	/// </summary>
	public void PrikaziMic(string arg){
		poceoUcitavanjeScene=true;
		if (arg == "prikazi") {
			upaliMikrofon=true;
		}else {
			upaliMikrofon=false;
		}
	}
	/// <summary>
	/// Same as PrikaziMic, but it sets the static flag that other scripts read.
	/// </summary>
	public void PrikaziMicGlavnaScena(string arg){
		poceoUcitavanjeScene=true;
		if (arg == "prikazi") {
			upaliMikrofonGlavnaScena=true;
		}else {
			upaliMikrofonGlavnaScena=false;
		}
	}
	/// <summary>
	/// Stores the language under both keys only when "jezik" is absent, so a language the player
	/// chose later is not overwritten. With testLoader set, the launch starts here without waiting
	/// for Java; the argument is not "pali", so the volume screen stays off.
	/// </summary>
	public void PodesiJezik(string jezik){
		poceoUcitavanjeScene=true;
		Debug.Log ("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
		if (!PlayerPrefs.HasKey ("jezik")) {
			Debug.Log ("***************** STVARNO PODESSAVAM JEZIK IZ ECLIPSA *************** ");
			PlayerPrefs.SetString ("jezik", jezik);
			PlayerPrefs.SetString ("language", jezik);

		}
		if (testLoader) {
			UpaliIgru ("sadsa");
		}
	}
	public void UpaliIgru(string pom){
		poceoUcitavanjeScene=true;
		moguNotifikacije = true;

		// Runs first so "Sesija" already counts this launch: on the very first launch it becomes
		// 1, and the volume screen is skipped.
		PodesiNaPocetku ();		

		upaliVolumeEkran=false;
		if (pom == "pali") {
			if (PlayerPrefs.GetInt("Sesija") != 1) {
				upaliVolumeEkran = true;
			} 
			else
			{
				upaliVolumeEkran = false;
			}
		} else {
			
			upaliVolumeEkran = false;
		}
		// The first matching branch wins on each launch. The microphone branch only records its
		// key and leaves sceneToLoad unchanged. The age question goes to scene 31, the first intro
		// goes to 22 and activates the loader, and every later launch takes the normal path.
		if (!PlayerPrefs.HasKey ("PrikazaoMic")&&upaliMikrofon) {	
			PlayerPrefs.SetString ("PrikazaoMic", "aaaa");
		
		}else if(!PlayerPrefs.HasKey("PitaoZaGodine") ){
			PlayerPrefs.SetString("PitaoZaGodine","aaaa");
			BeetweenScenesManager.sceneToLoad=31;
		} else if (!PlayerPrefs.HasKey ("tutorijal111")) {
			Debug.Log ("***************** PALIM INTRO IZ ECLIPSA***************");
			PlayerPrefs.SetString("tutorijal111","sss");
			BeetweenScenesManager.sceneToLoad=22;
			loader.SetActive(true);
		} else {
			ProveriDailyReward ();
			Debug.Log ("***************** PALIM LOADER IZ ECLIPSA***************");
			// A missing "VelicinaPande" reads as 6, but first-run setup writes 1, so new players
			// go to 24, or to 27 when "OstavljenDaSpava" is "da"; values of 4 and up go to 2, or
			// to 17 when it is "da".
			int x = PlayerPrefs.GetInt ("VelicinaPande", 6);
			if (x < 4) {
				if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
					BeetweenScenesManager.sceneToLoad = 27;
				} else {
					BeetweenScenesManager.sceneToLoad = 24;
				}
			} else {
				if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
					BeetweenScenesManager.sceneToLoad = 17;
				} else {
					BeetweenScenesManager.sceneToLoad = 2;	
				}	
			}
		}
	}
	void StvarnoPokreniIgru(){
		loader.SetActive(true);
	}
	/// <summary>
	/// Counts sessions and stops at 4: 0 to 1, 3 to 4, then 4 stays 4. On the first call it writes
	/// the starting values once, with 500 coins, or 10000 in test builds. It then refreshes
	/// connectivity and settings and asks Java which apps are installed.
	/// </summary>
	void PodesiNaPocetku (){
		Debug.Log ("***************** PODESSAVAM NA POCETKU ***************");
		int sesija = PlayerPrefs.GetInt ("Sesija",0);
		pom = sesija;
		if (sesija != 4) {
			pom=sesija+1;
		}
		PlayerPrefs.SetInt ("Sesija", pom);
		if (!PlayerPrefs.HasKey ("PrviPut")) {
			PlayerPrefs.SetString ("PrviPut", "sad");
			PlayerPrefs.SetInt ("VelicinaPande", 1);
			PlayerPrefs.SetInt ("TrenutniLevel", 1);
			if (!test) {
				PlayerPrefs.SetInt ("brojKoina",  500);
			} else {
				PlayerPrefs.SetInt ("brojKoina",  10000);
			}
			PlayerPrefs.SetInt ("NotificationOn", 1);
			PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		} 
		ProveraInterneta ();
		ProveraDozvola ();
        PodesiShopInstalirane();
        ProveriCene("sss");
    }
	/// <summary>
	/// Missing keys count as on, since both reads default to 1; music off sets the global listener
	/// volume to 0.
	/// </summary>
	void ProveraDozvola(){
		if (PlayerPrefs.GetInt ("NotificationOn",1) == 1) {
			notifDozvojene = true;		
		} else {
			notifDozvojene = false;
		}
		if (PlayerPrefs.GetInt ("MuzikaOn",1) == 1) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}	
	public void PodesiChatHead(string arg){
	}
	/// <summary>
	/// Uses Unity's reachability status and routes the answer through ProverioNet, so local checks
	/// and Java reports set ImaNet the same way.
	/// </summary>
	public void ProveraInterneta(){
		if(Application.internetReachability  == NetworkReachability.NotReachable){
			Debug.Log("____________  NEMA INTERNET _______________");
			ProverioNet("nema");
		}else{
			Debug.Log("____________  IMA INTERNET _______________");
			ProverioNet("ima");
		}
	}
	/// <summary>
	/// Any argument other than "ima" counts as offline.
	/// </summary>
	public void ProverioNet(string arg){
		if (arg == "ima") {
			ImaNet = true;		
			Debug.Log(" IMA INTERNET ");
		} else {
			ImaNet = false;		
			Debug.Log(" NEMA INTERNET ");
		}
	}
	public void OsveziGaleriju(string arg){
		PozoviEclipse ("OsveziGaleriju", arg);
		PozoviEclipse ("OsveziGaleriju", arg);
	}


	/// <summary>
	/// Stamps the time that ReklamePosleChartboost uses for its 30-second spacing; Java can also
	/// call it.
	/// </summary>
	public void PrikazanNativeInterstitial(string arg){        
        vremePrikazaNative = Time.realtimeSinceStartup;

	}
	/// <summary>
	/// True once Update has copied the assets of a loaded main native ad; ReklamePosleChartboost
	/// clears it when it shows the ad, so one load is shown at most once.
	/// </summary>
	private bool ProveriDaLiMozeNativeInterstitial(){
		
		if (unifiedNativeAdFullyLoaded) {
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Forwards the request unless "BlokirajReklame" exists (set by the full-game purchase);
	/// AndroidModel.AdShowFailed is called in both cases.
	/// </summary>
	public void Reklame(string arg)
    {
        Debug.Log("Reklame iz Unitija sa arg: " + arg);
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
			PozoviEclipse("Reklame",arg);
        }
		AndroidModel.AdShowFailed ();
	}    
	/// <summary>
	/// When a native ad is ready and more than 30 seconds have passed since the last one, it clears
	/// the ready flag, shows the overlay and stamps the time. When an ad is ready but the spacing
	/// has not passed, nothing happens. When no ad is ready, notifications are disabled and Java is
	/// asked to show its own ad.
	/// </summary>
	public void ReklamePosleChartboost(string arg){
        enableNativeInterstitial = true;	
		Debug.Log("Reklame iz Unitija sa arg: " + arg);
        if (enableNativeInterstitial)
        {            
            if (ProveriDaLiMozeNativeInterstitial())
            {
                if ((Time.realtimeSinceStartup - vremePrikazaNative) > 30)
                {
                    unifiedNativeAdFullyLoaded = false;
                    nativeInterstitial.SetActive(true);
                    PrikazanNativeInterstitial("aaa");
                }
            }
            else
            {
                Debug.Log("NEMA NATIVE INTERSTITIAL Reklame iz Unitija ka AS sa arg: " + arg);
				moguNotifikacije=false;
				PozoviEclipse("ReklamePosleChartboost",arg);

            }
        }
        else
        {
            Debug.Log("Reklame iz Unitija ka xcode sa arg: " + arg);
            moguNotifikacije = false;
            PozoviEclipse("ReklamePosleChartboost", arg);
        }
    }
    /// <summary>
    /// Asks Java to check installed apps; Java answers per app through PodesavamAkoImaInstalirane
    /// or PodesavamAkoNemaInstalirane.
    /// </summary>
    public void PodesiShopInstalirane(){
		PozoviEclipse ("ProveriInstaliraneAplikacije", "sss");
	}
	/// <summary>
	/// Removes the marker key for the named app; the names are compared case-sensitively, and
	/// unknown names are ignored.
	/// </summary>
	public void PodesavamAkoNemaInstalirane(string arg){
		if (arg == "Facebook") {
			PlayerPrefs.DeleteKey ("ImaFacebook");
		} else if (arg == "Twitter") {
			PlayerPrefs.DeleteKey ("ImaTwitter");
		} else if (arg == "vkontakte"){
			PlayerPrefs.DeleteKey ("ImaVK");
		}else if (arg == "youtube"){
			PlayerPrefs.DeleteKey ("ImaYoutube");
		}else if (arg == "instagram"){
			PlayerPrefs.DeleteKey ("ImaInstagram");
		}else if (arg == "tumblr"){
			PlayerPrefs.DeleteKey ("ImaTumblr");
		}
	}
	/// <summary>
	/// Stores a marker value under the app's key; unknown names are ignored.
	/// </summary>
	public void PodesavamAkoImaInstalirane(string arg){
		if (arg == "Facebook") {
			PlayerPrefs.SetString ("ImaFacebook", "sadsad");
		} else if (arg == "Twitter") {
			PlayerPrefs.SetString ("ImaTwitter", "sadsad");
		} else if (arg == "vkontakte"){
			PlayerPrefs.SetString ("ImaVK", "sadsad");
		}else if (arg == "youtube"){
			PlayerPrefs.SetString ("ImaYoutube", "sadsad");
		}else if (arg == "instagram"){
			PlayerPrefs.SetString ("ImaInstagram", "sadsad");
		}else if (arg == "tumblr"){
			PlayerPrefs.SetString ("ImaTumblr", "sadsad");
		}
	}
	public void PodesiIkoniceNakonProvere(string arg){
		// Does nothing unless the coin shop screen exists in the current scene.
		if(GameObject.Find("6ShopZaCoinsEkran")!=null){
			GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
		}
	}

	//*******************   MARKETING  ************************

	void PozoviRazneFje(string nebitan,string param){
		

	}



	public void RazneFunkcije(string param){
		// Any action except "PodesiLevel" disables notifications for the time the app leaves the
		// foreground.
		if(param!="PodesiLevel")moguNotifikacije=false;


		if (param == "LikeCompany") {
			PozoviRazneFje("RazneFunkcije","CallFBLikeCompany");
		} else if (param == "Invite") {
			PozoviRazneFje("RazneFunkcije","CallGoogleInvite");
		} else if (param == "LikeGame") {
			PozoviRazneFje("RazneFunkcije","CallFBLikePage");
		} else if (param == "FollowOnTwitter") {
			PozoviRazneFje("RazneFunkcije","CallFollowOnTwitter");
		} else if (param == "Tweet") {
			string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
				PozoviRazneFje("RazneFunkcije","CallTweet");
		} else if (param == "Share") {
			PozoviRazneFje("RazneFunkcije","CallShareGame");
		} else if (param == "FollowOnVK") {
			PozoviRazneFje("RazneFunkcije","CallFollowVK");
		}else if (param == "YouTube") {
			PozoviRazneFje("RazneFunkcije","CallSubscribeYoutube");
		}else if (param == "PosaljiMail") {
			PozoviRazneFje("RazneFunkcije","ContactUs");
		}else if (param == "RateUS1233333333333") {
			PozoviRazneFje("RazneFunkcije","RateUS");
		}else if (param == "MoreGames") {
			PozoviRazneFje("RazneFunkcije","MoreGames");
		}else if (param == "OtvoriFaq") {
			PozoviRazneFje("RazneFunkcije","CallFAQ");
		}else if (param == "PrivacyPolicy") {
			PozoviRazneFje("RazneFunkcije","PrivacyPolicy");
		}else if (param == "TurnOnBanner") {
			PozoviRazneFje("RazneFunkcije","TurnOnBanner");
		}else if (param == "TurnOffBanner") {
			PozoviRazneFje("RazneFunkcije","TurnOffBanner");
		}else if (param == "ShareGalery0") {
			PozoviRazneFje("RazneFunkcije","ShareGalery0");
		}else if (param == "ShareGalery1") {
			PozoviRazneFje("RazneFunkcije","ShareGalery111111");
		}else if (param == "ShareGalery2") {
			PozoviRazneFje("RazneFunkcije","ShareGalery2");
		} else if (param == "NemaNet") {
			PozoviRazneFje("RazneFunkcije","NemaNet");
		} else if (param=="PodesiLevel"){
			PozoviRazneFje("RazneFunkcije","TrenutniLevel_"+LevelKontroler.level);
		}else {
			PozoviRazneFje("RazneFunkcije",param);
		}

	}

	//Video reklame
	public void ProveriVideoReklame(string arg){
        // Refreshes connectivity first. With ads blocked, it reports "nema" locally instead of
        // asking Java.
        Debug.Log("Proveravam video reklame "+ arg);
		ProveraInterneta ();
		if (PlayerPrefs.HasKey ("BlokirajReklame")) {
			ProverioVideoReklame ("nema");		
		} else {			
			PozoviEclipse ("ProveraVideoReklama",arg);
		}
	}
	/// <summary>
	/// Sets the static availability flag; the shop icons are refreshed only when the value differs
	/// from the last one reported.
	/// </summary>
	public void ProverioVideoReklame(string arg){
		if (arg == "ima") {
			imaVideoReklame = true;
		} else {
			imaVideoReklame = false;
		}
		if (prethodnoStanje!=imaVideoReklame) {
			prethodnoStanje=imaVideoReklame;
			PodesiIkoniceNakonProvere("aaa");
		}

	}
	public void PustiVideoReklame(string arg){
		// The state is set even when ads are blocked; only the Java request is skipped in that
		// case.
		moguNotifikacije = false;
		blokirajSlusanjeZbogVidea=true;
		gledaoVideoZa = arg;
		if (!PlayerPrefs.HasKey ("BlokirajReklame")) {			
			PozoviEclipse ("PustiVideoReklame",arg);
		}
	}
	/// <summary>
	/// Volume is changed only when the music setting is on, so a player who muted music stays muted
	/// after the video.
	/// </summary>
	public void UgasiZvukZaVideoReklame(string arg){
		blokirajSlusanjeZbogVidea=true;
		if (SettingsEkran.muzika) {
			AudioListener.volume = 0;
		}
	}
	public void UpaliZvukZaVideoReklame(string arg){
		blokirajSlusanjeZbogVidea=false;
		if (SettingsEkran.muzika) {
			AudioListener.volume = 1;
		}
	}
	public void OdgledaoVideoReklame(string arg){
		// Clears the video sound block, then sends the reward to the screen that asked for it:
		// first by gledaoVideoZa, then by the loaded scene index.
		blokirajSlusanjeZbogVidea=false;
		GameObject objekat;
		if (gledaoVideoZa == "Spavanje") {
			gledaoVideoZa = string.Empty;
			objekat = GameObject.Find ("0Bedroom");
			if (objekat != null) {
				objekat.SendMessage ("OdgledaoVideoEnergy");
			}
			return;
		}
		// Scene indices not listed here receive no reward message.
		switch (Application.loadedLevel) {
		case 2:
		case 15:
		case 16:
		case 17:
		case 24:
		case 25:
		case 26:
		case 27:
			// Increments the per-launch counter that Start clears, then shows the reward dialog
			// and lets the living room recheck its chests.
			PlayerPrefs.SetInt ("brojOdgledanihVidea", PlayerPrefs.GetInt ("brojOdgledanihVidea", 0) + 1);
			objekat = GameObject.Find ("KontrolaProtokaKrozEkrane");
			if (objekat != null) {
				objekat.SendMessage ("UpaliRewardDijalog", "Video");
			}
			objekat = GameObject.Find ("0LivingRoom");
			if (objekat != null) {
				objekat.SendMessage ("ProveriBrojPrikazanihKovcega");
			}
			// The analytics label depends on whether the coin shop screen is open when the video
			// ends.
			if (GameObject.Find ("6ShopZaCoinsEkran") != null) {
				LogujFlurryDogadjaj ("OdgledaoVideo: Shop");
			} else {
				LogujFlurryDogadjaj ("OdgledaoVideo: Kovceg");
			}
			break;
		case 3:
		case 21:
		case 23:
			objekat = GameObject.Find ("6ShopZaCoinsEkran");
			if (objekat != null) {
				objekat.SendMessage ("OdgledaoVideoDress");
			}
			LogujFlurryDogadjaj ("OdgledaoVideo: Shop");
			break;
		case 10:
			LogujFlurryDogadjaj ("OdgledaoVideo: majmuni");
			objekat = GameObject.Find ("EkraniMajmuni");
			if (objekat != null) {
				objekat.SendMessage ("OdgledaoVideoMajmuni");
			}
			break;
		case 6:
			LogujFlurryDogadjaj ("OdgledaoVideo: spikes");
			objekat = GameObject.Find ("SveRibe");
			if (objekat != null) {
				objekat.SendMessage ("OdgledaoVideoSpikes");
			}
			break;
		case 5:
			LogujFlurryDogadjaj ("OdgledaoVideo: flappy");
			objekat = GameObject.Find ("Kontrola");
			if (objekat != null) {
				objekat.SendMessage ("OdgledaoFlappyVideo");
			}
			break;
		case 11:
			LogujFlurryDogadjaj ("OdgledaoVideo: jump");
			objekat = GameObject.Find ("kobeGlavni");
			if (objekat != null) {
				objekat.SendMessage ("Ozivi");
			}
			break;
		case 9:
			LogujFlurryDogadjaj ("OdgledaoVideo: snake");
			objekat = GameObject.Find ("KontrolaProtokaKrozEkraneZmija");
			if (objekat != null) {
				objekat.SendMessage ("Ozivi");
			}
			break;
		case 14:
			LogujFlurryDogadjaj ("OdgledaoVideo: catch");
			objekat = GameObject.Find ("3ReviveDialogChickenLevel");
			if (objekat != null) {
				objekat.SendMessage ("VideoCompleted", "sss");
			}
			break;
		case 12:
			LogujFlurryDogadjaj ("OdgledaoVideo: bojanka");
			objekat = GameObject.Find ("CommunicationColoringPages");
			if (objekat != null) {
				objekat.SendMessage ("VideoWatchReaward", "sss");
			}
			break;
		}
	}
	/// <summary>
	/// Disables notifications before telling Java, in the same way as the other actions that leave
	/// the app.
	/// </summary>
	public void OnemoguciResume(){
		moguNotifikacije = false;
		PozoviEclipse ("OnemoguciResume", "sss");
	}
	/// <summary>
	/// The ProveriDownload* and VratiNakonProvere methods forward straight to Java methods of the
	/// same names.
	/// </summary>
	public void ProveriDownload(string arg){
		PozoviEclipse ("ProveriDownload", arg);
	}
	public void ProveriDownloadObican(){
		PozoviEclipse ("ProveriDownloadObican", "sss");
	}
	public void ProveriDownloadLevelMax(){
		PozoviEclipse ("ProveriDownloadLevelMax", "sss");
	}
	public void VratiNakonProvere(){
		PozoviEclipse ("VratiNakonProvere", "sadsa");
	}
	/// <summary>
	/// Java's answer to the download check, handed to the MiniGamesEkran component on
	/// 4MiniGamesEkran when that object exists.
	/// </summary>
	public void VracaNakonProvere(string arg){
		GameObject miniIgre = GameObject.Find ("4MiniGamesEkran");
		if (miniIgre != null) {
			miniIgre.GetComponent<MiniGamesEkran> ().ProverioDonwload (arg);
		}
	}
    /// <summary>
    /// Static ad texts that other screens read: Update fills the unsuffixed set from the bubble ad,
    /// the MiniGames set from the mini games ad and the Interstitial3 set from the main ad, and the
    /// Podesi* callbacks write them directly.
    /// </summary>
    public static bool imaNativeAd;
    public static string adtitleFace = "";
    public static string adDescription = "";
    public static string adCalltoActionFace = "Install now";
    public static string adAdChoiceUrl = "";
    public static bool imaNativeAdMiniGames;
    public static string putanjaDoLogoaMiniGames = "/NativeAdImage/logoMiniGames.png";
    public static string adtitleFaceMiniGames = "";
    public static string adDescriptionMiniGames = "";
    public static string adCalltoActionFaceMiniGames = "Install now";
    public static string adAdChoiceUrlMiniGames="";
    public static bool imaNativeAdInterstitial;
    public static string adtitleFaceInterstitial = "";
    public static string adDescriptionInterstitial = "";
    public static string adCalltoActionFaceInterstitial = "Install now";
    public static string adAdChoiceUrlInterstitial = "";
    public static bool imaNativeAdInterstitial2;
    public static string adtitleFaceInterstitial2 = "";
    public static string adDescriptionInterstitial2 = "";
    public static string adCalltoActionFaceInterstitial2 = "Install now";
    public static string adAdChoiceUrlInterstitial2="";
    public static bool imaNativeAdInterstitial3;
    public static string adtitleFaceInterstitial3 = "";
    public static string adDescriptionInterstitial3 = "";
    public static string adCalltoActionFaceInterstitial3 = "Install now";
    public static string adAdChoiceUrlInterstitial3 = "";
    public static bool imaVelikuSlikuNativeIntersititial;
    public static bool imaVelikuSlikuNativeIntersititial2;
    public static bool imaVelikuSlikuNativeIntersititial3;
    private AdLoader adLoader;
    private AdLoader adLoaderMiniGames;
    private AdLoader adLoaderBubble;
    public GameObject ctaButton2;
    public GameObject iconButton2;
    public GameObject adchoicesButton2;
    public GameObject ctaButton3;
    public GameObject iconButton3;
    public GameObject adchoicesButton3;
   
    /// <summary>
    /// Two flags per placement: the load handler raises *Loaded, and Update copies the assets,
    /// clears it and raises *FullyLoaded, which the display code checks.
    /// </summary>
    private UnifiedNativeAd nativeAd;
    private bool unifiedNativeAdLoaded=false;
    private bool unifiedNativeAdFullyLoaded = false;
    public List<Texture2D> textures;
    public Texture2D icon;
    private bool unifiedNativeAdLoadedMiniGames = false;
    public bool unifiedNativeAdFullyLoadedMiniGames = false;
    private UnifiedNativeAd nativeAdMiniGames;
    public List<Texture2D> texturesMiniGames;
    public Texture2D iconMiniGames;
    private bool unifiedNativeAdLoadedBubble = false;
    public bool unifiedNativeAdFullyLoadedBubble = false;
    private UnifiedNativeAd nativeAdBubble;
    public List<Texture2D> texturesBubble;
    public Texture2D iconBubble;

    public void PrikazanNativeMini() {
    }
    public void SklonjenNativeMini() {
    }
    public void PrikazanNativeBubble() {
    }
    /// <summary>
    /// After the bubble is hidden, it marks the bubble ad not ready and requests a new one in 1
    /// second; Invoke finds the method by its name string.
    /// </summary>
    public void SklonjenNativeBubble() {
        unifiedNativeAdFullyLoadedBubble = false;
        Invoke ("RequestNativeAdBubble", 1f);
    }
    public void PrikazanNativeInterstitialAd() {
    }
    public void PrikazanNativeInterstitialAd2() {
    }
    public void PrikazanNativeInterstitialAd3() {
    }

    /// <summary>
    /// All three interstitial variants request a replacement for the same main ad slot.
    /// </summary>
    public void UcitajNoviNativeInterstitialAd() {
		 
		RequestNativeAd();
    
	}
	public void UcitajNoviNativeInterstitialAd2() {
		 
		RequestNativeAd();
    
	}
	public void UcitajNoviNativeInterstitialAd3() {
		 
		RequestNativeAd();
    
	}
    public void UcitajNoviNativeAd() {
    	 
    }
    public void UcitajNoviNativeAdMiniGames() {
    	
    }
    public void OtvoriNativeAd() {      
        Debug.Log("PozoviNative Ad u UNity");        
}
	/// <summary>
	/// After a click, it marks the mini games ad not ready and loads a new one in 2 seconds.
	/// </summary>
	public void OtvoriNativeAdMiniGames() {      
        Debug.Log("PozoviNative Ad u UNity");
		unifiedNativeAdFullyLoadedMiniGames = false;    
		Invoke ("RequestNativeAdMiniGames", 2f);   
}
    public void OtvoriNativeInterstitialAd() {      
        Debug.Log("PozoviNative Ad u UNity");        
}
	public void OtvoriNativeInterstitialAd2() {      
        Debug.Log("PozoviNative Ad u UNity");        
}
	public void OtvoriNativeInterstitialAd3() {      
        Debug.Log("PozoviNative Ad u UNity");        
}
    void PodesiPutanjeZaNativeAd() {
        
        
               
    }
	public void UcitanNativeAd(string arg){
		
	}
    /// <summary>
    /// The Podesi* callbacks store the text from Java as it arrives, with no check for empty
    /// values.
    /// </summary>
    public void PodesiAdTitle(string arg) {
        adtitleFace = arg;
    }
    public void PodesiCallToAction(string arg)
    {
        adCalltoActionFace = arg;
    }
    public void PodesiAdChoiceUrl(string arg)
    {
        adAdChoiceUrl = arg;
    }
    public void PodesiDescription(string arg) {
        adDescription = arg;
    }
    public void UcitajNativeAd() {
    }
	public void UcitanNativeAdMiniGames(string arg){
		
	}
	public void PodesiAdTitleMiniGames(string arg) {
        adtitleFaceMiniGames = arg;
    }
    public void PodesiCallToActionMiniGames(string arg)
    {
        adCalltoActionFaceMiniGames = arg;
    }
    public void PodesiAdChoiceUrlMinigames(string arg)
    {
        adAdChoiceUrlMiniGames = arg;
    }
    public void PodesiDescriptionMiniGames(string arg) {
        adDescriptionMiniGames = arg;
    }

	public void UcitanNativeAdZaInterstitial(string arg){
       
    }
	public void OglasJeSaVelikuSliku(string arg) {
        Debug.Log("OglasJeSaVelikuSliku nativeInterstitial");
    }
    public void PodesiAdTitleInterstitial(string arg) {
        adtitleFaceInterstitial = arg;
    }
    public void PodesiCallToActionInterstitial(string arg)
    {
        adCalltoActionFaceInterstitial = arg;
    }
    public void PodesiDescriptionInterstitial(string arg) {
        adDescriptionInterstitial = arg;
    }
    public void PodesiAdChoiceUrlInterstitial(string arg)
    {
        adAdChoiceUrlInterstitial = arg;
    }
	public void UcitanNativeAdZaInterstitial2(string arg){       
    }
	public void OglasJeSaVelikuSliku2(string arg) {
        Debug.Log("OglasJeSaVelikuSliku2 nativeInterstitial");
    }
    public void PodesiAdTitleInterstitial2(string arg) {
        adtitleFaceInterstitial2 = arg;
    }
    public void PodesiCallToActionInterstitial2(string arg)
    {
        adCalltoActionFaceInterstitial2 = arg;
    }
    public void PodesiDescriptionInterstitial2(string arg) {
        adDescriptionInterstitial2 = arg;
       
    }
    public void PodesiAdChoiceUrlInterstitia2(string arg)
    {
        adAdChoiceUrlInterstitial2 = arg;
        
    }
	public void UcitanNativeAdZaInterstitial3(string arg){      
    }
	public void OglasJeSaVelikuSliku3(string arg) {
        Debug.Log("OglasJeSaVelikuSliku3 nativeInterstitial");
    }
    public void PodesiAdTitleInterstitial3(string arg) {
        adtitleFaceInterstitial3 = arg;
    }
    public void PodesiCallToActionInterstitial3(string arg)
    {
        adCalltoActionFaceInterstitial3 = arg;
    }
    public void PodesiDescriptionInterstitial3(string arg) {
        adDescriptionInterstitial3 = arg;
        
    }
    public void PodesiAdChoiceUrlInterstitial3(string arg)
    {
        adAdChoiceUrlInterstitial3 = arg;
     
    }

    /// <summary>
    /// Initializes the ads SDK, then starts one request per placement; Awake calls it.
    /// </summary>
    private void NativeAwake()
    {
        String appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        RequestNativeAd();
		RequestNativeAdMiniGames ();
		RequestNativeAdBubble ();
    }
    private void RequestNativeAd()
    {
        // Builds a new loader on each call and attaches the handlers before LoadAd, so the result
        // of this request reaches them.
        adLoader = new AdLoader.Builder("YOUR_NATIVE_AD_UNIT_ID")
            .ForUnifiedNativeAd()
            .Build();
            Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
            adLoader.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoaded;
		adLoader.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		adLoader.LoadAd(new AdRequest.Builder().Build());
    }

	private void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
       Debug.Log("Native ad failed to load: " + args.Message);
		// Retries 3 seconds after each failure, with no limit on the number of attempts.
		Invoke ("RequestNativeAd", 3f);
    }

	/// <summary>
	/// Only stores the ad and raises a flag; Update reads its assets later.
	/// </summary>
	private void HandleUnifiedNativeAdLoaded(object sender, UnifiedNativeAdEventArgs e) {
        Debug.Log("Native ad  LOADED " + e.nativeAd.GetHeadlineText());
        nativeAd = e.nativeAd;
        unifiedNativeAdLoaded = true;
      
    }
	private void RequestNativeAdMiniGames()
	{
		// Same pattern as RequestNativeAd, with its own loader, handlers and retry.
		adLoaderMiniGames = new AdLoader.Builder("YOUR_NATIVE_MINI_GAMES_AD_UNIT_ID")
			.ForUnifiedNativeAd()
				.Build();
		Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
		adLoaderMiniGames.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoadedMiniGames;
		adLoaderMiniGames.OnAdFailedToLoad += HandleOnAdFailedToLoadMiniGames;
		adLoaderMiniGames.LoadAd(new AdRequest.Builder().Build());
	}

	private void HandleOnAdFailedToLoadMiniGames(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Native ad mini games failed to load: " + args.Message);
		Invoke ("RequestNativeAdMiniGames", 3f);
	}

	private void HandleUnifiedNativeAdLoadedMiniGames(object sender, UnifiedNativeAdEventArgs e) {
		Debug.Log("Native ad mini games LOADED " + e.nativeAd.GetHeadlineText());
		nativeAdMiniGames = e.nativeAd;
		unifiedNativeAdLoadedMiniGames = true;

	}	

	private void RequestNativeAdBubble()
	{
		// Same pattern again for the bubble placement.
		adLoaderBubble = new AdLoader.Builder("YOUR_NATIVE_BUBBLE_AD_UNIT_ID")
			.ForUnifiedNativeAd()
				.Build();
		Debug.Log("KOMUNIKACIJA AWAKE RequestNativeAd");
		adLoaderBubble.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoadedBubble;
		adLoaderBubble.OnAdFailedToLoad += HandleOnAdFailedToLoadBubble;
		adLoaderBubble.LoadAd(new AdRequest.Builder().Build());
	}

	private void HandleOnAdFailedToLoadBubble(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Native ad mini games failed to load: " + args.Message);
		Invoke ("RequestNativeAdBubble", 3f);
	}

	private void HandleUnifiedNativeAdLoadedBubble(object sender, UnifiedNativeAdEventArgs e) {
		Debug.Log("Native ad mini games LOADED " + e.nativeAd.GetHeadlineText());
		nativeAdBubble = e.nativeAd;
		unifiedNativeAdLoadedBubble = true;

	}


	void Update() {
		// Each block runs once per loaded ad, because its flag is lowered first; if a later call
		// in the block throws, the block does not repeat and the ad stays not fully loaded.
		if (unifiedNativeAdLoaded) {
            Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE");
			unifiedNativeAdLoaded = false;
			
            // The icon is optional: if reading it fails, icon becomes null, and the screens that
            // draw it must handle null.
            try
            {
                icon = nativeAd.GetIconTexture();
            }
            catch (Exception e)
            {
                icon = null;
            }
			textures = nativeAd.GetImageTextures();

			// The main ad's text is stored in the Interstitial3 statics.
			adtitleFaceInterstitial3 = nativeAd.GetHeadlineText();
			adCalltoActionFaceInterstitial3 = nativeAd.GetCallToActionText();
			adDescriptionInterstitial3 = nativeAd.GetBodyText();
			unifiedNativeAdFullyLoaded = true;
		}
		if (unifiedNativeAdLoadedMiniGames) {
			Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE MINI GAMES");
			unifiedNativeAdLoadedMiniGames = false;

            try
            {
                iconMiniGames = nativeAdMiniGames.GetIconTexture();
            }
            catch (Exception e)
            {
                iconMiniGames = null;
            }
			texturesMiniGames = nativeAdMiniGames.GetImageTextures();
			adtitleFaceMiniGames = nativeAdMiniGames.GetHeadlineText();
			adCalltoActionFaceMiniGames = nativeAdMiniGames.GetCallToActionText();
			adDescriptionMiniGames = nativeAdMiniGames.GetBodyText();
			unifiedNativeAdFullyLoadedMiniGames = true;
		}
		if (unifiedNativeAdLoadedBubble) {
			Debug.Log("UCITAN OGLAS KOMUNIKACIJA UPDATE MINI GAMES");
			unifiedNativeAdLoadedBubble = false;

			try
			{
				iconBubble = nativeAdBubble.GetIconTexture();
			}
			catch (Exception e)
			{
				iconBubble = null;
			}
			texturesBubble = nativeAdBubble.GetImageTextures();
			// The bubble ad's text is stored in the unsuffixed statics.
			adtitleFace = nativeAdBubble.GetHeadlineText();
			adCalltoActionFace = nativeAdBubble.GetCallToActionText();
			adDescription = nativeAdBubble.GetBodyText();
			unifiedNativeAdFullyLoadedBubble = true;
		}
    }
    public bool RegisterForDialog2() {
        // Registers dialog 2's buttons with the main ad so clicks and impressions reach the SDK.
        // It returns false at the first registration that fails and needs a loaded nativeAd;
        // RegisterForMiniGame instead returns false when its ad is null.
        if (!nativeAd.RegisterCallToActionGameObject(ctaButton2)) {
            return false;
        }
        if (!nativeAd.RegisterIconImageGameObject(iconButton2)) {
            return false;
        }
        if (!nativeAd.RegisterAdChoicesLogoGameObject(adchoicesButton2)) {
            return false;
        }		
        return true;
    }
    public bool RegisterForDialog3() {
        // Same registration for dialog 3's buttons.
        if (!nativeAd.RegisterCallToActionGameObject(ctaButton3)) {
            return false;
        }
        if (!nativeAd.RegisterIconImageGameObject(iconButton3)) {
            return false;
        }
        if (!nativeAd.RegisterAdChoicesLogoGameObject(adchoicesButton3)) {
            return false;
        }		
        return true;
    }

	public bool RegisterForMiniGame(GameObject cta,GameObject ico,GameObject adchoice) {
		// Returns false when no mini games ad has loaded yet, then stops at the first registration
		// that fails.
		if (nativeAdMiniGames == null || !nativeAdMiniGames.RegisterCallToActionGameObject(cta)) {
			return false;
		}
		if (!nativeAdMiniGames.RegisterIconImageGameObject(ico)) {
			return false;
		}
		if (!nativeAdMiniGames.RegisterAdChoicesLogoGameObject(adchoice)) {
			return false;
		}		
		return true;
	}

	public bool RegisterForBubble(GameObject cta,GameObject ico,GameObject adchoice) {
		// Requires a loaded bubble ad and returns false at the first registration that fails.
		if (!nativeAdBubble.RegisterCallToActionGameObject(cta)) {
			return false;
		}
		if (!nativeAdBubble.RegisterIconImageGameObject(ico)) {
			return false;
		}
		if (!nativeAdBubble.RegisterAdChoicesLogoGameObject(adchoice)) {
			return false;
		}
		return true;
	}


    //PERMISIJE

    public static bool CheckMicPermision()
    {
        // Synchronous call into the activity that returns its bool answer; static so other scripts
        // can call it without the instance.
        bool imaPermisiju = false;
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                imaPermisiju = ajo.Call<bool>("CheckMicPermision", "aaa");
            }
        }

        return imaPermisiju;
    }


    public void ImaPermisiju(string arg)
    {
        Debug.Log("ImaPermisiju: "+arg);
        // Granted and denied both activate the loader for "microphone", so the launch continues
        // either way; other permission names are only logged.
        if (arg == "microphone")
        {
            loader.SetActive(true);
        }
    }

    public void NemaPermisiju(string arg)
    {
        Debug.Log("NemaPermisiju: "+arg);
        if (arg == "microphone")
        {
            loader.SetActive(true);
        }
    }

    public void PrikaziPrviDijalog(string arg)
    {
        Debug.Log("PrikaziPrviDijalog: "+arg);
        // Shows the first microphone dialog object; other permission names are only logged.
        if (arg == "microphone")
        {
            mikrofonEkranAndroid.SetActive(true);
        }

    }

    public void PrikaziDrugiDijalog(string arg)
    {
        Debug.Log("PrikaziDrugiDijalog: " + arg);
        if (arg == "microphone")
        {
            mikrofonEkranAndroid2.SetActive(true);
        }
    }



    public GameObject mikrofonEkranAndroid;
    public GameObject mikrofonEkranAndroid2;

    public void PozoviPermisijuExternalStorage()
    {
        // These helpers go through RazneFunkcije, whose fallback passes the name unchanged; since
        // none is "PodesiLevel", each one also disables notifications.
        RazneFunkcije("PozoviPermisijuExternalStorage");
    }

    public void PozoviPermisijuMicrophone()
    {
        RazneFunkcije("PozoviPermisijuMicrophone");
    }

    public void GoToSettingsExternalStorage()
    {
        RazneFunkcije("GoToSettingsExternalStorage");
    }

    public void GoToSettingsMicrophone()
    {
        RazneFunkcije("GoToSettingsMicrophone");
    }

    public void ProveriPermisijuExternalStorage()
    {
        RazneFunkcije("ProveriPermisijuExternalStorage");
        
    }


    public static Komunikacija mInstance = null;

    public void ShowAlert(string msg)
    {
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Passes the activity itself as the first argument, followed by the message.
				ajo.Call("showAlert", ajo, msg);
			}
		}
    }

    public void SnimiFajloveSaClauda()
    {
        // Hands the data path to Binder, then checks for save files after 5 seconds; Java's
        // SnimljeniSuFajloviSaClauda callback can trigger the same check, and since the counters
        // persist, a second run only adds files that appeared since the first.
        Binder.SnimiFajloveSaClauda(Application.persistentDataPath);
        StartCoroutine("ProveriPosleUcitavanja");


    }

    IEnumerator ProveriPosleUcitavanja()
    {
        yield return new WaitForSeconds(5f);
        ProveriBrojSnimljenihFajlova();
    }

    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        ProveriBrojSnimljenihFajlova();
    }

    public void ProveriBrojSnimljenihFajlova()
    {
        // Scans playerInfoN.dat from brojFajlova upward until a number is missing: with files 1, 2
        // and 3 present on a first scan, brojFajlova ends at 4 and brojNadjenih at 3.
        while (File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova.ToString() + ".dat"))
        {


            brojFajlova++;
            brojNadjenih++;

        }
		Debug.Log ("Broj nadjenih fajlova je "+ brojNadjenih);
        // Stores the total and, if the save screen exists, sends it the count.
        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);
        if(GameObject.Find("SaveGame")!=null){
                GameObject.Find("SaveGame").SendMessage("PodesiLoadSaveEkranNaPocetku", brojNadjenih);
        }

    }

    public void UspesnoSnimljenoNaClaud(string arg)
    {
        // The three save-result callbacks only pass the outcome to KontrolaProtokaKrozEkrane when
        // it exists in the scene.
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }

    public void GreskaUSnimanju(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }
    public void NijeDostupanClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
        }
    }



	//**************************     MINI IGRICE   ***********************************

	public void OtvoriExternuIgru(string igra){
		// Disables resume and notifications before Java opens the other game.
		OnemoguciResume ();
		PozoviEclipse ("OtvoriExternuIgru", igra);
		Debug.Log ("****************** EKSTERNA IGRA ******************* "+igra);
	}



	void PozoviEclipse(string imeFunkcije,string parametar) {
		// Most Java-bound calls in this class pass through here: the current activity method named
		// imeFunkcije is called with one string, and the wrappers are disposed afterwards.
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				ajo.Call(imeFunkcije, parametar);
			}
		}
	}



	public void OtkaziNotifikacije(){
		// Start calls this at every launch to clear notifications Java has posted.
		PozoviEclipse ("BrisiSveNotifikacije","sss");
	}
	public void Toastuj(string arg){
		PozoviEclipse ("ToastujPoruku", arg);
	}


	void OnApplicationPause(bool arg){
		// A pause stores the time. A resume rechecks the network and installed apps and measures
		// how long the app was away.
		if (pauza) {
			if (arg) {		
				vremeIzlaska = Time.realtimeSinceStartup;
			}
			if (!arg) {
				ProveraInterneta();
				PodesiShopInstalirane();

				vremeVracanja = Time.realtimeSinceStartup;
				float delta = vremeVracanja - vremeIzlaska;
				bool betaTest=false;

				// Over 180 seconds away triggers the prompt: paused at 100 and resumed at 400
				// gives 300, which triggers it, while resumed at 250 gives 150, which does not. It
				// also requires no purchase, one of the listed scenes and
				// KontrolaProtokaKrozEkrane in the scene.
				if (delta > 180 || betaTest) {					
                    Debug.Log(               "********* buy full ************");
					if (PlayerPrefs.HasKey ("KupioIgru") == false){
						  if(Application.loadedLevel==2 ||	Application.loadedLevel==24 ||	Application.loadedLevel==15 ||
						   Application.loadedLevel==16||	Application.loadedLevel==17 ||  Application.loadedLevel==25 || 
			   			   Application.loadedLevel==26|| Application.loadedLevel==27){
							if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null){
								GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();	
							}
						}
					}
				}
			}
		}
	}

	public bool IsAppInstalled(string bundleID){
		AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ajo.Call<AndroidJavaObject>("getPackageManager");
		Debug.Log (" ********LaunchOtherApp ");
		AndroidJavaObject intent = null;
		try {
			// getLaunchIntentForPackage returns null when the package has no launchable activity;
			// an exception is logged and also yields false.
			intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		} catch (Exception e) {
			Debug.Log ("exception" + e.Message);
		}
		return intent != null;
	}

	//Gcloud  

	public void ScoreZaSmash(int arg){
		// Each game's score goes to saljiSkor.PublishScore under its own fixed index, from 0 to 8.
		Debug.Log ("SkorZaSmash: " + arg);    		
		saljiSkor.PublishScore(0,arg);
	}
	public void ScoreZaFlappy(int arg){
		Debug.Log ("ScoreZaFlappy: " + arg);    		
		saljiSkor.PublishScore(1,arg);		
	}
	public void ScoreZaSpikes(int arg){
		Debug.Log ("ScoreZaSpikes: " + arg);    		
		saljiSkor.PublishScore(2,arg);
	}
	public void ScoreZaSnakes(int arg){
		Debug.Log ("ScoreZaSnakes: " + arg);    		
		saljiSkor.PublishScore(3,arg);
	}
	public void ScoreZaWatchOut(int arg){
		Debug.Log ("ScoreZaWatchOut: " + arg);    		
		saljiSkor.PublishScore(4,arg);
	}
	public void ScoreZaJump(int arg){
		Debug.Log ("ScoreZaJump: " + arg);    		
		saljiSkor.PublishScore(5,arg);
	}
	public void ScoreZaMajmune(int arg){
		Debug.Log ("ScoreZaMajmune: " + arg);    		
		saljiSkor.PublishScore(6,arg);
	}
	public void ScoreZaCatch(int arg){
		Debug.Log ("ScoreZaMajmune: " + arg);    		
		saljiSkor.PublishScore(7,arg);
	}
	public void ScoreZaConnect3(int arg){
		Debug.Log ("SkorZaSmash: " + arg);    		
		saljiSkor.PublishScore(8,arg);
	}

	//***************    Marketing   ********************
    public void Invajtovao(string pom2)
    {
        // A missing counter reads as 0. The "GoogleInvite" key is set when the count reaches
        // exactly 3, which happens once. Each call adds 100 coins both to the pref and to
        // CoinsKontroler.brojKoina, keeping the saved and in-memory totals in step.
        int brojac = PlayerPrefs.GetInt("brojacInvajtova");
        brojac++;
        PlayerPrefs.SetInt("brojacInvajtova", brojac);
        if (brojac == 3)
        {
            PlayerPrefs.SetString("GoogleInvite", "ss");
        }
        int broj = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", broj + 100);
        CoinsKontroler.brojKoina += 100;
    }

	public void InstagramShareSlike(string arg){
        // Throttle shared by all the share methods: calls within one second of the last accepted
        // one are dropped, so one accepted at 10.0 blocks a call at 10.6 but not one at 11.2.
        if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }else{
            Debug.Log("nije prosla sekunda");
            return;
        }
		moguNotifikacije = false;
		PozoviEclipse ("ShareSlikeIN", arg);
	}
	public void TwitterShareSlike(string arg){  
        if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        
		moguNotifikacije = false;
		string lang = PlayerPrefs.GetString ("jezik", "Engleski");
		string text = string.Empty;

		// The TW share uses the two-argument bridge and passes the stored language as the second
		// argument.
		PozoviEclipse2 ("ShareSlikeTW", arg,PlayerPrefs.GetString("jezik"));

	}
	/// <summary>
	/// Two-string version of PozoviEclipse, for activity methods that take a second parameter.
	/// </summary>
	private void PozoviEclipse2(string fja,string param1,string param2) {
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				ajo.Call(fja, param1, param2);
			}
		}
	}
	public void FaceShareSlike(string arg){       
        if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;

        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
		moguNotifikacije = false;
		PozoviEclipse ("ShareSlikeFB", arg);
		
	}
	public void TumbrlShareSlike(string arg){      
        if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;

        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
		moguNotifikacije = false;

		// Calls Java directly with the stored language, defaulting to "Engleski".
		using(AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity")){
				ajo.Call("TumbrlShareSlike",arg, PlayerPrefs.GetString ("jezik", "Engleski"));
			}
		}

	}




	public void DefaultShareSlike(string arg){
        if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;

        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
		moguNotifikacije = false;
		PozoviEclipse("DefaultShareSlike",arg);
	}

	//UPDATE

	public void ProveriUpdate(){
		if (test) {
		}
	}

	public void ProverioUpdate(){
		// Passes the update notice to SofrwareCheck when that object exists.
		if (GameObject.Find("SofrwareCheck") != null) {
			GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
		}
	}


//Flurry

	public void LogujFlurryDogadjaj(string dog){
		// Forwards the event name to Java's analytics method and logs it locally.
		Debug.Log ("flurry iz Unity: " + dog);
		PozoviEclipse ("LogujFlurryDogadjaj", dog);
	}


//Mini igrice

	public void UcitajReklameMiniIgrice(string arg){

	}
//Invite
	public void UspesanGoogleInvite(string arg){
		// In scene 16 the reward goes to the coloring pages; in other scenes it goes to the reward
		// dialog, when that controller exists.
		PlayerPrefs.SetString ("GoogleInvite","sss");
        if (Application.loadedLevel == 16)
        {
            if (GameObject.Find("CommunicationColoringPages") != null)
            {
                GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward", "sss");
            }
        }
		else if(GameObject.Find("KontrolaProtokaKrozEkrane") != null){
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog","Invite");
		}
	}

	public void CenaPileOFCoinsText(string cena){
		// Null or empty prices are ignored, so the default label stays; otherwise the price is
		// saved and the static label is updated. The other Cena* methods follow the same rule.
		if (!string.IsNullOrEmpty (cena)) {
			
			PlayerPrefs.SetString ("CenaPileOFCoins", cena);			
			CenaPileOfCoins = cena;
		}
	}
	public void CenaChestOfCoinsText(string cena){
		if (!string.IsNullOrEmpty (cena)) {
			
			PlayerPrefs.SetString ("CenaChestOfCoins", cena);
			
			CenaChestOfCoins = cena;
		}
	}
	public void CenaBagOfCoinsText(string cena){
		if (!string.IsNullOrEmpty (cena)) {
			
			PlayerPrefs.SetString ("CenaBagOfCoins", cena);
			
			CenaBagOfCoins = cena;
		}
	}
	public void CenaDoubleCoinsText(string cena){
		if (!string.IsNullOrEmpty (cena)) {
			
			PlayerPrefs.SetString ("CenaDoubleCoins", cena);
			
			CenaDoubleCoins = cena;
		}
	}
	
	public void CenaFullGameText(string cena){
		if (!string.IsNullOrEmpty (cena)) {
			
			PlayerPrefs.SetString ("CenaFullGame", cena);
			
			CenaFullGame = cena;
		}
	}
	public void CenaSpecial(string cena){
		if (!string.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaSpecialGame", cena);
			CenaSpecialOffer = cena;
		}
	}
	
	public void ProveriCene(string pom){
	}
	//InApp kupovina
	public void InAppKupovina(string arg){
		Debug.LogError ("InAppKupovina arg: "+arg);
		// Full-game requests do nothing here; special offers go to Java.
		pozvanInApp = true;
		if (arg == "InAppSpecialOffer") {
			PozoviEclipse ("SpecialOffer", arg);
		} else if (arg == "InAppFullGame") {
		} else if (arg == "PileOfCoins") {
            // The coin pack is granted when AndroidModel.RewardController accepts the argument;
            // AdShowVideoAd is then called whether or not it was granted.
            if (AndroidModel.RewardController(arg))
            {
                mInstance.KupioInApp(arg);
            }
            AndroidModel.AdShowVideoAd();
		}else if (arg == "ChestOfCoins") {
            if (AndroidModel.RewardController(arg))
            {
                mInstance.KupioInApp(arg);
            }
            AndroidModel.AdShowVideoAd();
		}else if (arg == "BagOfCoins") {
            if (AndroidModel.RewardController(arg))
            {
                mInstance.KupioInApp(arg);
            }
            AndroidModel.AdShowVideoAd();
		}else if (arg == "DoubleCoins") {
            if (AndroidModel.RewardController(arg))
            {
                mInstance.KupioInApp(arg);
            }
            AndroidModel.AdShowVideoAd();
		}
	}
	public void KupioInApp(string arg){
		// Adds 1000, 15000 or 5000 coins to both the pref and CoinsKontroler.brojKoina and tells
		// the screen controller which pack it was; DoubleCoins only sets its key and refreshes the
		// shop icons.
		if (arg == "PileOfCoins") {
			int broj = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina",  broj + 1000);
			CoinsKontroler.brojKoina += 1000;
			if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null){
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine",	"PileOfCoins");
			}
			
		
		} else if (arg == "ChestOfCoins") {
			int broj = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina",  broj + 15000);
			CoinsKontroler.brojKoina += 15000;
			if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null){
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine","ChestOfCoins");
			}		
		} else if (arg == "BagOfCoins") {
			int broj = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", broj + 5000);
			CoinsKontroler.brojKoina += 5000;
			if(GameObject.Find("KontrolaProtokaKrozEkrane")!=null){
				GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine","BagOfCoins");
			}		
		} else if (arg == "DoubleCoins") {
			PlayerPrefs.SetString ("DoubleCoins", "sss");
			PodesiIkoniceNakonProvere ("aaa");
		} else {
			// Every other argument falls through to the full-game grant. The "KupioIgru" guard
			// means a repeat call adds no extra coins. "BlokirajReklame" is the key that Reklame,
			// ProveriVideoReklame and PustiVideoReklame check.
			if (PlayerPrefs.HasKey ("KupioIgru") == false) {
				imaVideoReklame = false;
				PlayerPrefs.SetString ("BlokirajReklame","sad");
				PlayerPrefs.SetString ("KupioIgru", "sss");
				PlayerPrefs.SetString ("KupioIgruSpecial", "sss");
				LevelKontroler.fullGame = true;
				Debug.Log ("Zavrsio Kupovina Unity FULL GAME ");
				// With no stored coin count the base is 500, so the total becomes 30500.
				int broj = PlayerPrefs.GetInt ("brojKoina", 500);
				PlayerPrefs.SetInt ("brojKoina",  broj + 30000);
				CoinsKontroler.brojKoina += 30000;
				if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("OsveziPosleKupovine",	"fullgame");
				}
				imaVideoReklame = false;
			}
		}
	}

}
