/*
 * Runs an interactive washing scene. On enable it resets its flags, sizes the model from the saved
 * VelicinaPande value, and shows flies and an overlay tint whose alpha comes from the saved
 * trenutnaVrednostCistoce. In Update, a press on Sapunce starts a drag that spawns foam children
 * under drzacPene, and a press on TUSSS starts a drag of the shower that fades the tint. On
 * release both objects are reset; a shower release with no foam children left ends the wash and
 * awards points only if foam was applied first. Hint hands cycle on a coroutine that every press
 * stops and every release restarts. A HUD button captures a screenshot, shows it, then disables
 * this object.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using ArabicSupport;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class TusiranjeSoba : MonoBehaviour {

	public GameObject LoaderZaSobuKupatilo;

	//Pande
	public KontrolaAnimacijaTusiranje animacije;
	public Transform Pozicija3DModel;
	public Transform Scale3DModela;
	public Transform Rotacija3DModela;

	public Camera HudCamera;

	public KontrolaZvuka zvuci;


	//Sapun
	public GameObject SapunAnim;
	public Transform SapunCeoTransform;
	/// <summary>
	/// Set by PodesiModel; its child count is the foam count that most soap, shower and click
	/// decisions read.
	/// </summary>
	Transform drzacPene;
	public Transform drzacPeneVeliki;
	public Transform drzacPeneMali;
	public GameObject[] penaPrefab;

	//Tus
	public GameObject vodaTus;
	public Transform TusCeoTransform;

	public SkinnedMeshRenderer TusBlandShape;

	/// <summary>
	/// Indexed by VelicinaPande minus one, so the saved size must be 1 to 6 or the lookup in
	/// PodesiModel throws; for example, size 4 reads index 3, which is 32.
	/// </summary>
	private float[] velicinaScale = new float[]{38,41,44,32,35,38};
	bool maliJe = true;


	

	string rez2dKamera;
	string rez3dKamera;
	/// <summary>
	/// Upper y limit of the foam-spawning region in Update; PodesiModel replaces this default for
	/// sizes 1 to 6.
	/// </summary>
	float granicaVisina = -1.5f;
	/// <summary>
	/// Wait before a hint reappears: 5 seconds before the first show, then 11 seconds between later
	/// ones.
	/// </summary>
	float timeStep = 5f;
	bool mozeSlika = true;
	string putanja = string.Empty;

	
	/// <summary>
	/// Sizes below 4 use the small foam holder and mouth anchor, all others the large ones. Each
	/// size also gets its own spawn height limit and uniform scale; for example, size 2 gives the
	/// small holders, a limit of -11 and a scale of 41. A missing preference counts as 6.
	/// </summary>
	void PodesiModel(){


		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande",6);
		if (velicinaPande < 4) {
			drzacPene = drzacPeneMali;
			pozicijaUsta = pozicijaUstaMali;
		}else{
			drzacPene = drzacPeneVeliki;
			pozicijaUsta = pozicijaUstaVeliki;
		}


		Debug.Log ("velicina: " + velicinaPande);

		if (velicinaPande == 1) {
		

			granicaVisina = -11.3f;
		
		} else if (velicinaPande == 2) {

			granicaVisina = -11f;

		} else if (velicinaPande == 3) {

			granicaVisina = -10.5f;

		} else if (velicinaPande == 4) {

			granicaVisina = -8.5f;
				
		} else if (velicinaPande == 5) {

			granicaVisina = -7f;

		} else if (velicinaPande == 6) {

			granicaVisina = -5.3f;

		}

		Scale3DModela.localScale = new Vector3 (velicinaScale [velicinaPande - 1], velicinaScale [velicinaPande - 1], velicinaScale [velicinaPande - 1]);

	}

	#region Hand deactivation
	/// <summary>
	/// Once washed is set, no hint appears. Hand2 is shown only when the shower object is active
	/// and foam has been applied; otherwise Hand1 is shown.
	/// </summary>
	void ActivateHand(){
		if (washed == false) {

			if (TusCeoTransform.gameObject.activeInHierarchy && nasapunjan == true) {

				ActivateHand2 ();

			} else {

				ActivateHand1 ();
			}
		}
	}
	void DeactivateHands(){

		Hand1.SetActive (false);
		Hand2.SetActive (false);
	}
	void ActivateHand1(){

		Hand1.SetActive (true);
	}
	public GameObject Hand1;
	public GameObject Hand2;
	bool washed = false;
	bool activateHand = false;

	/// <summary>
	/// Started by name so that StopCoroutine with the same name can end it. After the first show it
	/// loops forever: the hint stays visible for 7 seconds and then hidden for timeStep seconds.
	/// </summary>
	IEnumerator ScheduleHandActivation() {

		timeStep = 5f;
		yield return new WaitForSeconds (timeStep);
		timeStep = 11f;
		ActivateHand ();

		while (true) {
			yield return new WaitForSeconds (7f);
			DeactivateHands ();
			yield return new WaitForSeconds (timeStep);
			ActivateHand ();
		}
	}

	void ActivateHand2(){

		Hand2.SetActive (true);
	}

	/// <summary>
	/// Called on every accepted press, so hints never show while the player is interacting.
	/// </summary>
	void DeactivateHandAndStopSchedule(){

		DeactivateHands ();
		StopCoroutine ("ScheduleHandActivation");
	}
	#endregion
	/// <summary>
	/// True after a soap drag that left foam, until a shower release that finds no foam clears it.
	/// </summary>
	public bool VratiDaLiJensapunjan(){

		return nasapunjan;
	}
	/// <summary>
	/// Resets per-visit flags so that coins and the wash can happen again on each enable. The
	/// starting positions are stored here so that a release and OnDisable can put the objects back.
	/// </summary>
	void OnEnable(){
		
		washed = false;
		DeactivateHands ();
		StartCoroutine ("ScheduleHandActivation");

		dodatiNovcicZaTusiranje = false;
		dodajNovciceZaSapun = false;
		PoceoSapun = false;
		PoceoTus = false;
		vodaTus.SetActive (false);
		nasapunjan = false;
		SundjerVan = false;
		PodesiModel ();
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation;
		pocetnaPozTus = TusCeoTransform.position;

		TusBlandShape.SetBlendShapeWeight (0, 0f);

		animacije.PustiIdle ("ulaz");
		// A missing key reads as 0. Below 5, the alpha is 1 - 0.02 × value, so a value of 3 gives
		// 0.94; at 5 or above, the flies are hidden and the tint is fully transparent.
		int vrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoce");
		Debug.Log ("Vrednost Cistoce u Kupatilo Sceni " + vrednostCistoce);
		Color stroka = strokaMat.GetColor ("_TintColor");
		if (vrednostCistoce < 5) {

			muve.SetActive (true);
			strokaMat.SetColor ("_TintColor",new Color(stroka.r,stroka.g,stroka.b,(1-((float)vrednostCistoce*0.02f))));

		} else {

			muve.SetActive (false);
			strokaMat.SetColor ("_TintColor",new Color(stroka.r,stroka.g,stroka.b,0));

		}
	}

	public Material strokaMat;
	public GameObject muve;

	/// <summary>
	/// Saves preferences and clears leftover foam before restoring the drag objects. If drzacPene
	/// was never assigned, only nasapunjan is cleared.
	/// </summary>
	void OnDisable(){

		PlayerPrefs.Save ();
		if (drzacPene != null) {

			if (drzacPene.childCount > 0) {

				// Destroy takes effect at the end of the frame, so childCount and the indices stay
				// stable while this loop runs.
				for (int i = 0; i < drzacPene.childCount; i++) {
				
					if (drzacPene.GetChild (i) != null) {
					
						Destroy (drzacPene.GetChild (i).gameObject);

					}
				}
			}
		} else {

			nasapunjan = false;
		}

		if (SapunAnim != null) {
		
			SapunAnim.SetActive (false);

		}

		SapunCeoTransform.position = pocetnaPozSapun;
		SapunCeoTransform.rotation = pocetRot;
		TusCeoTransform.position = pocetnaPozTus;
		TusBlandShape.SetBlendShapeWeight (0, 0f);

	}

	
	
	// Use this for initialization
	void Start () {
		
		Sirina = Screen.width;

		if (GameObject.Find ("Komunikacija") != null) {

			// Sends the event name only when a Komunikacija object exists in the scene.
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "usla_u_tusiranje");

		}


	}

	bool bioJePrljav = false;
	int brojac = 0;
	bool dodatiNovcicZaTusiranje = false;
	bool pratiGlavom = false;

	//Sapun
	bool PoceoSapun = false;
	bool PoceoTus = false;
	bool SundjerVan = false;

	//Sapun
	Vector3 PozicijaMisPocetna = new Vector3();
	Vector3 PozicijaMisKrajnja = new Vector3();
	Vector3 PozicijaKlika = new Vector3();
	Vector3 pocetnaPozSapun;
	Vector3 pocetnaPozTus;
	bool nasapunjan = false;
	float Sirina = 0;
	//Sapun
	Quaternion pocetRot;
	
	float brzinaKretanja = 0;
	bool prekoGranice;
	Transform pozicijaUsta;
	public Transform pozicijaUstaMali;
	public Transform pozicijaUstaVeliki;

	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject UgasiObjekat;
	public GameObject shareSlikeEkran;

	bool dodajNovciceZaSapun;
	public GameObject novcic;
	public GameObject zvezdiceEfekat;
	public GameObject targetNovcic;
	bool OnemoguciKlik;

	bool drziPristisnuto = false;

	// Update is called once per frame
	void Update () {

		if(PoceoSapun){
		
			Vector3 pretpocetnaPos = SapunCeoTransform.position;
			// Projects the pointer onto a fixed depth in front of the main camera, then pins the
			// dragged object to its own fixed z.
			Vector3 newPos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 84.20052f));

			float novoX = newPos.x;
			float novoY = newPos.y;

			SapunCeoTransform.position = new Vector3 (novoX, novoY, 66.29999f);
			Quaternion pozRotMrdanja = Quaternion.Euler (90f, 45f, 0f);

			// Outside the spawn region one tilt is used; inside, the tilt depends on which side of
			// x = 1 the object is on. The Lerp at 0.1 per frame eases toward that tilt instead of
			// snapping.
			if (SundjerVan) {
			
				Debug.Log ("Van Lika SAm 1");
				pozRotMrdanja = Quaternion.Euler (348.6f, 191.2015f, 90f+0.00001f);

			} else {



				if (SapunCeoTransform.position.x < 1f)
				{
					Debug.Log ("Levo");
					pozRotMrdanja = Quaternion.Euler (349.7001f, 199.9f, 102.6f);

				} else {

					Debug.Log ("Desno");
					pozRotMrdanja = Quaternion.Euler (341.4028f, 149.5203f, 98.85759f);

				}

			}

			SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, pozRotMrdanja, 0.1f);

			// Frame speed is the distance moved divided by deltaTime, times 0.05; moving 2 units
			// in a 0.02 second frame gives 5, and a still pointer gives 0, which blocks spawning.
			brzinaKretanja = 0.05f *Vector3.Distance (SapunCeoTransform.position, pretpocetnaPos) / Time.deltaTime;

			// The spawn region is x between -4 and 6 and y between -27 and the size-dependent
			// granicaVisina.
			if (SapunCeoTransform.position.x > -4f && SapunCeoTransform.position.x < 6f && SapunCeoTransform.position.y > -27f && SapunCeoTransform.position.y < granicaVisina) {
				
				brojac++;
				// brojac is never reset, so foam spawns on every tenth frame spent in the region
				// while the pointer is moving, up to 100 foam children.
				if (brojac % 10 == 0 && brzinaKretanja > 0 && drzacPene.childCount < 100) {

					SundjerVan = false;
					// The integer Range excludes its upper bound, so it picks one of the first
					// four prefabs.
					int izabranaPena = Random.Range (0, 4);
					GameObject pena = Instantiate (penaPrefab [izabranaPena], new Vector3 (SapunCeoTransform.position.x, SapunCeoTransform.position.y, drzacPene.position.z), pozRotMrdanja) as GameObject;
					pena.transform.parent = drzacPene;
					// Remaps height into the holder's space; for example, y = -10 becomes -10 × 37
					// / 20 + 4 = -14.5, at the holder's z.
					pena.transform.position = new Vector3 (pena.transform.position.x, (pena.transform.position.y * 37 / 20f) + 4f, drzacPene.transform.position.z);
					float pom = Random.Range (9.5f, 12.0f);
					pena.transform.GetChild (0).localScale = new Vector3 (pom, pom, pom);
					zvuci.PustiLoop (1);

				}
		   
	       
			   
			} else {

				SundjerVan = true;
				zvuci.ZaustaviJedanZvuk (1);

			}

		} else if(PoceoTus){
		
			Vector3 newPos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 124.9336f));

			float novoX = newPos.x;

			novoX = Mathf.Clamp (novoX, -6, 6);

			float novoY = newPos.y;
		
		    novoY = Mathf.Clamp (novoY, -3, 3);

			// With y clamped to -3..3, the weight runs from 100 at y = -3 through 50 at y = 0 to 0
			// at y = 3.
			float pomBlendPosition = 100 - ((3 + novoY) * (100f/6));

			Debug.Log("Poz Misa " + novoX);

			TusCeoTransform.position = new Vector3 (novoX, novoY, 108.3f);


			TusBlandShape.SetBlendShapeWeight (0, pomBlendPosition);

			Color stroka = strokaMat.GetColor ("_TintColor");
			// Moves the tint alpha 2% of the way toward zero each frame while the shower is held,
			// so it fades gradually.
			strokaMat.SetColor ("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(stroka.r,stroka.g,stroka.b, 0), 0.02f));

		}



		// Escape first dismisses whatever the Komunikacija flag marks as open. Only when that flag
		// is off and no dialog is active does it leave the room.
		if (Input.GetKeyUp (KeyCode.Escape)) {



			if (Komunikacija.Chartboost == true) {

				if (GameObject.Find ("Komunikacija") != null) {

					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");

				}

			} else {

				if (KontrolaDijaloga.aktivanDijalog == false) {
			
					UpaliKupatiloSobu ();
				
				}
			}

		}



		// On press, both cameras are raycast. A HUD hit takes priority over the 3D scene. In the
		// 3D scene, Sapunce starts the soap drag and TUSSS starts the shower. Empty space, when no
		// foam is applied and the character is not sick, starts the head-tracking wait.
		if (Input.GetMouseButtonDown (0) && OnemoguciKlik == false) {

			DeactivateHandAndStopSchedule ();
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log ("---->GetMouseButtonDown");

			if (rez2dKamera == string.Empty) {

				Debug.Log ("---->rez2dKamera prazno");
				Debug.Log ("---->rez3dKamera = " + rez3dKamera);

				if (rez3dKamera == "Sapunce") {

					zvuci.ZaustaviSveZvuke();
					SapunAnim.SetActive(false);
					PoceoSapun = true;
					PoceoSapunF ();

				} else if (rez3dKamera == "TUSSS") {

					zvuci.ZaustaviSveZvuke();
					SapunAnim.SetActive(false);

					PoceoTus = true;
					PranjeKrece ();
					vodaTus.SetActive (true);
					zvuci.PustiLoop (2);

				} else if (rez3dKamera == string.Empty && nasapunjan == false && KontrolaEnergija.bolestanJe == false) {
				
					StartCoroutine ("CekajPaPokreniPratiGlavom");
					drziPristisnuto = true;

				}

			} else {

				AnimacijaDugmeta (rez2dKamera, 0);

			}
		} else if (Input.GetMouseButtonUp (0) && OnemoguciKlik == false) {
		
			StartCoroutine ("ScheduleHandActivation");

			PozicijaMisKrajnja = Input.mousePosition;

			string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera (Input.mousePosition);

			Debug.Log ("Mouse button up rez2dKamera2 = " + rez2dKamera2);
			Debug.Log ("Mouse button up rez3dKamera2 = " + rez3dKamera2);
			drziPristisnuto = false;


			if (rez2dKamera == string.Empty) {

				if (PoceoSapun) {

					PoceoSapun = false;

					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;

					// Foam existing at release is what marks the character as soaped for the later
					// shower release.
					if (drzacPene.childCount > 0) {
					
						nasapunjan = true;
						animacije.PustiIdle ("");

					}

					zvuci.ZaustaviJedanZvuk (1);
					CancelInvoke ("ProveriSapunZa4Sek");
					animacije.PustiIdle ("Zavrsio Sapun");


				} else if (PoceoTus) {


					PoceoTus = false;
					TusCeoTransform.position = pocetnaPozTus;
					TusBlandShape.SetBlendShapeWeight (0, 0);
					vodaTus.SetActive (false);
					zvuci.ZaustaviJedanZvuk (2);



					if (drzacPene.childCount <= 0) {

						// nasapunjan is captured before it is cleared because PranjeOpran decides
						// on the reward from the value before the rinse.
						bool bioSapun = nasapunjan;
						nasapunjan = false;
						PranjeOpran (bioSapun);

					} else {

						PranjeStao ();
						animacije.PustiIdle("PrekinuoTus");

					}

						

				} else if (pratiGlavom && KontrolaEnergija.bolestanJe == false) {

					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");

				} else if (rez3dKamera == rez3dKamera2) {
					Debug.Log ("Poziva klik na 3d objekat");
					KlikNa3DObjekat (rez3dKamera2);

				}
			} else {

				// A HUD action fires only if the release lands on the pressed button, but the
				// pressed look is released either way.
				if (rez2dKamera == rez2dKamera2) {

					KlikNa2DObjekat (rez2dKamera2);

				}

				AnimacijaDugmeta (rez2dKamera, 1);

			}
		}

		if (drziPristisnuto) {

			// The pointer's offset from the mouth anchor is divided by 1.5, with x negated; a
			// pointer 3 units right and 1.5 units above the mouth gives (-2, 1). This steering
			// runs from the press frame, before the 0.3 second wait has started tracking.
			Vector2 pozicijaUsta2D = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 newPos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 117.5f));
			Vector2 poz2d = new Vector2 (newPos.x, newPos.y);

			float promenaX = poz2d.x - pozicijaUsta2D.x;
			float promenaY = poz2d.y - pozicijaUsta2D.y;

			animacije.StelujPracenjeGlavom (promenaX / 1.5f * (-1), promenaY / 1.5f);

		//Provera za novcice
		} else if (PoceoTus) {

			// The shower coin reward fires once per enable, when all foam is gone, the flies are
			// visible and foam had been applied.
			if (drzacPene.childCount <= 0) {
				
				if (muve.activeInHierarchy && dodatiNovcicZaTusiranje == false && nasapunjan == true) {
				
					dodatiNovcicZaTusiranje = true;
					DodajNovcice ();
				
				}
				
			} 


		} else {

			if (PoceoSapun) {

				// The soap coin reward fires once per enable, as soon as more than 20 foam
				// children exist while the flies are visible.
				if (drzacPene.childCount > 20 && muve.activeInHierarchy && dodajNovciceZaSapun == false) {
				
					dodajNovciceZaSapun = true;
					DodajNovcice ();

				}
			}
		}



	}

	/// <summary>
	/// Ignored while KontrolaAnimacija.zabranaKlika is set or the character is sick. The belly and
	/// head react only when no foam is present.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){



		if (KontrolaAnimacija.zabranaKlika == false && KontrolaEnergija.bolestanJe == false) {
		
			if (imeObjekta == "LevoUvoColider") {

				animacije.KlikNaLevoUvo ();

			} else if (imeObjekta == "DesnoUvoColider") {

				animacije.KlikNaDesnoUvo ();

			} else if (imeObjekta == "StomakKol" && drzacPene.childCount == 0) {

				animacije.KlikNaStomak ();

			} else if (imeObjekta == "GlavaKol" && drzacPene.childCount == 0) {
					Debug.Log ("Poziva KlikNaGlavu");
				animacije.KlikNaGlavu ();

			}

		}

	}

	void KlikNa2DObjekat(string imeObjekta){

		if (imeObjekta == "CloseDuggme") {
		
			UpaliKupatiloSobu ();

		} else if (imeObjekta == "ScreenShotDugme") {

			zvuci.PustiZvuk (11);
			Slikaj ();

		}

	}

	public void Slikaj(){


		// mozeSlika blocks a second capture until ScreenShot finishes and sets it back.
		if (mozeSlika == true) {
			

			mozeSlika = false;
			StartCoroutine ("ScreenShot");

		}
	}


	/// <summary>
	/// Waits for the end of the frame so the capture sees a fully rendered frame. It takes the
	/// saved counter plus one and skips numbers whose file already exists. It hides UgasiObjekat
	/// during the capture, then polls two frames at a time until the file appears at the persistent
	/// path; if the file never appears, it keeps waiting and mozeSlika stays false.
	/// </summary>
	IEnumerator ScreenShot(){

			yield return new WaitForEndOfFrame ();

			int brojka;
			if (PlayerPrefs.HasKey ("brojka")) {

				brojka = PlayerPrefs.GetInt ("brojka");

			} else {

				brojka = 0;

			}
			brojka++;
			UgasiObjekat.SetActive (false);

			while (System.IO.File.Exists (Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString () + ".png")) {

				brojka++;

			}


			PlayerPrefs.SetInt ("brojka", brojka);
			putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString () + ".png";
			Debug.Log (putanja);
			yield return new WaitForFixedUpdate ();

			Resources.UnloadUnusedAssets ();

			if(Screen.width < 800){
				Application.CaptureScreenshot ("/EmmaTheCat/Photo0" + brojka.ToString () + ".png",1);

			}else{
				
				Application.CaptureScreenshot ("/EmmaTheCat/Photo0" + brojka.ToString () + ".png",1);
			}

			while (System.IO.File.Exists (putanja) == false) {

				yield return null;
				yield return null;

			}

			yield return new WaitForSeconds (0.3f);

			string put = string.Empty;

			put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString () + ".png";

			if (GameObject.Find ("Komunikacija") != null) {

				GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);

			}

			UgasiObjekat.SetActive (true);

			Texture2D tex = null;


			if(System.IO.File.Exists(put)){
				byte[] fileData = System.IO.File.ReadAllBytes(put);
				// LoadImage resizes this 2×2 placeholder to the PNG's real dimensions.
				tex = new Texture2D(2, 2,TextureFormat.ARGB32,false);
				tex.LoadImage(fileData);

				int sirina = tex.width;
				int visina = tex.height;

				float odnos = (float)sirina / (float)visina;

				ScreenShotKontroler.odnosShareSlika = odnos;
				Debug.Log ("odnos : " + odnos);


				// Keeps the preview's height at 6 and scales its width by the aspect ratio; for
				// example, 1920×1080 gives 1.778 and a width of about 10.67.
				slika.transform.localScale = new Vector3 (6 * odnos , 6, 0.1f);

				SlikanaSlika1.mainTexture = tex;

			}


			mozeSlika = true;

			shareSlikeEkran.SetActive (true);

			// Disabling this object runs OnDisable, which saves preferences and clears the foam
			// before the share screen takes over.
			gameObject.SetActive (false);

	}


	string pom = string.Empty;


	/// <summary>
	/// on = 0 remembers the pressed button's name in pom and sets its pressed flag. Any other value
	/// clears the flag on that remembered name, not on the object under the pointer.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){


		if (on == 0) {

			pom = arg;

			if (GameObject.Find (pom) != null && (GameObject.Find (pom).GetComponent<Animator> () != null)) {

				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);

			}
		} else {

			if (GameObject.Find (pom) != null && (GameObject.Find (pom).GetComponent<Animator> () != null)) {

				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);

			}
		}

	}

	string RaycastFunct2DCamera(Vector3 tach){


			Ray rey2dKamera = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
			RaycastHit hit2DKamera;
			// Hits are limited to 30 units, and no HUD name is returned while the Komunikacija
			// flag is set, so HUD buttons are inert then.
			if (Physics.Raycast (rey2dKamera, out hit2DKamera, 30f)) {
				
				if (!Komunikacija.Chartboost) {
					return hit2DKamera.transform.name;
				}

			}


		return string.Empty;

	}

	string RaycastFunct3DCamera(Vector3 tach){

		Ray rey3dKamera = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		RaycastHit hit3DKamera;

		if (Physics.Raycast (rey3dKamera, out hit3DKamera)) {

			return hit3DKamera.transform.name;

		}

		return string.Empty;
	}


	/// <summary>
	/// Tracking starts only if the press is still held after 0.3 seconds; a shorter tap ends
	/// without tracking.
	/// </summary>
	IEnumerator CekajPaPokreniPratiGlavom(){

		yield return new WaitForSeconds (0.3f);

		if (drziPristisnuto == true) {
		
			pratiGlavom = true;
			animacije.PokreniPracenjeGlavom ();
			Debug.Log ("Drzi Pritisnuto na Prazno");
		}

	}



	void PoceoSapunF(){

		animacije.SapunjaSe();

	}

	void PranjeKrece(){

		animacije.TusiraSe ();
		
	}

	void PranjeStao(){

		animacije.PustiIdle ("");


	}

	/// <summary>
	/// Setting washed stops all further hint showing. Only a rinse after soap sets cleanliness to
	/// 25, adds 25 points, clears the tint and flies, and notifies the achievement counter; a rinse
	/// without soap only plays an idle.
	/// </summary>
	void PranjeOpran(bool bioSapun){

		washed = true;
		DeactivateHands ();

		if (GameObject.Find ("Komunikacija") != null) {

			GameObject.Find ("Komunikacija").SendMessage ("SkiniSminkuSkroz", SendMessageOptions.DontRequireReceiver);

		}

		if (bioSapun) {
			
			animacije.PustiAnimRadujeSeZbogPranja ();
			PlayerPrefs.SetInt ("trenutnaVrednostCistoce", 25);

			int trenutnaVrednostCistoce = PlayerPrefs.GetInt ("TrenutniPoeni");
			PlayerPrefs.SetInt ("TrenutniPoeni", trenutnaVrednostCistoce + 25);

			Color stroka = strokaMat.GetColor ("_TintColor");
			strokaMat.SetColor ("_TintColor", new Color (stroka.r, stroka.g, stroka.b, 0));

			if (GameObject.Find ("brojacAchivement") != null) {

				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().Okupan ();

			}

			muve.SetActive (false);

		} else {

			animacije.PustiIdle ("tushh");

		}

	}

	void DodajNovcice() { 
	
		// Started by name with 0.2 seconds as the delay between each of the three coin effects.
		StartCoroutine ("DajNovcic", 0.2f);
		
	}

	/// <summary>
	/// Runs three rounds, each a wait, a sound, and an effect sent from the coin's first child
	/// toward targetNovcic. Between rounds the child is moved to (100, 0, 0) and the coin toggled.
	/// The total added is 5 coins, to the preference and to the static counter, no matter how many
	/// effects were shown.
	/// </summary>
	IEnumerator DajNovcic (float time)
	{
		novcic.SetActive (true);
		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez = Instantiate (zvezdiceEfekat) as GameObject;
		zvez.transform.position = novcic.transform.GetChild(0).position;
		zvez.transform.GetComponent<KretanjeZvezdica>().target = targetNovcic.transform.position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive (true);

		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez2 = Instantiate (zvezdiceEfekat) as GameObject;
		zvez2.transform.position = novcic.transform.GetChild(0).position;
		zvez2.transform.GetComponent<KretanjeZvezdica>().target = targetNovcic.transform.position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive (true);


		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez3 = Instantiate (zvezdiceEfekat) as GameObject;
		zvez3.transform.position = novcic.transform.GetChild(0).position;
		zvez3.transform.GetComponent<KretanjeZvezdica>().target = targetNovcic.transform.position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);

		int pom = PlayerPrefs.GetInt ("brojKoina");
		PlayerPrefs.SetInt ("brojKoina", pom+5);
		CoinsKontroler.brojKoina += 5;

	}

	void UpaliKupatiloSobu(){

		PlayerPrefs.SetString ("UsaoUSobuZaTusiranje", "ttttt");
		// Sizes below 4 load scene 26 and all others scene 16; a missing size counts as 6.
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande",6);
		if (velicinaPande < 4) {

			BeetweenScenesManager.sceneToLoad = 26;

		} else {

			BeetweenScenesManager.sceneToLoad = 16;

		}
		LoaderZaSobuKupatilo.SetActive (true);


	}


}
