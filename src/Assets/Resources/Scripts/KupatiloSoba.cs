/*
 * Drives the bathroom room of a pet game: it places the 3D model and reads taps, swipes and holds,
 * then sends them to animation, energy, sound and screen-flow controllers. OnEnable resets state
 * and picks an opening animation from static flags. Update does the per-frame work: it moves or
 * drags the door, handles Escape, raycasts presses through the HUD camera and the main camera, and
 * steers the head while the pointer is held. Timed coroutines tell a swipe from a hold. While
 * pisaTrenutno or kakiTrenutno is set, most clicks are blocked and the door cannot be grabbed.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class KupatiloSoba : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public Transform Panda3DModel, Velicina3DModela;
	public Camera HudCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public GameObject AktivnoDugmeZaSobu;
	public GameObject LavaboAnim, PolicaAnim, SapunAnim;
	public Transform vrata;

	string rez2dKamera, rez3dKamera;
	/// <summary>
	/// drziPristisnuto is true from a press on the belly, the head or empty floor until the next
	/// mouse-up. The swipe coroutines read it to tell a hold from a quick tap, and Update uses it
	/// to steer the head.
	/// </summary>
	bool PoceoSwipePrazno, OnemoguciKlik, drziPristisnuto;
	bool PoceoStomak;
	bool pisaTrenutno, kakiTrenutno;
	/// <summary>
	/// The door moves only while exactly one of spustiZavesu and podigniZavesu is set. spustiZavesu
	/// moves it to krajnjaPozVrata and podigniZavesu moves it back to pocPozVrata; Update clears
	/// each flag when the door arrives.
	/// </summary>
	bool uhvacenaVrata, spustiZavesu, podigniZavesu;	
	private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja, PozicijaKlika;
	private Vector3 pocPozVrata, krajnjaPozVrata;
	float Sirina, Visina;
	float granica = 0.5f;

	/// <summary>
	/// Static so that another screen can read it. It is set just before the dress-up room opens
	/// from here and is cleared on every OnEnable.
	/// </summary>
	public static bool DressUpIzKupatilo = false;

	private float brzinaKretanja;

	private bool prekoGranice = false;

	public Vector3[] pozicijaModelaKuhinja;
	public Vector3[] scaleModelaKupatilo;
	private Vector3 normalnaPozicija;

	public GameObject mirorrsControll, showerControll; 

	public DressBathRoom decorScript;
	public DressCharacter dressUpScript;

	public Vector3 pozicijaPisanje;
	public Vector3 scalePisanje;

	private int brojac = 0;
	private bool pratiGlavom = false;
	public Animator avatarAnim;
	public Transform pozicijaUsta;

	Komunikacija kom;
	/// <summary>
	/// Holds the name of the HUD button pressed on mouse-down, so that mouse-up releases that same
	/// button even if the pointer has moved off it.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// Saves the model's position from the scene first, so that Pisanje and OnDisable can put the
	/// model back there.
	/// </summary>
	private void PodesiModelIKameru(){
		normalnaPozicija = Panda3DModel.localPosition;
		PodesiModel ();
	}

	/// <summary>
	/// Picks a scale from the saved size, default 6. Sizes 1–3 and 4–6 both map to indexes 0–2, so
	/// scaleModelaKupatilo needs at least three entries. Example: size 6 gives 6 - 4 = index 2, and
	/// size 2 gives index 1.
	/// </summary>
	private void PodesiModel(){
		int velicinaAvatara = PlayerPrefs.GetInt ("VelicinaPande", 6);

		if (Velicina3DModela != null) {
			if (velicinaAvatara < 4) {
				Velicina3DModela.localScale = scaleModelaKupatilo [velicinaAvatara - 1];
			} else {
				Velicina3DModela.localScale = scaleModelaKupatilo [velicinaAvatara - 4];
			}
		}
	}

	private void PodesiKameruZaSobu(){
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKupatiloSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKupatiloSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKupatiloSobaMaliPas;
	}

	/// <summary>
	/// Runs on each entry to the room. The mirror and shower controllers are told by message, and
	/// neither needs a receiver. Flags are cleared before the opening animation is chosen, because
	/// that choice may start Pisanje or raise the door again.
	/// </summary>
	void OnEnable(){

		mirorrsControll.SendMessage ("UgasenDecor", SendMessageOptions.DontRequireReceiver);
		showerControll.SendMessage ("UgasenDecor", SendMessageOptions.DontRequireReceiver);
		DressUpIzKupatilo = false;
		pisaTrenutno = false;
		kakiTrenutno = false;
		spustiZavesu = false;
		podigniZavesu = false;
		RenderSettings.ambientLight = Color.white;
		PodesiModelIKameru ();
		vrata.position = pocPozVrata;
		krajnjaPozVrata = new Vector3 (6.9f, 0.0f, 0.0f);

		// The badge refresh on the dress-up and decor scripts waits 0.1 s instead of running
		// inside OnEnable.
		Invoke ("ProveriElementeOpet", 0.1f);

		// The level-up flag is used once: after a level-up only the level-up animation plays, and
		// the flag is cleared so the next entry picks the normal animation.
		if (LevelUpEkran.posleLevelUp == false) {
			PustiAnimacijuAkojeEnergijaSobePuna ();
		} else {
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim ();
		}

		// The key only marks that the room has been visited once; its stored value is never read
		// here.
		if (!PlayerPrefs.HasKey ("prviputkupatilo") && pisaTrenutno == false && kakiTrenutno == false) {
			PlayerPrefs.SetString ("prviputkupatilo", "ss");
			Debug.Log ("vrati ovooooo");
        }
	}

	private void ProveriElementeOpet (){
		dressUpScript.SetNewElementsBadgeMainInterface ();
		decorScript.SetNewElementsBadgeMainInterface ();
	}

	/// <summary>
	/// The coroutines are stopped by name. This works only because they were started with the
	/// string form of StartCoroutine. The model and door are put back so the next entry starts from
	/// rest.
	/// </summary>
	void OnDisable(){
		pisaTrenutno = false;
		kakiTrenutno = false;
		StopCoroutine ("Kaki");
		StopCoroutine ("Pisanje");
		if (Panda3DModel != null) {
			Panda3DModel.localPosition = normalnaPozicija;
		}
		PodesiModel ();
		PlayerPrefs.Save ();

		if (vrata != null) {
			vrata.position = pocPozVrata;
		}


	}

	/// <summary>
	/// kom may stay null when no object named Komunikacija exists; every use below checks for that.
	/// </summary>
	void Start () {
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent <Komunikacija> ();
		}
		Sirina = Screen.width;
		Visina = Screen.height;

		// The door's scene position becomes its open or rest point, which podigniZavesu returns
		// to.
		pocPozVrata = vrata.position;
	}

	/// <summary>
	/// If kom is null, or no reward is due, the model only shows the manicure joy animation.
	/// </summary>
	void ProveriManikirReward(){
		if (kom != null && kom.ProveriManikirReward ()) {
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog ("Manikir");
			animacije.PustiIdle ("Dnevna");
		} else {
			animacije.RadujeSeZbogManikira ();
		}
	}

	/// <summary>
	/// Needs come first: a pending poop or pee need goes to PisaIliKaki. Otherwise the first true
	/// flag wins: outfit change, then decor change, then manicure visit. Each flag is cleared as it
	/// is used. Then a bathroom energy total of 97 or more plays "promenaSobe", and anything else
	/// plays the plain idle.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna(){
		if (KontrolaEnergija.mozeDaKaki){
			PisaIliKaki ();
		}else if (KontrolaEnergija.mozeDaPiski){
			PisaIliKaki ();
		}else {
			ProveriPraljaveZube ();

			if (KontrolaAnimacija.PromenioOutfit == true) {
				KontrolaAnimacija.PromenioOutfit = false;
				animacije.PromenioOutfitAnim ();
			}else if (KontrolaAnimacija.RadujeSeZbogPromeneDekora == true) {
				KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
				animacije.RadujeSeZbogPromeneDekoraAnim ();
			}else if (KontrolaAnimacija.BioUManikir){
				ProveriManikirReward();
				KontrolaAnimacija.BioUManikir = false;
			}else if(energije.VratiUkupnuVrednostkupatilo () >= 97){
				animacije.PustiIdle ("promenaSobe");
			}else {
				animacije.PustiIdle ("KupatiloSoba - Idle");
			}
		}


	}

	void ProveriPraljaveZube(){
		Debug.Log ("ovo vrati");
	}

	/// <summary>
	/// A pee need starts the timed pee sequence. For any other case the door only swings back open.
	/// </summary>
	void PisaIliKaki(){
		if (KontrolaEnergija.mozeDaPiski){
			StartCoroutine ("Pisanje");
		}else {
			podigniZavesu = true;
		}
	}

	/// <summary>
	/// Moves and rescales the model into place, closes the door, and sets pisaTrenutno to block
	/// other input. After 5.04 s it restores the model and opens the door. The two flags are set in
	/// opposite pairs so Update moves the door one way only.
	/// </summary>
	IEnumerator Pisanje(){
		Debug.Log ("********** Poceo PISANJE ************* ");
		yield return new WaitForSeconds (0.05f);
		Panda3DModel.localPosition = pozicijaPisanje;
		Velicina3DModela.localScale = scalePisanje;
		spustiZavesu = true;
		podigniZavesu = false;
		animacije.UgasiSlushanje ();
		animacije.ZaustaviCekanje (1);
		animacije.Pisanje ();
		pisaTrenutno = true;
		kakiTrenutno = false;
		energije.Pishkio (true);
		yield return new WaitForSeconds (5.04f);
		Panda3DModel.localPosition = normalnaPozicija;
		PodesiModel ();
		spustiZavesu = false;
		podigniZavesu = true;
		pisaTrenutno = false;
		kakiTrenutno= false;
		animacije.OlaksaoSe();
		ProveriPraljaveZube ();
	}

	void Update () {

		// The door moves at 15 world units per second. Example: the full 6.9-unit path from x 0
		// takes about 0.46 s. The loop sound request is made every frame the door moves.
		if (spustiZavesu && !podigniZavesu) {
			vrata.position = Vector3.MoveTowards (vrata.position, krajnjaPozVrata, Time.deltaTime * 15.0f);
			zvuci.PustiLoop (47);
		} else if (!spustiZavesu && podigniZavesu) {
			vrata.position = Vector3.MoveTowards (vrata.position, pocPozVrata, Time.deltaTime * 15.0f);
			zvuci.PustiLoop (47);
		}

		// Because of the else, reaching the closed point clears only spustiZavesu on that frame.
		if (Vector3.Distance (vrata.position, krajnjaPozVrata) < 0.01f) {
			spustiZavesu = false;
		} else if (Vector3.Distance (vrata.position, pocPozVrata) < 0.01f) {
			podigniZavesu = false;
		}


		// While dragged, the door follows only the pointer's x, projected at a fixed depth and
		// clamped to the 0–6.9 range between open and closed.
		if (uhvacenaVrata) {
			Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, 0.0f, 71.058f));
			float posX = pos.x;
			Debug.Log ("vrata su uhvacena pozicija x pre clampa je " + posX);
			posX = Mathf.Clamp (posX, 0.0f, 6.9f);
			Debug.Log ("vrata su uhvacena pozicija x je " + posX);
			vrata.position = new Vector3 (posX, 0.0f, 0.0f); 
		}

		// Back/Escape closes the ad overlay when its flag is set. If no dialog is open, it saves
		// energy state for leaving the game.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost == true) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else if (KontrolaDijaloga.aktivanDijalog == false) {
				Debug.Log ("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre ();
			}
		}


		// On press, the HUD is raycast first. A HUD hit only presses that button, so 3D objects
		// behind the HUD do not react.
		if (Input.GetMouseButtonDown (0) && OnemoguciKlik == false) {
			animacije.UgasiSlushanje ();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			Debug.Log ("---->GetMouseButtonDown");
			if (rez2dKamera == string.Empty) {
				Debug.Log ("---->rez2dKamera prazno");
				Debug.Log ("---->rez3dKamera = " + rez3dKamera);
				// Belly and head presses start timed checks that decide between a swipe and a
				// hold. The door can be grabbed only when no toilet sequence is running. Empty
				// floor or the carpet starts the empty-area swipe check.
				if (rez3dKamera == "StomakKol" && KontrolaEnergija.bolestanJe == false) {
					StartCoroutine ("ProveriSwipeStomaka");
					drziPristisnuto = true;
				}else if (rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe == false) {
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				}else if (rez3dKamera == "Vrata" && pisaTrenutno == false && kakiTrenutno == false) {
					Debug.Log ("---->Vrata GetMouseButtonDown " );
					uhvacenaVrata = true;
				}else if (rez3dKamera == string.Empty || rez3dKamera == "Tepih") {
					if (pisaTrenutno == false && kakiTrenutno == false && KontrolaEnergija.bolestanJe == false) {
						StartCoroutine ("ProveriSwipePrazno");
						drziPristisnuto = true;
					}
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0) && OnemoguciKlik == false) {

			PozicijaMisKrajnja = Input.mousePosition;
			var drugRez2d = RaycastFunct2DCamera (Input.mousePosition);
			var drugaRezultantaZa3D = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;

			if (rez2dKamera == string.Empty) {
				if (PoceoStomak == true && KontrolaEnergija.bolestanJe == false) {
					ZavrsiStomakGolicanje ();
				}else if (uhvacenaVrata) {
					uhvacenaVrata = false;
					// Letting go of the door runs the same need check used on entry, so a pending
					// pee starts right after a drag.
					PisaIliKaki ();
				} else if (PoceoSwipePrazno == true) {
					ZavrshiSwipePrazno ();
				}else if (pratiGlavom == true && KontrolaEnergija.bolestanJe == false) {
					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");
				}else if (rez3dKamera == drugaRezultantaZa3D){
					KlikNa3DObjekat (drugaRezultantaZa3D);
				}
			} else {
				// A HUD button fires only if the press and the release hit the same button and no
				// toilet sequence is running. The pressed look is cleared in every case.
				if (rez2dKamera == drugRez2d && pisaTrenutno == false && kakiTrenutno == false) {
					KlikNa2DObjekat (drugRez2d);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}

		// The head turns toward the pointer. Offsets from the mouth point in HUD world space feed
		// the Animator. Example: a pointer 3 units right and 1.5 units above gives a horizontal
		// value of -2 and a vertical value of 1.
		if (drziPristisnuto && KontrolaEnergija.bolestanJe == false) {
			Vector3 poz2d = pozicijaUsta.position;
			Vector2 drugaTacka = new Vector2 (poz2d.x, pozicijaUsta.position.y);
			Vector3 merenjeMisaStomak = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 prvaTacka = new Vector2 (merenjeMisaStomak.x, merenjeMisaStomak.y);
			float duzinaVodoravno = prvaTacka.x - drugaTacka.x;
			float duzinaUspravno = prvaTacka.y - drugaTacka.y;
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", duzinaVodoravno / -1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", duzinaUspravno / 1.5f);
		}

	}

	/// <summary>
	/// After 0.3 s a big pointer move counts as a swipe. If the pointer is still held, the model
	/// starts following it with its head: animation 11 plays for any bad state (sick, bored, hungry
	/// or tired), otherwise 71.
	/// </summary>
	IEnumerator ProveriSwipePrazno(){
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
			ZavrshiSwipePrazno ();
		} else if (drziPristisnuto == true) {
				pratiGlavom = true;
				animacije.ZaustaviCekanje (0);
			if (KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe) {
				avatarAnim.SetInteger ("BrojAnimacije", 11);
			} else {
				avatarAnim.SetInteger ("BrojAnimacije", 71);
			}
			Debug.Log ("Drzi Pritisnuto na Prazno");
		}
		Debug.Log ("ProveriSwipePrazno");
	}

	/// <summary>
	/// A swipe needs vertical drift under a tenth of screen height and horizontal travel over a
	/// fifth of screen width. Example on 1920×1080: |dy| &lt; 108 and |dx| &gt; 384 px. The sign of
	/// dx picks the left or right event that is logged.
	/// </summary>
	void ZavrshiSwipePrazno(){
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		var diferencaPoY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		var diferencaAbsoluPoY = Math.Abs (PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		var diferencaAbsoluPoX = Math.Abs (PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		if (diferencaAbsoluPoY < Visina / 10 && diferencaAbsoluPoX > Sirina / 5) {
			animacije.ZaustaviCekanje (0);
			animacije.UgasiSlushanje ();
			animacije.PustiAnimacijuBre (53);
			var diferencaPoX = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
			if (diferencaPoX < 0) {
				if (kom != null) {
					kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_levo");
				}
			} else {
				if (kom != null) {
					kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_desno");
				}
			}
		}
	}

	/// <summary>
	/// Looks twice. At 0.1 s a quick horizontal swipe plays the swipe animation. At 0.3 s, if there
	/// is still no swipe and the press is held, tickling begins.
	/// </summary>
	IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds (0.1f);


		PozicijaMisKrajnja = Input.mousePosition;
		var diferencaPoY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		var diferencaAbsoluPoY = Math.Abs (PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		var diferencaAbsoluPoX = Math.Abs (PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		if (diferencaAbsoluPoY < Visina / 10 && diferencaAbsoluPoX > Sirina / 5) {
			animacije.ZaustaviCekanje (0);
			animacije.UgasiSlushanje ();
			animacije.PustiAnimacijuBre (53);
			var diferencaPoX = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
			if (diferencaPoX < 0) {
				if (kom != null) {
					kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_levo");
				}
			} else {
				if (kom != null) {
					kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_desno");
				}
			}
		}
		yield return new WaitForSeconds (0.2f);
		if (IspitivanjeSvajpa ()) {
		}else if (drziPristisnuto == true) {
			PoceoStomakGolicanje ();
		}
	}

	/// <summary>
	/// After 0.2 s a horizontal swipe either way past a fifth of the width plays the head reaction.
	/// A vertical-only swipe plays nothing. A quick release without a swipe counts as a head tap,
	/// and a hold leads to the tickle start.
	/// </summary>
	IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds (0.2f);
		PozicijaMisKrajnja = Input.mousePosition;

		if (IspitivanjeSvajpa()) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				Debug.Log ("Swipe SAMAR LEVO");
				animacije.KlikNaGlavu();
			}else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
				Debug.Log ("Swipe SAMAR DESNO");
				animacije.KlikNaGlavu();
			}
		}else if (drziPristisnuto == false ) {
			animacije.KlikNaGlavu();
		}else if (drziPristisnuto == true) {
			PoceoStomakGolicanje ();
		}
	}


	void PoceoStomakGolicanje(){
	}

	void ZavrsiStomakGolicanje(){
	}

	/// <summary>
	/// The tail reacts whenever the model is not sick, even while clicks are blocked. The main
	/// branch needs clicks allowed and a healthy model. The last branch, clicks allowed but sick,
	/// keeps only the sink, shower and egg targets.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		if (imeObjekta == "RepKol" && KontrolaEnergija.bolestanJe == false) {
			 animacije.KlikNaRepDesno ();
		} else if (KontrolaAnimacija.zabranaKlika == false && KontrolaEnergija.bolestanJe == false) {
			if (imeObjekta == "StomakKol") {
				if (drziPristisnuto == false) {
					animacije.KlikNaStomak ();
				}
			} else if (imeObjekta == "UvoLevoKol") {
				animacije.KlikNaLevoUvo ();
			} else if (imeObjekta == "UvoDesnoKol") {
				animacije.KlikNaDesnoUvo ();
			} else if (imeObjekta == "NogaDesnaKol") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					animacije.KlikNaDesnuNogu ();
				}else if(kakiTrenutno == true && pisaTrenutno == false){
					StartCoroutine (DesnaNogaDokKaki ());
				}
			}else if (imeObjekta == "NogaLevaKol") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					animacije.KlikNaLevuNogu ();
				}else if(kakiTrenutno == true && pisaTrenutno == false){
					StartCoroutine (LevaNogaDokKaki ());
				}
			}else if (imeObjekta == "Kapa_5_Propeler") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					animacije.PropelerKapaAnimacija ();
				}
			}else if (imeObjekta == "ToiletsColl") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					zvuci.PustiLoop(46);
				}
			}else if (imeObjekta == "UmivaoniciKolider") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					Debug.Log ("Ide u pranje zuba");
					kontrolaProtokaKrozEkrane.PranjeZubaSoba ();
				}
			}else if (imeObjekta == "TusKabinaKolider") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					kontrolaProtokaKrozEkrane.KupanjeSoba ();
				}
			}else if (imeObjekta == "TUSSSKolajder") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					kontrolaProtokaKrozEkrane.KupanjeSoba ();
				}
			}else if (imeObjekta.Contains ("EasterEggDugme")) {

				// "EasterEggDugme" is 14 characters, so the rest of the name is the egg number.
				// Example: "EasterEggDugme3" gives 3. A non-numeric rest makes int.Parse throw.
				string brojString = imeObjekta.Substring (14);
				int brojObjekta = int.Parse (brojString);

				if (GameObject.Find ("EasterKontrola") != null) {
					GameObject.Find ("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje (brojObjekta);
				}
			}
		} else if (KontrolaAnimacija.zabranaKlika == false) {
			if (imeObjekta == "UmivaoniciKolider") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					Debug.Log ("Ide u pranje zuba");
					kontrolaProtokaKrozEkrane.PranjeZubaSoba ();
				}
			}else if (imeObjekta == "TusKabinaKolider") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					kontrolaProtokaKrozEkrane.KupanjeSoba ();
				}
			}else if (imeObjekta == "TUSSSKolajder") {
				if(pisaTrenutno == false && kakiTrenutno == false){
					kontrolaProtokaKrozEkrane.KupanjeSoba ();
				}
			}else if (imeObjekta.Contains ("EasterEggDugme")) {

				string brojString = imeObjekta.Substring (14);
				int brojObjekta = int.Parse (brojString);

				if (GameObject.Find ("EasterKontrola") != null) {
					GameObject.Find ("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje (brojObjekta);
				}
			}
		}

	}

	IEnumerator DesnaNogaDokKaki(){
		animacije.KlikNaDesnuNoguDokKaki ();
		yield return new WaitForSeconds (0.3f);
		animacije.Kaki ();
	}

	IEnumerator LevaNogaDokKaki(){
		animacije.KlikNaLevuNoguDokKaki ();
		yield return new WaitForSeconds (0.3f);
		animacije.Kaki ();
	}

	/// <summary>
	/// The screenshot button gets its own sound (29); every other button plays sound 0 before being
	/// routed to its screen.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta != "ScreenshotDugme") {
			zvuci.PustiZvuk (0);
		}else {
			zvuci.PustiZvuk (29);
		}
		if (imeObjekta == "DnevnaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu ();
		}else if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju ();
		}else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu ();
		}else if (imeObjekta == "LevelDugme") {
			kontrolaProtokaKrozEkrane.UpaliLevelInfo ();
		}else if (imeObjekta == "ScreenshotDugme") {
			Debug.Log ("klik na hud: ScreenshotDugme ");
			TakeScreenshot ();
		}else if (imeObjekta == "SlikajSeDugme") {
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu ();
		}else if (imeObjekta == "CoinsHolderDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		}else if (imeObjekta == "SettingsDugme") {
			kontrolaProtokaKrozEkrane.UpaliSettings ();
		}else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtokaKrozEkrane.UpaliMiniGames ();
		}else if (imeObjekta == "DressUpDugme") {
			// Set before the switch so the dress-up screen can tell it was opened from the
			// bathroom.
			DressUpIzKupatilo = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu ();
		}else if (imeObjekta == "DecorDugme") {

			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu ();
		}else if (imeObjekta == "WatchVideosDugme") {
			animacije.UgasiSlushanje ();
		}else if (imeObjekta == "RecordVideosDugme") {
			animacije.UgasiSlushanje ();
			animacije.PustiIdle ("everyPlayRecord");
			everyPlay.SnimanjeDugme ();
		}else if (imeObjekta == "BuyShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame ();
		}else if (imeObjekta == "FreeShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		}else if (imeObjekta == "DiscountDugme") {
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer ();
		}else if (imeObjekta == "PotionsDugme") {
			kontrolaProtokaKrozEkrane.UpaliFrizider ();
		}else if (imeObjekta == "Animacija3Dugme") {
			if (KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false) {
				if (kom != null) {				
					kom.LogujFlurryDogadjaj ("ulazak_u-nail_salon_iz_kupatila");
				}
				animacije.UgasiSlushanje ();
				animacije.ZaustaviCekanje (0);
				kontrolaProtokaKrozEkrane.ManikirSoba ();
			}else if (KontrolaEnergija.bolestanJe == true) {
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog ();
			}else {
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog ();
			}
		}else if (imeObjekta == "Animacija4Dugme") {
			if (KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false) {
				if (kom != null) {				
					kom.LogujFlurryDogadjaj ("ulazak_usminkanje_salon_iz_kupatila");
				}
				animacije.UgasiSlushanje ();
				animacije.ZaustaviCekanje (0);
				// Set before the screen switch, under the living-room name, so the makeup screen
				// sees it on entry.
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba ();
			}else if (KontrolaEnergija.bolestanJe == true) {
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog ();
			}else {
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog ();
			}
		}else if (imeObjekta == "EmmaBlastPromoDugme") {
			kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog ();
		}

	}

	void TakeScreenshot(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "slikanje_screenshot");
		}


		slikaj.Slikaj ();
	}

	/// <summary>
	/// True when the pointer moved more than a fifth of screen width along either axis in either
	/// direction. Example: width 1000 gives 200 px. The vertical test also uses the width.
	/// </summary>
	bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5) {
			return true;
		}else {
			return false;
		}
	}

	/// <summary>
	/// on == 0 presses the button named arg and remembers it in pom. Any other value releases the
	/// button in pom and ignores arg. Buttons without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;

			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	/// <summary>
	/// Hits within 30 units of the HUD camera return the hit object's name. While the ad flag is
	/// set it always returns empty, so presses fall through to the 3D checks.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach +Vector3.forward*4.71f);
		
		
		if (Physics.Raycast(ray, out hit, 30f) && Komunikacija.Chartboost == false) {
			return (string)hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Unlike the HUD raycast, this has no distance limit and ignores the ad flag. An empty string
	/// means nothing was hit, which the callers treat as empty floor.
	/// </summary>
	private string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);


		if (Physics.Raycast (ray, out hit)) {
			return (string)hit.transform.name;
		}
		return string.Empty;
	}
}
