/*
 * Runs the kitchen step of the tutorial: on enable it lights the scene white, shows the room
 * button and places and scales the 3D model. A press on a HUD object whose name contains "Hrana"
 * starts a drag in which the food follows the cursor and the avatar's head follows the food; on
 * release the food is eaten if it is within 0.85 of the mouth, otherwise put back. Other presses
 * animate the pressed button and, when released over the same object, switch to the bathroom or
 * skip the tutorial. Escape closes the Komunikacija overlay or skips the tutorial.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour {
	public KontrolaAnimacijaTut animacije;


	public Transform Velicina3DModela;
	
	public 	Camera HudCamera;
	public 	Camera MainCamera;

	public GameObject efekatHrana;

	public KontrolaEnergijaTut energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public GameObject AktivnoDugmeZaSobu;
	public GameObject buubleKuhinja;




	private string rez2dKamera;
	private string rez3dKamera;
	private float Sirina;

	/// <summary>
	/// Parent position and model scale applied on every enable.
	/// </summary>
	private Vector3 pozKuhinja = new Vector3(-0.12f, - 1f , -1.7f);
	private Vector3 skaleKuhinja = new Vector3(2.1f, 2.1f , 2.1f);
	/// <summary>
	/// poceoHrana is true while food is dragged; hranaJedna and pocetnaPozHrana hold that item and
	/// where to return it.
	/// </summary>
	private bool poceoHrana;
	private Vector3 pocetnaPozHrana;
	/// <summary>
	/// Updated on every drag frame and read once on release.
	/// </summary>
	private float razdaljinaOdUsta;
	private Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	private bool neceDaJede;
	/// <summary>
	/// Name of the last pressed object, so the release animation targets the same one.
	/// </summary>
	private string pom = string.Empty;
	private bool prekoGranice;
	private float brzinaKretanja;
	private float granica = 1.0f;



	void OnEnable () {
		RenderSettings.ambientLight = Color.white;
		AktivnoDugmeZaSobu.SetActive(true);
		Velicina3DModela.parent.localPosition = pozKuhinja;
		Velicina3DModela.localScale = skaleKuhinja;
	}

	void OnDisable () {
		// If the room is disabled mid-drag, the food goes back to its start instead of staying at
		// the cursor.
		if(poceoHrana){
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy){
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	void Start(){
		Sirina = Screen.width;
	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage(("SkloniChartboost"));
				}
			}else if(!KontrolaDijaloga.aktivanDijalog){
				kontrolaProtokaKrozEkrane.PreskociTutorijal();
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera ,0);
			// An empty hit while not sick does nothing; otherwise the name is checked, and an
			// empty name never contains "Hrana".
			if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe){
			}else{
				if(rez2dKamera.Contains("Hrana")){
					buubleKuhinja.SetActive(false);
					// The item is found again by name, so its name must be unique in the scene.
					hranaJedna = GameObject.Find(rez2dKamera).transform;
					pocetnaPozHrana = hranaJedna.position;
					poceoHrana = true;
					PoceoJeHranu();
				}
			}
		}
		if(poceoHrana){
			Vector3 pomHrana = hranaJedna.position;
			// Food is held 10 units in front of the HUD camera under the cursor.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			Vector2 pozUsta =  new Vector2( pozicijaUsta.position.x , pozicijaUsta.position.y);
			Vector3 posSliceHud = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 pozSliceHud = new Vector2(posSliceHud.x , posSliceHud.y);
			// Horizontal uses -1.5, inverting the sign: a cursor 0.75 right of the mouth gives
			// -0.5, and 0.3 above gives 0.2.
			float x = pozSliceHud.x - pozUsta.x;
			float y = pozSliceHud.y - pozUsta.y;
			razdaljinaOdUsta = Vector2.Distance(pozUsta , pozSliceHud);
			avatarAnim.SetFloat("PozicijaGlaveVodoravno"  , x / -1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno"  , y / 1.5f);
		}
		//------------------------------------------------------------------------------------
		if(Input.GetMouseButtonUp (0) ){
			string rezPom = RaycastFunct2DCamera(Input.mousePosition);
			string razPom = RaycastFunct3DCamera(Input.mousePosition);
			// A drag release always resolves the food; button clicks are handled only when no drag
			// was active.
			if(poceoHrana){
				ZavrshioJeHranu();
				poceoHrana = false;
			}else{
				if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe){
				}else{
					// A click counts only if press and release hit the same object.
					if(rez2dKamera == rezPom){
						KlikNa2DObjekat(rezPom);
					}
				}
			}
			// Releases whatever was pressed at mouse-down, using the stored name rather than this
			// release's hit.
			AnimacijaDugmeta(rez2dKamera ,1);
		}
	}

	void PoceoJeHranu () {
		animacije.ZaustaviCekanja();
		avatarAnim.SetInteger("BrojAnimacije" , 37);
		Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		pocetnaPozHrana = hranaJedna.position;
	}

	void  ZavrshioJeHranu () {
		Debug.Log("razdaljina je: " + razdaljinaOdUsta);
		// Release at distance 0.6 eats the item (deactivated, sound 46, energy credit); at 1.0 it
		// returns to its start and the GladanPanda idle plays.
		if(razdaljinaOdUsta < 0.85f){
			if( (hranaJedna).name.Contains("Hrana")){
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
				(hranaJedna).gameObject.SetActive(false);
				zvuci.PustiZvuk(46);
				energije.PojeoHranuTut();
			}
		}else{
			animacije.PustiIdle("GladanPanda");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
		neceDaJede = false;
	}

	void KlikNa3DObjekat (string imeObjekta){
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
	}

	void KlikNa2DObjekat (string imeObjekta){
		zvuci.PustiZvuk(0);
		if(imeObjekta == "KupatiloSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}else if(imeObjekta == "SkipDugme"){
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
	}

	/// <summary>
	/// on 0 stores arg and sets dugmePritisnuto true; any other value clears it on the stored
	/// object, ignoring arg. Missing objects or ones without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null){
				if( GameObject.Find( pom ).GetComponent<Animator>()!=null){
					GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			if(GameObject.Find(pom) != null){
				if(GameObject.Find( pom ).GetComponent<Animator>()!=null){
					GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	//----------------- Colider Functions 2D kamera
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost){
			return	hit.transform.name ;
		}else{
			return string.Empty;
		}
	}
	//----------------- Colider Functions 3D kamera
	private string RaycastFunct3DCamera(Vector3 tach){
		// Same as the HUD cast but through MainCamera, for objects in the 3D scene.
		RaycastHit hit;
		Ray ray=MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost){
			return	hit.transform.name ;
		}else{
			return string.Empty;
		}
	}
}
