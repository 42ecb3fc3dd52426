/*
 * Runs the living-room screen. On enable it sizes the 3D model from a saved size level, restores
 * the timed-gift state, picks an entry animation, and schedules badge and ad-chest checks. Each
 * frame Update advances the gift countdown and handles the back key. A press raycasts first
 * through HudCamera and then MainCamera; a press that misses the HUD starts a coroutine that
 * decides 0.1s later between swipe, hold and tap, while a release sends the hit name to
 * KlikNa3DObjekat or KlikNa2DObjekat. Stroking shares the static mazisGa with Update, which
 * samples the pointer every 0.1s so ProveriMazenje can pause or resume the animation.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSoba : MonoBehaviour {
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public KontrolaEnergija energije;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka zvuci;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;

	private bool OnemoguciKlik = false;
	private bool drziPristisnuto = false;
	private bool PoceoStomak = false;
	private bool PoceoSwipePrazno = false;
	private bool pratiGlavom = false;
	/// <summary>
	/// Static so other scripts can read it. Start clears it, PoceoStomakGolicanje sets it, and
	/// ZavrsiStomakGolicanje or PrekiniMazenjeZbogLevelUp clear it; while true, Update samples
	/// stroking movement.
	/// </summary>
	public static bool mazisGa = false;
	private Vector3 prevPos = new Vector3 (0, 0, 0);
	/// <summary>
	/// Starts far away so the first DaLiMazisCupavca sample yields a huge distance and passes the
	/// movement threshold.
	/// </summary>
	private Vector3 lastPos = Vector3.one * float.MaxValue;
	/// <summary>
	/// Starts true so ProveriMazenje does not pause stroking before the first pointer sample
	/// arrives.
	/// </summary>
	private bool proverenoMazenje = true;

	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private string rez2dKamera;
	private string rez3dKamera;

	/// <summary>
	/// Screen size in pixels, read once in Start; swipe thresholds are fractions of these values.
	/// </summary>
	private float Sirina;
	private float Visina;

	public GameObject kovceg;
	public GameObject notifDresUp;
	public GameObject notifDecor;
	private Komunikacija kom;

	public Material slikaNaPlatno;

	/// <summary>
	/// States run 0 → 1 on a left swipe, 1 → 2 on a following right swipe, then 2 → 3 and 3 → 4 on
	/// tail taps; state 4 plays the special tail animation, and any other input resets to 0.
	/// </summary>
	private int brojacSpecijalkaRep; // 1. level, 2. dobar smer, 3. dobar smer 2. krivi smer recuri 

	/// <summary>
	/// Indexed by size level: levels 1–3 use entries 0–2 and levels 4 and up use level minus 4, so
	/// at least three entries are needed.
	/// </summary>
	public Vector3[] scaleModelaDnevna;
	public DressLiving decorScript;
	public DressCharacter dressUpScript;
	public GameObject[] animacijeKonzola;


	float vreme;
	int brzagolic;
	bool pokreniBrojac = false;
	float brojac;
	/// <summary>
	/// Split of the remaining gift countdown that Update shows in vremeText.
	/// </summary>
	int hour, min, sec;
	public TextMesh vremeText;
	private bool pauziranoMazenje = false;
	float poceoGolicanje;
	float zavrsioGolicanje;
	private bool mozeDaKlikneNaPoklon = true;
	public float cekanjeGrebanje = 1.0f;
	public Transform eyeLocRight;
	public Transform eyeLocLeft;
	public KutijaKontrola kutija;
	public GameObject poklonCeloDugme;
	public GameObject poklonVremeGame;
	/// <summary>
	/// Count of gifts already given, persisted under "brojDatihPoklona"; it doubles as the index of
	/// the next gift, and 18 ends the series.
	/// </summary>
	int brojDatihPoklona;
	public GameObject grebanjeEfekat;
	private bool pauza = false;


	public PozicijePandePoSobama pozPandePoSobama;
	public GameObject[] ikoniceMiniGamesDugme;

	// Use this for initialization
	void Start ()
	{
		if(GameObject.Find ("Komunikacija") != null) {
			kom=GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}

		Sirina = Screen.width;
		Visina = Screen.height;
		// The static flag outlives scene reloads, so it is cleared here to start with no stroking.
		mazisGa = false;
		// Enables the resume handling in OnApplicationPause.
		pauza = true;

		PodesiModel ();

		string temp = PlayerPrefs.GetString ("PutanjaSlikeZaKonzolu");
		Texture2D imgTex = new Texture2D (512, 512, TextureFormat.ARGB32, false);
		
		// Resources.Load returns null when the asset is missing, and the as-cast keeps that null,
		// so the canvas material would then get no texture.
		imgTex = Resources.Load ("ResourcesColoring/default") as Texture2D;
		slikaNaPlatno.mainTexture = imgTex;
	}

	void PodesiModelIKameru(){
		PodesiModel ();

	}

	void PodesiModel(){
		
		// Size level defaults to 6. Example: level 5 uses scale entry 1 and puts the mouth at y
		// 1.5. Levels below 1 cannot index the array, and levels above 6 keep the previous mouth
		// position.
		int rrr = PlayerPrefs.GetInt ("VelicinaPande", 6);
		if (rrr < 4) {
			Velicina3DModela.localScale = scaleModelaDnevna [rrr - 1];
		} else {
			Velicina3DModela.localScale = scaleModelaDnevna [rrr - 4];
		}

		// The mouth anchor is the reference point for head-following in Update, so it has to move
		// with the model's scale.
		if (rrr == 1) {
			pozicijaUsta.localPosition = new Vector3 (0f, -2f, 0f);
		} else if (rrr == 2) {
			pozicijaUsta.localPosition = new Vector3 (0f, -1.5f, 0f);
		} else if (rrr == 3) {
			pozicijaUsta.localPosition = new Vector3 (0f, -1f, 0f);
		} else if (rrr == 4) {
			pozicijaUsta.localPosition = new Vector3 (0f, 1f, 0f);
		} else if (rrr == 5) {
			pozicijaUsta.localPosition = new Vector3 (0f, 1.5f, 0f);
		} else if (rrr == 6) {
			pozicijaUsta.localPosition = new Vector3 (0f, 2f, 0f);
		}
		
	}


	void OnEnable() {
		// Re-reads the gift timer every time the room becomes active, because time may have passed
		// in other rooms.
		ProveriVremeNaPocetku ();
		grebanjeEfekat.SetActive (false);
		brojacSpecijalkaRep = 0;
		if(GameObject.Find ("Komunikacija") != null) {
			kom=GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}


		PodesiModel ();

		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;

		// posleLevelUp is a one-shot flag: it is consumed here and the level-up animation replaces
		// the normal entry animation.
		if (!LevelUpEkran.posleLevelUp) {
			PustiAnimacijuAkojeEnergijaSobePuna ();
		} else {
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim();
		}

		// The minigames hint, console animations and bubble 10 appear only after "ZavrsioTeretanu"
		// exists and while "minigamesposletut" is absent; neither key is written here.
		if (!PlayerPrefs.HasKey ("minigamesposletut") && PlayerPrefs.HasKey ("ZavrsioTeretanu")) {
			animacije.UgasiSlushanje ();
			kontrolaProtokaKrozEkrane.UpaliBubble (10);
			UkljuciAnimacijuKonzolaGames ();
		}
		// Badge refresh is deferred 0.1s through Invoke instead of running inside OnEnable.
		Invoke ("ProveriElementeOpet", 0.1f);
		ProveriVideoZaKovceg ();

	}

	void ProveriElementeOpet(){
		
		dressUpScript.SetNewElementsBadgeMainInterface ();
		decorScript.SetNewElementsBadgeMainInterface ();
	}

	IEnumerator ProveriNoveDelove() {
		yield return null;
	}
	void UkljuciAnimacijuKonzolaGames(){
		
		for (int i = 0; i < animacijeKonzola.Length; i++) {
			animacijeKonzola [i].SetActive (true);
		}
	}

	void OnDisable() {
	}

	void ProveriManikirReward(){
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}

		// When no Komunikacija object exists, kom stays null and the happy manicure animation
		// plays in place of the reward dialog.
		if (kom != null && kom.ProveriManikirReward ()) {
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle ("Dnevna");
		} else{
			animacije.RadujeSeZbogManikira();
		}
	}



	void PustiAnimacijuAkojeEnergijaSobePuna(){
		// One-shot flags are checked in priority order, and only the first true flag is consumed;
		// any later ones stay set for the next enable. With no flag set, full room energy (100)
		// picks the "promenaSobe" idle.
		if(KontrolaAnimacija.PromenioOutfit){
			KontrolaAnimacija.PromenioOutfit = false;
			animacije.PromenioOutfitAnim();
		
		}else if(KontrolaAnimacija.RadujeSeZbogPromeneDekora){
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
			animacije.RadujeSeZbogPromeneDekoraAnim();
			
		}else if(KontrolaAnimacija.BioUManikir == true){
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}else{
			if(energije.VratiEnergijuDnevna() == 100){
				animacije.PustiIdle("promenaSobe");		
			}else{
				animacije.PustiIdle("DnevnaSoba - Idle");		
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Example: 3725.4 seconds left rounds up to 3726, which gives hour 1, min 2, sec 6 and
		// shows "01:02" as hours:minutes. Under an hour, 125 shows "02:05" as minutes:seconds.
		if(pokreniBrojac){
			brojac -= Time.deltaTime;
			int temp = Mathf.CeilToInt(brojac);
			hour = temp / 3600;
			min = (temp / 60) % 60;
			sec = temp % 60;
			if(hour >=1){
				vremeText.text = string.Format("{0:00}:{1:00}",hour,min);
			}else{
				vremeText.text = string.Format("{0:00}:{1:00}",min,sec);
			}
			// At zero the countdown stops and ProveriVremeNaPocetku re-enables the gift button.
			if(brojac <= 0){
				pokreniBrojac = false;
				ProveriVremeNaPocetku();
			}
		}
		// Back key priority: close the ad overlay if its flag is set, else leave selfie mode,
		// else, with no dialog open, save energy state for exit.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else if(SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie){
				animacije.VratiSeIzSelfieModa();
			}else if(!KontrolaDijaloga.aktivanDijalog){
				Debug.Log("ugasi igricu iz Dnevne Sobe");
				energije.ZapamtiNaIzlazuIzIgre();
			}
		}


		// OnemoguciKlik, set by BlokirajKlik, ignores both presses and releases while an animation
		// locks input.
		if (Input.GetMouseButtonDown (0) && OnemoguciKlik == false) {


			// Any press stops the listening animation first.
			animacije.UgasiSlushanje();

			PozicijaMisPocetna  = Input.mousePosition;
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			
			// A HUD hit wins; only presses that miss the HUD reach the 3D model, and gestures are
			// blocked while the panda is sick.
			if (rez2dKamera == string.Empty) {
				
				Debug.Log (rez3dKamera);
				
				// The collider name chooses the gesture coroutine; each re-samples the pointer
				// 0.1s later to tell swipe from hold.
				if (rez3dKamera == "StomakKol" && KontrolaEnergija.bolestanJe == false){
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;
					
				}else if(rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe == false ){
					Debug.Log("Poziva ProveriSwipeGlave");
					StartCoroutine("ProveriSwipeGlave");
					drziPristisnuto = true;
				}else if(rez3dKamera == string.Empty && KontrolaEnergija.bolestanJe == false){
					StartCoroutine("ProveriSwipePrazno");
					drziPristisnuto = true;
				}
				
			}else{
				
				AnimacijaDugmeta(rez2dKamera,0);

			}
		}//(Input.GetMouseButtonDown(0) && OnemoguciKlik == false)
		else if (Input.GetMouseButtonUp (0) && OnemoguciKlik == false) {
			PozicijaMisKrajnja = Input.mousePosition;
			
			string pom=RaycastFunct2DCamera(Input.mousePosition);
			string pom2=RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			
			if (rez2dKamera == string.Empty) {
				
				// Ongoing gestures are closed before any click handling, so ending a stroke or a
				// head-follow does not also count as a tap.
				if(PoceoStomak == true){
					ZavrsiStomakGolicanje();
				}else if(PoceoSwipePrazno == true){
					ZavrsiSwipePrazno();
					
				}else if(pratiGlavom == true && KontrolaEnergija.bolestanJe == false){
					
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
					
				}else if(rez3dKamera == pom2){
					
					KlikNa3DObjekat(pom2);
					
				}
				
			}else{
				
				if(rez2dKamera == pom){
					KlikNa2DObjekat(pom);
				}
				AnimacijaDugmeta(rez2dKamera,1);
				
			}		
			
		}

		// Limits stroke sampling to once per 0.1s of game time.
		if(mazisGa == true && vreme < Time.time)
		{
			vreme = Time.time + 0.1f;
			proverenoMazenje = DaLiMazisCupavca();
		}

		// Head-following: the pointer's world position under HudCamera minus the mouth anchor,
		// divided by 1.5, drives the head blend parameters with the horizontal sign flipped.
		// Example: a pointer 3 units right of the mouth sets the horizontal value to -2.
		if(drziPristisnuto == true && KontrolaEnergija.bolestanJe == false){

			Vector2 pozFullHD = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);

			Vector3 pozStomak = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 poz = new Vector2(pozStomak.x, pozStomak.y);

			float xb=poz.x-pozFullHD.x;
			float yb=poz.y-pozFullHD.y;

	
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",xb/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",yb/1.5f);
			

			
		}
	} // update
	
	/// <summary>
	/// Closes a drag that started on empty space; only the flag and end position change.
	/// </summary>
	void ZavrsiSwipePrazno(){
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		
	}

	IEnumerator ProveriSwipePrazno(){
		

		
		// Waits 0.1s so the pointer can travel before the gesture is classified.
		yield return new WaitForSeconds (0.1f);
		PozicijaMisKrajnja = Input.mousePosition;
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		
		float xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		// Horizontal swipe: vertical drift under a tenth of the height and horizontal travel over
		// a fifth of the width. On 1920×1080 that means |dy| < 108 and |dx| > 384 pixels.
		if(yAbsDiffrence < Visina/10 && xDiffrence > Sirina/5){
			animacije.ZaustaviCekanje(0);
			animacije.UgasiSlushanje();
			animacije.PustiAnimacijuBre(53);
			float xDiffrenceNew = PozicijaMisKrajnja.x -PozicijaMisPocetna.x; //veca znaci gleda u desnoga, manja u levoga
			// A left swipe toggles the tail counter between 0 and 1, and a right swipe advances
			// only 1 → 2; anything else resets it.
			if(xDiffrenceNew < 0){ // levoga
			
				if(kom!=null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
				}
				if(brojacSpecijalkaRep == 0){
					brojacSpecijalkaRep = 1;
				}else{
					brojacSpecijalkaRep = 0;
				}
				Debug.Log("brojacSpecijalkaRepLevo " + brojacSpecijalkaRep);
				
		
			}else{ //desnoga
			
				if(kom!=null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
				}
				if(brojacSpecijalkaRep == 1){
					brojacSpecijalkaRep = 2;
				}else{
					brojacSpecijalkaRep = 0;
				}
				Debug.Log("brojacSpecijalkaRepDesno " + brojacSpecijalkaRep);
				
			
			}
		}else if(drziPristisnuto == true){ 
			animacije.ZaustaviCekanje(0);
			pratiGlavom = true;
			
			if(KontrolaEnergija.bolestanJe == true || KontrolaEnergija.smorenJe == true || KontrolaEnergija.gladanJe == true || KontrolaEnergija.umoranJe == true){
				avatarAnim.SetInteger("BrojAnimacije",11);
			}else{
				avatarAnim.SetInteger("BrojAnimacije",71);
			}
			
			
		}else{
			// A quick tap on empty space replays the current background sound.
			GameObject.Find("BackgroundSounds").SendMessage("PustiTrenutnoIzabranZvukPozadine");
		}
		
	}
	
	
	IEnumerator ProveriSwipeStomaka(){
		

		
		// Same horizontal-swipe test and tail-counter updates as ProveriSwipePrazno, so a swipe
		// may start on the belly.
		yield return new WaitForSeconds (0.1f);
		PozicijaMisKrajnja = Input.mousePosition;
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		
		float xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		if(yAbsDiffrence < Visina/10 && xDiffrence > Sirina/5){
			animacije.ZaustaviCekanje(0);
			animacije.UgasiSlushanje();
			
			animacije.PustiAnimacijuBre(53);
			float xDiffrenceNew = PozicijaMisKrajnja.x -PozicijaMisPocetna.x; //veca znaci gleda u desnoga, manja u levoga
			if(xDiffrenceNew < 0){ // levoga
			
		
				if(kom!=null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
				}
				if(brojacSpecijalkaRep == 0){
					brojacSpecijalkaRep = 1;
				}else{
					brojacSpecijalkaRep = 0;
				}
		
				
			}else{ //desnoga
			
				if(kom!=null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
				}
				if(brojacSpecijalkaRep == 1){
					brojacSpecijalkaRep = 2;
				}else{
					brojacSpecijalkaRep = 0;
				}
			
			}
		}

		// A second sample after another 0.2s: if any swipe displacement is found nothing more
		// happens, and a finger still held there starts stroking unless the panda is tired.
		yield return new WaitForSeconds (0.2f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeSvajpa()){

		}else if(drziPristisnuto == true && KontrolaEnergija.umoranJe == false){
			
			PoceoStomakGolicanje();
			
			
		}
		
		
	}
	/// <summary>
	/// Edge-triggered: pause or resume runs only when the stroke state changes, so repeating every
	/// 0.1s does not restart animations.
	/// </summary>
	void ProveriMazenje(){
		if(proverenoMazenje)
		{
			if(pauziranoMazenje){
				
				pauziranoMazenje = false;
				NastavioGolicanje();
			}
		}
		else
		{
			if(!pauziranoMazenje){
				
				pauziranoMazenje = true;
				PauziraoMazenje();
			}

		}
	}
	
	IEnumerator ProveriSwipeGlave(){
	
		yield return new WaitForSeconds (0.1f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);

		float xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		// Vertical head swipe: more than a tenth of the height vertically and less than a fifth of
		// the width horizontally. Screen y grows upward, so an upward swipe plays 53 and a
		// downward one plays 52.
		if(yAbsDiffrence > Visina/10 && xDiffrence < Sirina/5){
			
			if(yDiffrence > 0){
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(53);
			}else{
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(52);
			}
			yield break;
		}
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		// KlikNa3DObjekat has no branch for the head collider, so head taps and horizontal slaps
		// are answered here; a held finger becomes stroking unless the panda is tired.
		if(IspitivanjeSvajpa()){
			Debug.Log("Ispitivanje swipe-a");
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
				Debug.Log("Swipe SAMAR LEVO");
				animacije.KlikNaGlavu();
				
			}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
				Debug.Log("Swipe SAMAR DESNO");
				animacije.KlikNaGlavu();
			}
		}else if(drziPristisnuto == false){
			Debug.Log("Udarac u Glavu");
			animacije.KlikNaGlavu();
			StopCoroutine("ProveriSwipeGlave");
		}else{
			Debug.Log("Prolazi ovdeeee");
			if(drziPristisnuto == true && KontrolaEnergija.umoranJe == false){
				
				PoceoStomakGolicanje();
			}
		}
		
	}
	
	
	/// <summary>
	/// Returns true only when the pointer moved at least 0.0001 world units since the previous
	/// sample and a MainCamera ray hits a collider whose name contains "Kol". A still finger
	/// therefore counts as not stroking and pauses the animation.
	/// </summary>
	bool DaLiMazisCupavca()
	{
		
		Vector3 pozicijaActual = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y));
		float distance = Vector3.Distance(lastPos, pozicijaActual);
		lastPos = pozicijaActual;
		Debug.Log(distance);
		if(distance >= 0.0001f)
		{
			Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray,out hit)){
				if(hit.collider.name.Contains("Kol"))
				{
					return true;
				}
				else {
					return false;
				}
			}else {
				return false;
			}
		}
		else
			return false;
	}
	
	void PoceoStomakGolicanje(){
		// Uses real time so the duration check in ZavrsiStomakGolicanje ignores timeScale.
		poceoGolicanje = Time.realtimeSinceStartup;

		mazisGa = true;

		Debug.Log ("Poceo stomak ili glava mazenje");
		PoceoStomak = true;
		animacije.PoceoGolicanje(); 
		// Checks stroke state right away and then every 0.1s until ZavrsiStomakGolicanje cancels
		// it.
		InvokeRepeating("ProveriMazenje",0,0.1f);
		
	}
	
	void PauziraoMazenje(){
		zvuci.ZaustaviJedanZvuk(8);
		animacije.OtkaziExtended();
		animacije.PustiIdle("pauza mazenje");
	}
	
	void NastavioGolicanje(){
		animacije.PoceoGolicanje(); 
	}
	void ZavrsiStomakGolicanje(){
		pauziranoMazenje = false;
		CancelInvoke("ProveriMazenje");
		zavrsioGolicanje = Time.realtimeSinceStartup;

		mazisGa = false;

		Debug.Log ("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		
		// Strokes longer than 8 real seconds get the long-session response. Example: start 10.0
		// and end 19.5 gives 9.5 > 8, so true.
		if(zavrsioGolicanje - poceoGolicanje > 8){
			animacije.ZavrshioGolicanje(true);
		}else{
			animacije.ZavrshioGolicanje(false);
		}
		
	}

	/// <summary>
	/// Called from outside when a level-up interrupts stroking; always reports a short session.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		mazisGa = false;
		pauziranoMazenje = false;
		Debug.Log("Zavrshio stomak PREDE zbog level up");
		PoceoStomak = false;
		
		animacije.ZavrshioGolicanje(false);
	}
	
	
	void KlikNa3DObjekat(string imeObjekta){
		// zabranaKlika, set by the animation controller, blocks all 3D taps.
		if(KontrolaAnimacija.zabranaKlika == false){
			
			Debug.Log("3dKlik: "+imeObjekta);
			
			if(imeObjekta =="RepKol" && KontrolaEnergija.bolestanJe == false){	
				// Two tail taps after left-then-right swipes reach 4 and play the special
				// animation; any other tail tap resets the counter and plays the normal reaction.
				if(brojacSpecijalkaRep == 2){
					brojacSpecijalkaRep = 3;
				}else if(brojacSpecijalkaRep == 3 ){
					brojacSpecijalkaRep = 4;
				}else{
					brojacSpecijalkaRep = 0;
				}
				Debug.Log ("brojacSpecijalkaRep " + brojacSpecijalkaRep);
				
				if(brojacSpecijalkaRep == 4){
					animacije.SpecijalkaRep();
				}else{
					animacije.KlikNaRepDesno();
				}
			
				
			}else if(imeObjekta == "StomakKol" && KontrolaEnergija.bolestanJe == false){
				brojacSpecijalkaRep = 0;

				if(drziPristisnuto == false) {
					// Random.Range over integers returns 0–99, so 40 of 100 taps play the belly
					// reaction. The others show the scratch effect and block clicks for 2.5s.
					if (Random.Range(0,100) < 40){
						animacije.KlikNaStomak();
					} else {
						StartCoroutine (BlokirajKlik(2.5f));
						StartCoroutine("PrikaziGrebanje");
						animacije.PrikaziGrebanje();
					}
				}
			
			}else if(imeObjekta == "UvoLevoKol" && KontrolaEnergija.bolestanJe == false){
				animacije.KlikNaLevoUvo();
			
			
			}else if(imeObjekta == "UvoDesnoKol" && KontrolaEnergija.bolestanJe == false){
				animacije.KlikNaDesnoUvo();
			
			
			}else if(imeObjekta == "NogaDesnaKol" && KontrolaEnergija.bolestanJe == false){
				brojacSpecijalkaRep = 0;
				animacije.KlikNaDesnuNogu();
			
			
			}else if(imeObjekta == "NogaLevaKol" && KontrolaEnergija.bolestanJe == false){
				brojacSpecijalkaRep = 0;
				animacije.KlikNaLevuNogu();
			
			}else if(imeObjekta == "Kapa_5_Propeler" && KontrolaEnergija.bolestanJe == false ){
				
				animacije.PropelerKapaAnimacija();
			
			}else if(imeObjekta.Contains("GameKonzola") || imeObjekta.Contains("Console")){
				zvuci.PustiZvuk(0);
				kontrolaProtokaKrozEkrane.UpaliMiniGames();
				
			}else if(imeObjekta.Contains("Platno")){
				zvuci.PustiZvuk(0);
				if(KontrolaEnergija.bolestanJe == true){
					kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
				}else if(KontrolaEnergija.umoranJe == true){
					kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
				}else{
				
					Debug.Log("Ucitaj bojanke!!!!!!");
					kontrolaProtokaKrozEkrane.UpaliBojanke();
				}
				
			}else if(imeObjekta == "EyeLocator"){

				// Points the main camera's hypnosis script at the tapped eye, then blocks clicks
				// for 7s while the hypnosis animation plays.
				Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator = eyeLocRight.gameObject;;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				StartCoroutine("BlokirajKlik",7f);
				animacije.AnimacijaHipnoza();
				
			}else if(imeObjekta == "EyeLocatorLeft"){

				Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator = eyeLocLeft.gameObject;;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				StartCoroutine("BlokirajKlik",7f);
				animacije.AnimacijaHipnoza();
				
			}else if(imeObjekta.Contains("EasterEggDugme")){
				// "EasterEggDugme" is 14 characters, so the rest of the name is parsed as the egg
				// number; for example "EasterEggDugme3" gives 3. A non-numeric rest makes
				// int.Parse throw.
				int redniBrojJajeta = int.Parse(imeObjekta.Substring(14));
				if(GameObject.Find ("EasterKontrola") != null) {
					GameObject.Find ("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(redniBrojJajeta);
				}
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){

		// Screenshot gets sound 29; every other HUD button gets click sound 0.
		if(imeObjekta != "ScreenshotDugme"){
			zvuci.PustiZvuk(0);
		}else{
			zvuci.PustiZvuk(29);
		}
		if(imeObjekta == "KuhinjaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
			
		}else if(imeObjekta == "KupatiloSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
			
		}else if(imeObjekta == "SpavacaSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}else if(imeObjekta == "LevelDugme"){
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		}else if(imeObjekta == "ScreenshotDugme"){
			TakeScreenshot();
		}else if(imeObjekta == "SlikajSeDugme"){
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		}else if(imeObjekta =="CoinsHolderDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}else if(imeObjekta =="SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings();
		}else if(imeObjekta =="MiniGamesDugme"){
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		}else if(imeObjekta =="DressUpDugme"){
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		}else if(imeObjekta =="DecorDugme"){
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		}else if(imeObjekta == "WatchVideosDugme"){
			animacije.UgasiSlushanje();
		}else if(imeObjekta =="RecordVideosDugme"){
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		
		}else if(imeObjekta =="BuyShopDugme"){
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		}else if(imeObjekta =="FreeShopDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		
		
		}else if(imeObjekta == "Animacija1Dugme"){
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}else if(imeObjekta == "Animacija2Dugme"){
			// One gift per cooldown: the flag drops immediately and clicks lock for 4s while the
			// gift animation plays.
			if(mozeDaKlikneNaPoklon){
				StartCoroutine(BlokirajKlik(4f));
				mozeDaKlikneNaPoklon = false;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				animacije.PrikaziPoklon();
				KliknuoNaPoklon();
			}
		}else if(imeObjekta == "Animacija3Dugme"){
			// Salon entry needs the panda neither sick nor tired; sickness takes precedence over
			// tiredness for the dialog shown.
			if(KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false){
				if(kom!=null){
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_dnevne");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				kontrolaProtokaKrozEkrane.ManikirSoba();
			}else if(KontrolaEnergija.bolestanJe == true){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}else if(imeObjekta == "Animacija4Dugme"){
			if(KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false){
				if(kom!=null){
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_dnevne");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
			}else if(KontrolaEnergija.bolestanJe == true){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}else if(imeObjekta == "KlavirSobaDugme"){
			animacije.UgasiSlushanje();
			kontrolaProtokaKrozEkrane.UpaliSlusanjeMuzike();
		}else if(imeObjekta == "PotionsDugme"){
			kontrolaProtokaKrozEkrane.UpaliFrizider();
			
		}else if(imeObjekta == "Lajanje"){
			if(KontrolaEnergija.bolestanJe == false){
				animacije.UgasiSlushanje();
				animacije.Lajanje();
			}else{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
		}
		else if(imeObjekta == "KovcegCeoDugme"){
			if(kom!=null){
			if(Komunikacija.prikaziKovceg){
				kom.LogujFlurryDogadjaj("klik_na_kovceg");
				}else{
				kom.LogujFlurryDogadjaj("klik_na_poklon_kutiju");
			  }
			}
			animacije.PustiIdle("everyPlayRecord");
			kutija.KliknuoNaKutiju();
			// The first three chest clicks (stored counts 0, 1, 2) show the watch-video dialog,
			// and from the fourth the video is requested directly. Example: count 2 shows the
			// dialog and stores 3, and the next click plays the video.
			int brojac = PlayerPrefs.GetInt("numberOfShown", 0);
			if(brojac > 2){
			if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
				} }else{
					kontrolaProtokaKrozEkrane.UpaliWatchVideoDijalog();
				}
			PlayerPrefs.SetInt("numberOfShown", brojac+1);
		}
		else if(imeObjekta== "DiscountDugme"){
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}
		else if(imeObjekta== "EmmaBlastPromoDugme"){
			kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog();
		}
	}




	IEnumerator DajPoklon(int redniBroj){
			// Delay gives the gift animation time before the dialog opens.
			yield return new WaitForSeconds (2.2f);
			// Gift indices 1, 5, 10 and 17 unlock special outfits 0–3 by storing a non-empty
			// string; any other index opens a generic reward named "poklon" plus the index, for
			// example "poklon0".
			if (redniBroj == 1) {
				PlayerPrefs.SetString ("UnlockedSpecialOutfit0", "aaa");
				kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(0);
			} else if (redniBroj == 5) {
				PlayerPrefs.SetString ("UnlockedSpecialOutfit1", "aaa");
				kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(1);
			} else if (redniBroj == 10) {
				PlayerPrefs.SetString ("UnlockedSpecialOutfit2", "aaa");
				kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(2);
			}else if (redniBroj == 17) {
				PlayerPrefs.SetString ("UnlockedSpecialOutfit3", "aaa");
				kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(3);
			}else{
				kontrolaProtokaKrozEkrane.UpaliRewardDijalog("poklon" + redniBroj.ToString());
			}
	}

	void KliknuoNaPoklon(){
		
		// Passes the count before incrementing, so the first gift uses index 0.
		StartCoroutine(DajPoklon(brojDatihPoklona));
		// Next allowed time is now plus 12 hours, stored as the DateTime.ToBinary value in string
		// form; ProveriVremeNaPocetku then starts the countdown from it.
		PlayerPrefs.SetString("NovoVremeKlikaNaPoklon",System.DateTime.Now.AddHours(12).ToBinary().ToString());
		brojDatihPoklona++;
		PlayerPrefs.SetInt("brojDatihPoklona",brojDatihPoklona);
		ProveriVremeNaPocetku();
		
		
	}
	
	void ProveriVremeNaPocetku(){
		brojDatihPoklona = PlayerPrefs.GetInt("brojDatihPoklona",0);
		// After the 18th gift (index 17) the button is hidden for good and the timer is not read.
		if(brojDatihPoklona == 18){
			mozeDaKlikneNaPoklon = false;
			poklonCeloDugme.SetActive(false);
			return;
		}

		System.DateTime trenutno = System.DateTime.Now;

		// No saved time means no gift has been taken yet, so the gift is available.
		if(PlayerPrefs.HasKey("NovoVremeKlikaNaPoklon") == false){ 
			mozeDaKlikneNaPoklon = true; 
			poklonVremeGame.SetActive(false);
		}else{
			long temp = System.Convert.ToInt64(PlayerPrefs.GetString("NovoVremeKlikaNaPoklon"));
			System.DateTime ago = System.DateTime.FromBinary(temp);
			
			// Once the stored time has passed, the gift is clickable; otherwise Update counts down
			// the remaining seconds.
			if (trenutno > ago){
				mozeDaKlikneNaPoklon = true; 
				poklonVremeGame.SetActive(false);
			}
			else {
				mozeDaKlikneNaPoklon = false; 
				brojac = (float)ago.Subtract(trenutno).TotalSeconds;
				pokreniBrojac = true;
				poklonVremeGame.SetActive(true);
			}
		}
		
	}

	IEnumerator PrikaziGrebanje(){
		// Effect appears after cekanjeGrebanje seconds and stays for 1.2s.
		yield return new WaitForSeconds (cekanjeGrebanje);
		grebanjeEfekat.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		grebanjeEfekat.SetActive(false);
		
	}

	/// <summary>
	/// When several calls overlap, the first to finish clears OnemoguciKlik even if a longer lock
	/// is still running.
	/// </summary>
	IEnumerator BlokirajKlik (float vreme) {
		OnemoguciKlik = true;
		yield return new WaitForSeconds (vreme);
		OnemoguciKlik = false;
	}

	void UpaliZvuk(){
	
	}

	void TakeScreenshot(){
		if(kom!=null){
		kom.LogujFlurryDogadjaj("slikanje_screenshot");
		}
		slikaj.Slikaj();
	}
	
	void OnApplicationPause(bool arg){
		
		if(pauza == true){
			if(arg){ //pauza kada se udje u igricu
	
			}
			// On resume, wall-clock time may have moved, so the chest and gift timer are
			// rechecked.
			if(arg == false){//pauza iskljucena
				ProveriVideoZaKovceg();
				Debug.Log ("proveriPonovo");
				ProveriVremeNaPocetku();
			}
		}
	}
	

	void ProveriVideoZaKovceg()
	{
		int brojac = PlayerPrefs.GetInt ("brojOdgledanihVidea", 0);
		Debug.Log ("******** Broj odgledanih videa po sesiji: " + brojac);
		// Fewer than two watched videos keeps the chest eligible and starts polling; otherwise it
		// is hidden.
		if(brojac < 2){
			StartCoroutine("ProveriZaKovceg");
		}else{
			kovceg.SetActive(false);
		}
		AndroidModel.AdShowFailed();
	}

	
	/// <summary>
	/// Three rounds, each asking Komunikacija to check for videos, waiting 1s, then showing the
	/// chest according to the static imaVideoReklame; rounds are 2s apart, about 8s in total.
	/// DontRequireReceiver avoids an error when no handler exists.
	/// </summary>
	IEnumerator ProveriZaKovceg(){
 	   yield return new WaitForSeconds (1f);
 	   if(GameObject.Find("Komunikacija") != null){
 		   GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
 	   }
 	   yield return new WaitForSeconds (1f);
		   if(Komunikacija.imaVideoReklame){
			   kovceg.SetActive(true);        
			   
		   }else{
			   kovceg.SetActive(false);     
		   }    
 	   yield return new WaitForSeconds (2f);
 if(GameObject.Find("Komunikacija") != null){
 		   GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
 	   }
 	   yield return new WaitForSeconds (1f);
 	   if(Komunikacija.imaVideoReklame){
 		   kovceg.SetActive(true);        
 		   
 	   }else{
 		   kovceg.SetActive(false);   
 	   }      
 	   yield return new WaitForSeconds (2f);
 		   if(GameObject.Find("Komunikacija") != null){
 		   GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
 	   }
 	   yield return new WaitForSeconds (1f);
 	   if(Komunikacija.imaVideoReklame){
 		   kovceg.SetActive(true);        
 		   
 	   }else{
 		   kovceg.SetActive(false);     
 	   }            
	}

	/// <summary>
	/// Called from outside after a video; more than one watched video stops polling by name (it was
	/// started by name) and hides the chest.
	/// </summary>
	public void ProveriBrojPrikazanihKovcega(){
		int brojac = PlayerPrefs.GetInt ("brojOdgledanihVidea", 0);
		if(brojac > 1){
			StopCoroutine("ProveriZaKovceg");
			kovceg.SetActive(false);
			
		}
	}

	void PodesiNotifikacijeNovihStvariDressUp(){
		// Child 1 of the badge holds the count text, so the badge needs at least two children.
		if(pozPandePoSobama.VratiNoveStvariDressUp() > 0){
			notifDresUp.SetActive(true);
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
		}else{
			notifDresUp.SetActive(false);
		}
	}

	void PodesiNotifikacijeNovihStvariDecorDnevna(){
		if(pozPandePoSobama.VratiNoveStvariDecorDnevna() > 0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorDnevna().ToString();
		}else{
			notifDecor.SetActive(false);
		}
	}
	
	void PodesiIkoniceZaMiniGamesDugme(){
		// Exactly one icon is active: the one at the saved index, default 0. An index outside the
		// array leaves all icons hidden.
		int tempBroj = PlayerPrefs.GetInt ("SelektovanKonzolaGames");
		for (int i = 0; i < ikoniceMiniGamesDugme.Length; i++) {
			if(i==tempBroj){
				ikoniceMiniGamesDugme[i].SetActive(true);
			}else{
				ikoniceMiniGamesDugme[i].SetActive(false);				
			}
		}
	}



	/// <summary>
	/// A swipe is any displacement beyond a fifth of the screen width in any direction; the
	/// vertical tests also use width. Example: 1080 px wide needs more than 216 px.
	/// </summary>
	private bool IspitivanjeSvajpa(){
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			return true;
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			return true;
			
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			return true;
			
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			return true;
			
		}
		return false;
		
	}
	
	
	
	/// <summary>
	/// Holds the button name from the press, so release resets that same button even if the pointer
	/// moved; it is separate from Update's local pom.
	/// </summary>
	string pom = string.Empty;
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		
	}
	
	
	/// <summary>
	/// Returns the name of the first hit within 30 units, or an empty string when nothing is hit or
	/// the ad overlay flag is set; Update treats empty as "missed the HUD".
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30.0f) && Komunikacija.Chartboost == false) {
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
	
	/// <summary>
	/// Same contract as the HUD raycast, but through MainCamera; collider names returned here drive
	/// the 3D tap and gesture dispatch.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach){
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30.0f) && Komunikacija.Chartboost == false) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
