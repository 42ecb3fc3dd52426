/*
 * Drives the toothbrushing tutorial: a press on the HUD object named Cetkica picks up the brush,
 * which then follows the cursor each frame, tilts by height, spawns foam while its tip points at
 * mouth colliders, and steers the panda and food-piece animators by its offset from the mouth.
 * Releasing clears the foam and puts the brush and food pieces back. If every komadiciHrane object
 * has been deactivated by then, it shows the close button and the finished state and reports to
 * energije. A repeating reminder sound runs while the brush is not held, and OnEnable saves the
 * brush pose that OnDisable and each release restore.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZubaTut : MonoBehaviour {

	public KontrolaEnergijaTut energije;

	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public Animator avatarPanda;

	public GameObject penaPasta;

	public Animator avatarKomadiciDole;

	public GameObject[] komadiciHrane;
	public GameObject efekatZubi;
	/// <summary>
	/// Name of the HUD object under the cursor at the last press; only the value "Cetkica" starts a
	/// drag.
	/// </summary>
	private string rez2dKamera;
	/// <summary>
	/// True from a press on the brush until release or disable; gates all per-frame dragging work
	/// in Update.
	/// </summary>
	private bool UzeoCetkicu;
	public Transform CetkicaCelaTransform;
	public Transform drzacPene;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	/// <summary>
	/// Brush pose captured in OnEnable and restored on release and in OnDisable.
	/// </summary>
	private Vector3 pocetnaPozCetkica;
	private Quaternion pocetRot;

	public Transform komadiciHraneDole;
	public Transform komadiciHraneGore;
	/// <summary>
	/// Food-piece positions captured once in Start and restored on every release.
	/// </summary>
	private Vector3 pocetnaPozKomDole;
	private Vector3 pocetnaPozKomGore;
	private float scaleSredine;
	private float pomVrednost ;
	/// <summary>
	/// brojac counts frames in which the tip's ray hits a mouth collider and brojac1 counts spawned
	/// foam pieces; neither is reset, so their cadence carries over between strokes.
	/// </summary>
	private int brojac;
	private int brojac1;
	private RaycastHit hit;
	/// <summary>
	/// prekoGranice remembers whether speed is currently above granica, so the loop sound starts
	/// once per upward crossing instead of every frame.
	/// </summary>
	private float brzinaKretanja;
	private float granica = 0.5f;
	private bool prekoGranice;

    public GameObject closeDugme;

    public GameObject RukaTut;
    public GameObject RukaTut2;

	void Start () {
		// upamti pocetne pozicije
		pocetnaPozKomDole = komadiciHraneDole.position;
		pocetnaPozKomGore = komadiciHraneGore.position;
	}	

	void OnEnable () {
        closeDugme.SetActive(false);
		avatarPanda.SetBool("PoceoPranje" , false);
		avatarPanda.SetBool("OpraoZube" , false);
		// Reminder first fires 4.2 s after enable, then every 6.3 s until the brush is picked up.
		InvokeRepeating("ZvukKadNijeOpraoZube" , 4.2f , 6.3f);
		// Saved on every enable, so the pose restored later is the one at enable time.
		pocetnaPozCetkica = CetkicaCelaTransform.position;
		pocetRot = CetkicaCelaTransform.rotation;
		// Food-piece blend values for the not-held state (0 horizontal, 2 vertical); release sets
		// the same pair.
		avatarKomadiciDole.SetFloat("komadiciHranaVodo" , 0.0f);
		avatarKomadiciDole.SetFloat("komadiciHranaUspra" , 2f);
	}

	void OnDisable () {
		CancelInvoke("ZvukKadNijeOpraoZube");
		// Disabling mid-stroke clears foam and returns the brush, so the next enable starts from
		// rest.
		UnistiPenu();
		UzeoCetkicu = false;
		CetkicaCelaTransform.position = pocetnaPozCetkica;
		CetkicaCelaTransform.rotation = pocetRot;
	}
	
	void Update () {
		if(UzeoCetkicu){
			Vector3 pom = CetkicaCelaTransform.position;
			// Cursor projected 17 units in front of the HUD camera; only x and y are kept and z is
			// pinned to -8.
			Vector3 pozicijaMisa = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 17));
			float xBrusha = pozicijaMisa.x;
			float yBrusha = pozicijaMisa.y;
			CetkicaCelaTransform.position = new Vector3(xBrusha, yBrusha, -8);
			// Distance moved this frame turned into a speed: 0.2 units in 0.016 s gives 0.05 * 0.2
			// / 0.016 = 0.625, above 0.5, so loop sound 30 starts; it can start again only after
			// speed drops below 0.5.
			brzinaKretanja =  (0.05f * Vector3.Distance(CetkicaCelaTransform.position,pom) / Time.deltaTime);
			if(!prekoGranice){
				if(brzinaKretanja > granica){
					prekoGranice = true;
					kojiZvuk.PustiLoop(30);
				}
			}else{
				if(brzinaKretanja < granica){
					prekoGranice = false;
				}
			}
			Quaternion pomRotacija;
			// Target tilt depends on the brush's local height band: 0.18–0.22 (with a different
			// yaw left or right of world x 101), 0.23–0.26, or anything else; Lerp with deltaTime
			// * 10 eases toward it rather than snapping.
			if(CetkicaCelaTransform.localPosition.y > 0.18f  && CetkicaCelaTransform.localPosition.y < 0.22f){ 
				if(CetkicaCelaTransform.position.x < 101){
					pomRotacija = Quaternion.Euler(380, 20, 90);
				}else{
					pomRotacija = Quaternion.Euler(380, 0, 90);
				}
			}else if(CetkicaCelaTransform.localPosition.y > 0.23f && CetkicaCelaTransform.localPosition.y < 0.26f){
				pomRotacija = Quaternion.Euler(330, 8, 88);
			}else{
				pomRotacija = Quaternion.Euler(355, 8, 88);
			}
			CetkicaCelaTransform.rotation = Quaternion.Lerp(CetkicaCelaTransform.rotation , pomRotacija , Time.deltaTime * 10);
			// Ray from the tip straight along +z; only colliders whose name contains "UstaKol"
			// count as brushing.
			if(Physics.Raycast(vrhCetkice.position , Vector3.forward , out hit)){
				if( hit.collider.name.Contains("UstaKol")){
					brojac++;
					// Foam spawns on every fifth hit frame, and only every second piece gets its
					// CapsuleCollider enabled: after ten hit frames there are two pieces, one with
					// a collider.
					if(brojac % 5 == 0){
						brojac1++;
						GameObject instanca = Instantiate(penaPasta , new Vector3(vrhCetkice.position.x , vrhCetkice.position.y , vrhCetkice.position.z) , pomRotacija) as GameObject;
						// Parenting under drzacPene lets UnistiPenu remove all foam at once.
						instanca.transform.parent = drzacPene;
						if(brojac1 % 2 == 0){
							instanca.GetComponent<CapsuleCollider>().enabled = true;	
						}
						// Per-collider depth offsets from drzacPene: lower left and right also
						// rise 0.1 and sit 0.7 out, upper sides 0.3, lower middle 0.1, upper
						// middle exactly at its z.
						if(hit.collider.gameObject.name == "UstaKolDoleDesno"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y + 0.1f , drzacPene.transform.position.z + 0.7f);
						}else if(hit.collider.gameObject.name == "UstaKolDoleLevo"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y + 0.1f , drzacPene.transform.position.z + 0.7f);
						}else if(hit.collider.gameObject.name == "UstaKolDoleSredina"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y , drzacPene.transform.position.z + 0.1f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreLevo"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y , drzacPene.transform.position.z + 0.3f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreDesno"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y , drzacPene.transform.position.z + 0.3f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreSredina"){
							instanca.transform.position = new Vector3(instanca.transform.position.x , instanca.transform.position.y , drzacPene.transform.position.z);
						}
						
						// Uniform random scale between 0.02 and 0.03 so pieces vary in size.
						float velicinaPene = Random.Range(0.02f , 0.03f);
						instanca.transform.localScale = new Vector3(velicinaPene , velicinaPene , velicinaPene);
					}
				}
			}
			Vector2 pozUsta =  new Vector2( pozicijaUsta.position.x , pozicijaUsta.position.y);
			Vector2 pozCetkice =  new Vector2( vrhCetkice.position.x , vrhCetkice.position.y);
			// Tip offset from the mouth drives both animators: a tip 0.75 right and 0.6 above
			// gives 0.5 horizontal and 0.2 vertical.
			float x = pozCetkice.x - pozUsta.x;
			float y = pozCetkice.y - pozUsta.y;
			// Set every frame while dragging, so the washing state holds for the whole stroke.
			avatarPanda.SetBool("OpraoZube"  , false);
			avatarPanda.SetBool("PoceoPranje"  , true);
			avatarPanda.SetFloat("PomeranjeUstaVodoravno"  , x / 1.5f);
			avatarPanda.SetFloat("PomeranjeUstaUspravno"  , y / 3f);

			avatarKomadiciDole.SetFloat("komadiciHranaVodo" , x / 1.5f);
			avatarKomadiciDole.SetFloat("komadiciHranaUspra" , y / 3f);
		}
		//------------------------------------------------------------------------------
		if(Input.GetMouseButtonDown(0)){
			// Any press hides the finished-teeth effect.
			efekatZubi.SetActive(false);
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == "Cetkica"){
				// Picking up cancels the pending return-to-idle coroutine and the reminder so
				// neither fires mid-stroke.
				StopCoroutine("PustiIdlePranjeZuba");
				CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
                RukaTut.SetActive(false);
				avatarPanda.SetBool("OpraoZube"  , false);
				avatarPanda.SetBool("PoceoPranje"  , true);
				kojiZvuk.PustiZvuk(54);
				komadiciHraneDole.position = new Vector3(pocetnaPozKomDole.x , pocetnaPozKomDole.y , pocetnaPozKomDole.z);
			}
		}else if(Input.GetMouseButtonUp(0)){
			string rezPom = RaycastFunct2DCamera(Input.mousePosition);
			// Only a release that ends a drag does anything; where the cursor is at release does
			// not matter.
			if(UzeoCetkicu){
				UnistiPenu();
				UzeoCetkicu = false;
				CetkicaCelaTransform.position = pocetnaPozCetkica;
				CetkicaCelaTransform.rotation = pocetRot;
				komadiciHraneDole.position = pocetnaPozKomDole;
				komadiciHraneGore.position = pocetnaPozKomGore;
				avatarKomadiciDole.SetFloat("komadiciHranaVodo" 	, 0);
				avatarKomadiciDole.SetFloat("komadiciHranaUspra" 	, 2f);
				// Completion is checked only on release, after the brush and food pieces have been
				// put back.
				if(DaLiJeZavrsioPranjeZuba()){
                    closeDugme.SetActive(true);
					avatarPanda.SetBool("PoceoPranje"  , false);
					avatarPanda.SetBool("OpraoZube"  , true);
					efekatZubi.SetActive(true);
					energije.OpraniZubi();
					// Started by name so StopCoroutine with the same name on the next pick-up can
					// cancel it.
					StartCoroutine("PustiIdlePranjeZuba");
					kojiZvuk.PustiZvuk(26);
                    RukaTut2.SetActive(true);
				}else{
					avatarPanda.SetBool("OpraoZube"  , false);
					avatarPanda.SetBool("PoceoPranje"  , false);
					efekatZubi.SetActive(false);
					Debug.Log("NIJe");
					CancelInvoke("ZvukKadNijeOpraoZube");
					// Cancel first so the reminder is never scheduled twice.
					InvokeRepeating("ZvukKadNijeOpraoZube" , 4.2f , 6.3f);
				}
			}
		}
	}

	/// <summary>
	/// Reminder callback: sound 26 once all food pieces are gone, otherwise sound 83.
	/// </summary>
	void ZvukKadNijeOpraoZube () {
		if(DaLiJeZavrsioPranjeZuba()){
			kojiZvuk.PustiZvuk(26);
		}else{
			kojiZvuk.PustiZvuk(83);
		}
	}

	/// <summary>
	/// After 2.04 s returns the panda to neither washing nor done and restarts the reminder, unless
	/// a pick-up stops it first.
	/// </summary>
	IEnumerator PustiIdlePranjeZuba(){
		yield return new WaitForSeconds(2.04f);
		avatarPanda.SetBool("OpraoZube"  , false);
		avatarPanda.SetBool("PoceoPranje"  , false);
		CancelInvoke("ZvukKadNijeOpraoZube");
		InvokeRepeating("ZvukKadNijeOpraoZube" , 4.2f , 6.3f);
	}

	/// <summary>
	/// True only when the array is non-empty and every element is inactive in the hierarchy;
	/// returns false at the first active piece, and an empty array leaves pom false.
	/// </summary>
	bool DaLiJeZavrsioPranjeZuba(){
		bool pom = false;
		for(int i = 0 ; i < komadiciHrane.Length ; i++ ){
			if(!komadiciHrane[i].activeInHierarchy){
				pom = true;
			}else{
				return false;
			}
		}
		if(pom){
			return true;
		}
		return false;
	}

	void UnistiPenu () {
		// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
		// and every child is visited.
		if(drzacPene.childCount > 0){
			for(int i = 0 ; i < drzacPene.childCount ; i ++){
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
	}
	//----------------- Colider Functions HUD kamera
	private string RaycastFunct2DCamera(Vector3 tach){
		// Casts up to 30 units from the HUD camera through the screen point and returns the hit
		// object's name, or an empty string when nothing is hit or the Komunikacija flag is set,
		// so clicks are ignored while it is up.
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost ){
			return	hit.transform.name ;
		}else{
			return string.Empty;
		}
	}

}
