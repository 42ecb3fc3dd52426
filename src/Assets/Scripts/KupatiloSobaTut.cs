/*
 * Runs the tutorial room step around the Pisanje coroutine. On enable it resets the panda model
 * and the curtain, then Pisanje enlarges and moves the model, starts the animation and tells the
 * energy controller. About 5 s later it restores the model, and after another 1.8 s it hands off
 * to the flow controller. Update slides the curtain toward whichever end its two flags choose and
 * clears the flag on arrival. Clicks are raycast through both cameras on press and on release, and
 * an action fires only when both hits name the same object.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSobaTut : MonoBehaviour {

	public KontrolaAnimacijaTut animacije;
	// gameobjekat koji mi je za animaciju
	public Transform Panda3DModel;
	public Transform Velicina3DModela; 
	// kamera koja treba da vidi iskljucivo 2D objekte na ekranu..dugmad itd..
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

	// ovde sam smjestio sve dugmice kao childove i kad se ukljuci soba ukljuci se roditelj
	public GameObject AktivnoDugmeZaSobu;

	public GameObject senka;
	public Transform zavesa;



	private string rez2dKamera;
	private string rez3dKamera;
	private bool OnemoguciKlik;
	private bool drziPristisnuto;
	/// <summary>
	/// Resting local position of Velicina3DModela, restored by OnEnable and at the end of Pisanje.
	/// </summary>
	private Vector3 normalnaPozicija = new Vector3(1.5f, -1.1f, -2.8f);

	private string pom = string.Empty;
	/// <summary>
	/// True only between the two waits of Pisanje, which blocks 2D click actions while it is set.
	/// </summary>
	private bool pisaTrenutno;
	// flag za pomeranje zavese
	private bool spustiZavesu;
	/// <summary>
	/// The curtain moves only while exactly one of these two flags is true.
	/// </summary>
	private bool podigniZavesu;

	private Vector3 pocPozZavesa;
	private Vector3 krajnjaPozZavesa;

	private float Sirina; // Sirina ekrana

	void PodesiVelicinuPande () {
		// nepotrebna ova f-ja za ovu scenu
	}

	void OnEnable() {

		Panda3DModel.localScale = new Vector3 (3.2f, 3.2f, 3.2f);
		Velicina3DModela.localPosition = normalnaPozicija;
		pisaTrenutno = false; 

		spustiZavesu = false;
		podigniZavesu = false;


		RenderSettings.ambientLight = Color.white;

		PodesiVelicinuPande ();
		// Awake runs before the first OnEnable, so pocPozZavesa already holds the scene's start
		// position and the curtain returns there each time the room is enabled.
		zavesa.position = pocPozZavesa;
		// World position, because Update moves zavesa.position rather than localPosition.
		krajnjaPozZavesa = new Vector3 (6.9f, 0.0f, 0.0f);

		AktivnoDugmeZaSobu.SetActive (true);

		UpaliPisanje ();
	}
		

	void OnDisable() {
		pisaTrenutno = false;
		// The string form matches the StartCoroutine("Pisanje") call in UpaliPisanje.
		StopCoroutine ("Pisanje");


		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive (false);
		}

		zavesa.position = pocPozZavesa;
	}

	void Awake() {

		Sirina = Screen.width;
		pocPozZavesa = zavesa.position;
	}

	void UpaliPraljaveZube() {
		kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca (); // Pokazuje sobicu za drugi deo tutorijala
	}

	void UpaliPisanje() {
		StartCoroutine ("Pisanje"); 
	}

	/// <summary>
	/// The early steps hide the shadow, scale the model to 13.6 and move it, then set spustiZavesu
	/// so Update lowers the curtain while the animation plays.
	/// </summary>
	IEnumerator Pisanje() {
		Debug.Log ("********** Poceo PISANJE ************* ");
		yield return new WaitForSeconds (0.05f);

		senka.SetActive (false);
		Panda3DModel.localScale = new Vector3 (13.6f, 13.6f, 13.6f);
		Velicina3DModela.localPosition = new Vector3 (4.35f, -16.61f, 64.85f);

		spustiZavesu = true;
		podigniZavesu = false;

		animacije.ZaustaviCekanja ();
		animacije.Pisanje ();
		pisaTrenutno = true;
		energije.Pishkio ();
		// Length of the enlarged pose. Afterwards the model returns to scale 3.2 and
		// normalnaPozicija, and podigniZavesu sends the curtain back.
		yield return new WaitForSeconds (5.04f);

		senka.SetActive (true);
		Panda3DModel.localScale = new Vector3 (3.2f, 3.2f, 3.2f);
		Velicina3DModela.localPosition = normalnaPozicija;

		spustiZavesu = false;
		podigniZavesu = true;

		pisaTrenutno = false;
		animacije.OlaksaoSe ();
		StartCoroutine ("UpaliSveZaPrljaveZube");
	}
		


	/// <summary>
	/// Chained from the end of Pisanje, so the hand-off comes about 0.05 + 5.04 + 1.8 s after
	/// enable.
	/// </summary>
	IEnumerator UpaliSveZaPrljaveZube() {
		animacije.ZaustaviCekanja ();		 
		yield return new WaitForSeconds (1.8f);
		UpaliPraljaveZube();
	}


	void Update() {

		if (spustiZavesu && !podigniZavesu) {

			// MoveTowards moves at most 15 units per second and never overshoots, so the 0.01
			// distance check below ends the movement.
			zavesa.position = Vector3.MoveTowards (zavesa.position, krajnjaPozZavesa, Time.deltaTime * 15f);

			// Called every frame while the curtain is moving, not just once.
			zvuci.PustiLoop (47);

		} else if (!spustiZavesu && podigniZavesu) {
		
			zavesa.position = Vector3.MoveTowards (zavesa.position, pocPozZavesa, Time.deltaTime * 15f);
			zvuci.PustiLoop (47);

		}



		// Runs every frame whatever the flags are. Because of the else-if, only spustiZavesu is
		// cleared when the curtain sits at its end position.
		if (Vector3.Distance (zavesa.position, krajnjaPozZavesa) < 0.01f) {

			spustiZavesu = false;

		} else if (Vector3.Distance (zavesa.position, pocPozZavesa) < 0.01f) {

			podigniZavesu = false;

		}


		if (Input.GetKeyUp(KeyCode.Escape)) {

			if (Komunikacija.Chartboost) {

				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}

			} else if (!KontrolaDijaloga.aktivanDijalog){
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
			

		// The press stores both hit names in fields so the release can compare them with what is
		// under the pointer then.
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik) {

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			// An empty name means the HUD ray hit nothing, and return skips the rest of Update for
			// this frame.
			if (rez2dKamera == string.Empty) {

				return;

			} else {

				AnimacijaDugmeta (rez2dKamera, 0);
			}

		} else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik) {

			// Provera 2D objekata
			string rez2dTrenutno = RaycastFunct2DCamera (Input.mousePosition);

			// Provera 3D objekata
			string rez3dTrenutno = RaycastFunct3DCamera (Input.mousePosition);
			// da bi mogo drugi put da kliknem posto sam na kraju drzanja pustio misa
			drziPristisnuto = false;


			// If both rays missed on press and on release, both names are empty and equal, so
			// KlikNa3DObjekat gets an empty string.
			if (rez2dKamera == string.Empty) {

				// Kako nismo kliknuli u 2D, proveravam da l’ je 3D isti objekat koji je kliknut
				if (rez3dKamera == rez3dTrenutno) {
					KlikNa3DObjekat (rez3dTrenutno);
				}

			} else {

				// The action fires only if the release lands on the same HUD object as the press.
				// The button animation at the next step is released either way.
				if (rez2dKamera == rez2dTrenutno && !pisaTrenutno) {
					KlikNa2DObjekat (rez2dTrenutno);
				}

				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
	}



	void KlikNa3DObjekat(string imeObjekta){

		if (!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe) {
		}
	}



	/// <summary>
	/// Plays click sound 0, then dispatches on the hit name. ZubiCol also requires
	/// PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba to be false.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta) {

		zvuci.PustiZvuk (0);

		if (imeObjekta == "SpavacaSobaDugme") {

			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu ();

		} else if (imeObjekta == "SkipDugme") {

			kontrolaProtokaKrozEkrane.PreskociTutorijal ();
			
		} else if (imeObjekta == "ZubiCol" && !pisaTrenutno && !PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba) {

			Debug.Log ("Upali Pranje Zuba");
			kontrolaProtokaKrozEkrane.PranjeZubaSoba ();
		}
	}

	/// <summary>
	/// Mode 0 saves the name in pom and sets dugmePritisnuto. Any other value clears it on the
	/// object saved in pom, so the release affects the pressed button even if arg differs.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on) {

		if (on == 0) {
			
			pom = arg;


			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {

				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}


		} else {


			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {


				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);

			}
		}
	}


	/// <summary>
	/// Casts up to 30 units from the HUD camera and returns the hit transform's name. It returns an
	/// empty string on a miss or while Komunikacija's static flag is set.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {

		RaycastHit hit;


		// Provera objekata na UI Panelu.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost) {

			return hit.transform.name;

		} else {

			return string.Empty;
		}
	}

	string RaycastFunct3DCamera(Vector3 tach) {

		RaycastHit hit;


		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost) {

			return hit.transform.name;

		} else {

			return string.Empty;
		}
	}


}
