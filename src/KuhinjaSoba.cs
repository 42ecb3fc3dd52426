/*
 * Runs the kitchen room screen. Each frame it reads mouse or touch input, casts rays from the
 * press point through the HUD camera and the scene camera, and sends the hit names to button
 * handlers, character taps, swipe checks or food dragging. Pressing a HUD object whose name
 * contains "Hrana" starts a drag: the object follows the pointer and the character's head turns
 * toward it. On release, the distance to the mouth point decides whether the food is eaten, which
 * changes energy values, plays a sound and may notify an achievement counter. The press-time hits
 * and start position are kept in fields so the release code can compare them with release-time
 * values.
 */
using UnityEngine;
using System.Collections;

public class KuhinjaSoba : MonoBehaviour{
public KontrolaAnimacija animacije;
public Transform Panda3DModel, Velicina3DModela;
public Camera HudCamera,MainCamera;
/// <summary>
/// Names of the objects hit by the HUD and scene rays at press time, or an empty string when
/// nothing was hit; the release branch in Update reads them again.
/// </summary>
string rez2dKamera, rez3dKamera;
public GameObject efekatHrana;
public KontrolaEnergija energije;
/// <summary>
/// Gesture flags set on press and consumed at release, each by its own branch in Update.
/// </summary>
bool PoceoSwipe=false,PoceoSwipePrazno=false,PoceoGlava=false;
public KontrolaZvuka zvuci;
public KontrolaHraneNova kontrolaHrane;
public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
/// <summary>
/// Screen position of the press; the swipe tests measure movement from here to PozicijaMisKrajnja.
/// </summary>
private Vector3 PozicijaMisPocetna;
private Vector3 PozicijaMisKrajnja;
/// <summary>
/// Screen size in pixels; swipe thresholds are fractions of these. Visina is only refreshed in
/// OnEnable, while Sirina is also set in Start.
/// </summary>
private float Sirina;
private float Visina;
/// <summary>
/// True while a food object is being dragged; OnDisable uses it to put the object back if the room
/// closes mid-drag.
/// </summary>
private bool poceoHrana=false;
public ScreenShotKontroler slikaj;
private Vector3 pocetnaPozHrana;
/// <summary>
/// Distance in HUD world units between the pointer and the mouth, recomputed every drag frame and
/// tested against 0.85 on release.
/// </summary>
private float razdaljinaOdUsta;
private Transform hranaJedna;
public EveryPlayKontrola everyPlay;
public DugmiciSredina pozDugmica;
public Transform pozicijaUsta;
public Animator avatarAnim;
public Animator[] tanjiriAnim;
/// <summary>
/// Latches a refusal so the refusal bubble and animation fire once per drag; ZavrshioJeHranu clears
/// it.
/// </summary>
private bool neceDaJede=false;
private bool prekoGranice=false;
private float granica = 1;
/// <summary>
/// Set by ProveriSwipePrazno when a press on empty scene is held; on release it plays the
/// "PratioGlavom" idle.
/// </summary>
private bool pratiGlavom=false;
public static bool DressUpIzKuhinje=false;
public GameObject friziderDugme;
public GameObject notifDresUp;
public GameObject notifDecor;
private Komunikacija kom;
private float brzinaKretanja=0.0f;
public Vector3[] pozicijaModelaKuhinja;
public Vector3[] scaleModelaKuhinja; 
public DressKitchen decorScript;
public DressCharacter dressUpScript;
/// <summary>
/// True from a press on empty scene until release; while it is set, the head follows the pointer
/// every frame.
/// </summary>
private bool drziPristisnuto=false;
/// <summary>
/// Only written to the log here.
/// </summary>
private int brojacSpecijalkaRep=0;
public PozicijePandePoSobama velicinaPande;


void PodesiModelIKameru(){
PodesiModel();			
}
void PodesiModel(){
	// The saved size is expected to be 1 to 6, default 6. Sizes 1–3 and 4–6 both map to scale
	// indexes 0–2, so size 5 uses index 1 and the array needs at least three entries.
	int velicinaPande=PlayerPrefs.GetInt("VelicinaPande",6);
	if(velicinaPande < 4){
		Velicina3DModela.localScale = scaleModelaKuhinja[velicinaPande-1];
	}else{
		Velicina3DModela.localScale = scaleModelaKuhinja[velicinaPande-4];
	}
	// The mouth offset follows the model size because it is the drop target for food. A value
	// outside 1–6 leaves the offset as it was.
	if(velicinaPande == 1){
		pozicijaUsta.localPosition=new Vector3(0,-0.644f,0);
	}else if(velicinaPande == 2){
		pozicijaUsta.localPosition=new Vector3(0,-0.3f,0);
	}else if(velicinaPande == 3){
		pozicijaUsta.localPosition=new Vector3(0,0,0);
	}else if(velicinaPande == 4){
		pozicijaUsta.localPosition=new Vector3(0,-0.355f,0);
	}else if(velicinaPande == 5){
		pozicijaUsta.localPosition=new Vector3(0,-0.188f,0);
	}else if(velicinaPande == 6){
		pozicijaUsta.localPosition=new Vector3(0,0,0);
	}
}
void PodesiKameruZaSobu(){
	// Copies the kitchen camera pose and field of view from static values in PozicijePandePoSobama
	// onto Camera.main.
	Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKuhinjaSobaMaliPas;
	Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKuhinjaSobaMaliPas;
	Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKuhinjaSobaMaliPas;
}
void OnEnable(){
	// Screen size is read again each time the room opens, so the thresholds match the current
	// resolution.
	Sirina = Screen.width;
	Visina = Screen.height;
	DressUpIzKuhinje=false;
	RenderSettings.ambientLight=Color.white;
	PodesiModelIKameru();
	// Invoke finds the method by name, so ProveriElementeOpet must keep that name. The 0.1 s delay
	// refreshes both new-item badges after enabling.
	Invoke("ProveriElementeOpet",0.1f);
	// The level-up flag is consumed here, and its animation replaces the usual entry animation for
	// that visit.
	if(!LevelUpEkran.posleLevelUp){
		PustiAnimacijuAkojeEnergijaSobePuna();
	}else{
		LevelUpEkran.posleLevelUp=false;
		animacije.LevelUpAnim();
	}
	// The first visit is detected by the missing key; the stored value is not read. The fridge
	// button blinks until PotionsDugme is tapped.
	if(!PlayerPrefs.HasKey("prviputkuhinja")){
		PlayerPrefs.SetString("prviputkuhinja","sss");
		friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
	}
	// kom stays null when no object named Komunikacija exists, and every use of kom below checks
	// for null first.
	if(GameObject.Find("Komunikacija")!=null){
		kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}
}
void ProveriElementeOpet(){
	dressUpScript.SetNewElementsBadgeMainInterface ();
	decorScript.SetNewElementsBadgeMainInterface ();	
}
IEnumerator PodesiDugmice(){
	// Waits 0.05 s, then lets pozDugmica lay out the buttons.
	yield return new WaitForSeconds(0.05f);
	pozDugmica.PodesiDugmice();
}
void OnDisable(){
	// Flushes preferences to disk. StopCoroutine with a string stops only coroutines that were
	// started by that name.
	PlayerPrefs.Save();
	if(poceoHrana){
		poceoHrana=false;
		hranaJedna.position=pocetnaPozHrana;
	}
	StopCoroutine("ZvukNaHranu");
	StopCoroutine("IspitajDaLiJeKlik");
}
void Start () {
	Sirina = Screen.width;
}

void ProveriManikirReward(){
		// With no kom, or no pending reward, the character just plays the manicure joy animation.
		if(kom!=null && kom.ProveriManikirReward()){
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle("Dnevna");
		}else{
			animacije.RadujeSeZbogManikira();
		}
}

void PustiAnimacijuAkojeEnergijaSobePuna(){
	
	// Priority order: outfit change, decor change, manicure visit, full kitchen energy (exactly
	// 100), then the plain idle. Each one-shot static flag is cleared when used, so its animation
	// plays once.
	if(KontrolaAnimacija.PromenioOutfit){
			KontrolaAnimacija.PromenioOutfit=false;
			animacije.PromenioOutfitAnim();
	}else if(KontrolaAnimacija.RadujeSeZbogPromeneDekora){
		KontrolaAnimacija.RadujeSeZbogPromeneDekora=false;
		animacije.RadujeSeZbogPromeneDekoraAnim();
	}else if(KontrolaAnimacija.BioUManikir){
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir=false;
	}else if(energije.VratiEnergijuKuhinja()==100){
			animacije.PustiIdle("promenaSobe");
	}else{
			animacije.PustiIdle("KuhinjaSoba - Idle");
	}
}

void Update () {
		// Escape closes the overlay when that flag is set. Otherwise, if no dialog is open, it
		// stores the energy state on the way out.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else if(!KontrolaDijaloga.aktivanDijalog){
				Debug.Log("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre();
			}
		}
if (Input.GetMouseButtonDown (0)) {
			// Press: stops the listening state, stores the start position, takes both ray hits and
			// shows the hit HUD button as pressed.
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
			// Character and scene interaction happens only when no HUD object was hit and the
			// character is not sick.
			if (rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe) {								
				if (rez3dKamera == "GlavaKol") {
					PoceoGlava = true;
				}else if (rez3dKamera == "GlavaKol") {					
					PoceoSwipe = true;
				} else if (rez3dKamera == string.Empty) {
					// A press on empty scene is judged 0.1 s later by ProveriSwipePrazno, as
					// either a quick swipe or a hold.
					StartCoroutine ("ProveriSwipePrazno");
					drziPristisnuto = true; 
				}
			} else if (rez2dKamera.Contains ("Hrana")) {
				hranaJedna = GameObject.Find (rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				poceoHrana = true;
				PoceoJeHranu ();			
			}			
}
// Drag frame: the object sits 10 units in front of the HUD camera under the pointer. The head
// parameters are the pointer's offset from the mouth divided by 1.5, with the horizontal one
// negated. For example, 0.3 right and 0.6 above gives -0.2 and 0.4.
if (poceoHrana) {
			Vector3 posl = hranaJedna.position;
			hranaJedna.position = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
			Vector2 touchPos = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 keChange=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 wp =new Vector2(keChange.x,keChange.y);
			float verticalDifference  = wp.x- touchPos.x;	
			float verticalDifference2 = wp.y- touchPos.y;
			razdaljinaOdUsta= Vector2.Distance(touchPos,wp);
			// Refusal when bathroom energy is 5 or less, or when the character is sick. Potions
			// are exempt, and neceDaJede keeps the refusal to once per drag.
			if(energije.VratiEnergijuKupatilo()<=5 && !neceDaJede && 
			!hranaJedna.name.Contains("HranaPotions")){
				kontrolaProtokaKrozEkrane.UpaliBubble(2);
				neceDaJede=true;
				animacije.NeceViseDajede();
			}else if(KontrolaEnergija.bolestanJe && !neceDaJede && 
			!hranaJedna.name.Contains("HranaPotions")){
				neceDaJede=true;
				animacije.NeceViseDajede();
			}else if(energije.VratiEnergijuKuhinja()<100 || hranaJedna.name.Contains("HranaPotions")){
				avatarAnim.SetFloat ("PozicijaGlaveVodoravno", (verticalDifference/1.5f)*-1);
				avatarAnim.SetFloat ("PozicijaGlaveUspravno", (verticalDifference2/1.5f));
			}else{
				avatarAnim.SetFloat ("PozicijaGlaveVodoravno", (verticalDifference/1.5f)*-1);
				avatarAnim.SetFloat ("PozicijaGlaveUspravno", (verticalDifference2/1.5f));
			}
		}
		if (drziPristisnuto) {
			// Same head-follow mapping as the drag, used while a hold on empty scene is active.
			Vector2 touchPos = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 keChange=HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 wp =new Vector2(keChange.x,keChange.y);
			float verticalDifference  = wp.x- touchPos.x;	
			float verticalDifference2 = wp.y- touchPos.y;
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", (verticalDifference/1.5f)*-1);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", (verticalDifference2/1.5f));
		}
// Release: pom and pom1 are the hits under the release point. A tap counts only if it lands on the
// same object that was hit at press time.
if (Input.GetMouseButtonUp (0)) {
			PozicijaMisKrajnja = Input.mousePosition;
			string pom = RaycastFunct2DCamera (Input.mousePosition);
			string pom1 = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;
			if (poceoHrana) {				
				ZavrshioJeHranu ();
				poceoHrana = false;				
			} else if (rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe) {
				if (PoceoSwipe) {
					ZavrshiSwipe ();
				} else if (PoceoSwipePrazno) {
					ZavrshiSwipePrazno ();
					pratiGlavom = false;
				} else if (pratiGlavom) {
					pratiGlavom = false;
					animacije.PustiIdle ("PratioGlavom");
				} else if (PoceoGlava) {
					Glava ();
				} else if (rez3dKamera == pom1) {					
					KlikNa3DObjekat (pom1);
				}
			} else if (rez2dKamera == pom) {
				KlikNa2DObjekat (pom);
			}
			// Releases the button that was pressed, using the name stored in the pom field.
			AnimacijaDugmeta (rez2dKamera, 1);
		}
}
IEnumerator ProveriSwipePrazno(){
	yield return new WaitForSeconds(0.1f);
	PozicijaMisKrajnja = Input.mousePosition;
	// A swipe needs vertical movement under a tenth of the height and horizontal movement over a
	// fifth of the width. On 1920×1080 that means |dy| < 108 and |dx| > 384 pixels.
	float yDiffrence = PozicijaMisKrajnja.y-PozicijaMisPocetna.y;
	float yAbsDiffrence = Mathf.Abs (PozicijaMisKrajnja.y-PozicijaMisPocetna.y);
	float xDiffrence = Mathf.Abs (PozicijaMisKrajnja.x-PozicijaMisPocetna.x);
	if (yAbsDiffrence < Visina/10 && xDiffrence > Sirina/5) {
		animacije.ZaustaviCekanje (0);
		animacije.UgasiSlushanje();
		float xDiffrence2 = PozicijaMisKrajnja.x-PozicijaMisPocetna.x;
		// A negative x change means a left swipe. Both directions are only logged here.
		if (xDiffrence2 < 0) {
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_levo");
			}
			Debug.Log ("brojacSpecijalkaRepLevo "+brojacSpecijalkaRep);
		} else {
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_swipe_desno");
			}
			Debug.Log ("brojacSpecijalkaRepDesno "+brojacSpecijalkaRep);
		}			
	} else if (drziPristisnuto) {
		animacije.ZaustaviCekanje(0);
		pratiGlavom=true;
		if(KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe){
			avatarAnim.SetInteger ("BrojAnimacije", 11);
		}else{
			avatarAnim.SetInteger ("BrojAnimacije", 71);
		}
	}
}
void ZavrshiSwipePrazno(){
PoceoSwipePrazno=false;
PozicijaMisKrajnja = Input.mousePosition;
}
void PoceoJeHranu() {
		animacije.ZaustaviCekanje(0);
		// Finds the object again by name. Below 100 kitchen energy, or for a potion, the eating
		// animation 37 starts. Otherwise a refusal plays, but the drag continues.
		hranaJedna = GameObject.Find (rez2dKamera).transform;
		if (energije.VratiEnergijuKuhinja () < 100 || hranaJedna.name.Contains ("HranaPotions")) {
			avatarAnim.SetInteger ("BrojAnimacije", 37);
			Debug.Log ("PoceoJeHranu " + GameObject.Find (rez2dKamera).gameObject.name);
			pocetnaPozHrana = hranaJedna.position;
		} else {
			animacije.NeceViseDajede ();
		}
}
void ZavrshioJeHranu(){
	Debug.Log("razdaljina je: "+razdaljinaOdUsta);
	// Only a release within 0.85 units of the mouth can count as eating.
	if(razdaljinaOdUsta<0.85f){
		// Potions are accepted regardless of energy. The object goes back to its slot, is hidden,
		// and kontrolaHrane is told which item was used.
		if(hranaJedna.name.Contains("HranaPotions")){
			PojeoHranuSaImenom(hranaJedna.name);
			hranaJedna.position=pocetnaPozHrana;
			animacije.JedeKrace();
			Debug.Log("PojeoJeHranu generishi drugu ako ima");
			hranaJedna.gameObject.SetActive(false);
			kontrolaHrane.PojeoHranu(hranaJedna.name);
		}else if(energije.VratiEnergijuKuhinja()<100 && energije.VratiEnergijuKupatilo()>5 && !KontrolaEnergija.bolestanJe){
			PojeoHranuSaImenom(hranaJedna.name);
			hranaJedna.position=pocetnaPozHrana;
			animacije.JedeKrace();
			Debug.Log("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
			efekatHrana.SetActive(true);
			efekatHrana.transform.position=pocetnaPozHrana;
			hranaJedna.gameObject.SetActive(false);
			kontrolaHrane.PojeoHranu(hranaJedna.name);
			energije.SmanjiEnergijuKupatilo(1);
			energije.SmanjiEnergijuCistoceZuba(2);
		}else if(energije.VratiEnergijuKupatilo()<5 && !KontrolaEnergija.bolestanJe){
			Debug.Log("NECE DA JEDE PISKI MU SE");
			kontrolaProtokaKrozEkrane.UgasiSveBubblove();
			animacije.PustiIdle("hrana");
			hranaJedna.position=pocetnaPozHrana;
		}else{
				Debug.Log("nije gladan");
				hranaJedna.position=pocetnaPozHrana;
				animacije.PustiIdle("hrana");
		}			
	}else{
	animacije.PustiIdle("hrana");
	hranaJedna.position=pocetnaPozHrana;
	Debug.Log("NijePojeoHranu");
	}
	// Cleared so the next drag can show a refusal again.
	neceDaJede=false;
}

void PojeoHranuSaImenom(string ime){
		// Sounds are chosen by substring match, while the effects below use exact names for
		// potions.
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") ||
		ime.Contains("HranaMeals") ||ime.Contains("HranaSweet") ||ime.Contains("HranaVeggies")){
			zvuci.PustiZvuk(46);
		}else if(ime.Contains("HranaPotions0")){
			zvuci.PustiZvuk(30);
		}else if(ime.Contains("HranaPotions1")){
			zvuci.PustiZvuk(48);
		}else if(ime.Contains("HranaPotions2")){
			zvuci.PustiZvuk(31);
		}else if(ime.Contains("HranaPotions3")){
			zvuci.PustiZvuk(47);}
	Debug.Log("PojeoHranuSaImenom "+ime);
		// Regular food adds 10 kitchen energy. Each potion name calls its own energy method, and
		// the size potion also shrinks the model.
		if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") ||
		ime.Contains("HranaMeals") ||ime.Contains("HranaSweet") ||ime.Contains("HranaVeggies")){
			energije.DodajEnergijuKuhinja(10);
		}else if(ime=="HranaPotions2"){
			energije.PopioPotionEnergijaSpavanje();
		}else if(ime=="HranaPotions1"){
			energije.PopioPotionHungry();
		}else if(ime=="HranaPotions0"){
			energije.PopioPotionHealth();
		}else if(ime=="HranaPotions3"){
			energije.PopioPotionSize();
			SmanjiPanduPotion();
		}
		// Achievement messages are sent only when online and when a "brojacAchivement" object
		// exists. SendMessage needs a method with the same name on the receiver.
		if(Komunikacija.ImaNet){
			if(ime=="HranaFast3"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("HotDog");
				}
			}else if(ime=="HranaFast2"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("FrenchFries");
				}
			}else if(ime=="HranaFruits1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("Bananas");
				}
			}else if(ime=="HranaSweet0"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("IceCream");
				}
			}else if(ime=="HranaMeals1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("Chicken");
				}
			}else if(ime=="HranaMeals4"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("Fishes");
				}
			}else if(ime=="HranaVeggies1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("Tomatos");
				}				
			}else if(ime=="HranaDrinks1"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("Juice");
				}				
			}else if(ime=="HranaDrinks6"){
				if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null){
					GameObject.Find("brojacAchivement").SendMessage("ChocolateMilk");
				}				
			}
		}				
}
void SmanjiPanduPotion(){
	// Order matters: the size is saved as 1 first, so PodesiModel reads it back and uses scale
	// index 0 and mouth offset -0.644.
	PlayerPrefs.SetInt("VelicinaPande", 1);
	velicinaPande.PodesiVelicinuPande();
    PodesiModel();				
}

/// <summary>
/// Handles taps on scene colliders whose press and release hit the same object.
/// </summary>
void KlikNa3DObjekat(string imeObjekta){
	Debug.Log("Kuhinja Soba klika na : "+imeObjekta);
	if(imeObjekta=="Kapa_5_Propeler"){
		animacije.PropelerKapaAnimacija();
	}else if(imeObjekta=="StomakKol" && !KontrolaEnergija.bolestanJe){
		animacije.KlikNaStomak();
	}else if(imeObjekta=="UvoLevoKol"){
		animacije.KlikNaLevoUvo();
	}else if(imeObjekta=="UvoDesnoKol"){
		animacije.KlikNaDesnoUvo();
	}else if(imeObjekta.Contains("Frizider")){
		Debug.Log("Pusti neki zvuk za frizider");
	}else if(imeObjekta.Contains("Komoda")){
		Debug.Log("Pusti neki zvuk za komodicu");
	}else if(imeObjekta.Contains("EasterEggDugme")){
		// The digits after the 14-character prefix "EasterEggDugme" give the number, so
		// "EasterEggDugme3" gives 3. int.Parse throws if the suffix is not numeric.
		int brojSkina =int.Parse(imeObjekta.Substring(14));
		if(GameObject.Find("EasterKontrola")!=null){
			GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(brojSkina);
		}
	}
}
void KlikNa2DObjekat(string imeObjekta){
	// The click sound plays before navigation: sound 29 for the screenshot button, 0 for
	// everything else.
	if(imeObjekta=="ScreenshotDugme"){
		zvuci.PustiZvuk(29); 
	}else if(imeObjekta.Contains("Strelica")){
		zvuci.PustiZvuk(0); 
	}else{
		zvuci.PustiZvuk(0); 
	}
	if(imeObjekta=="DnevnaSobaDugme"){
		kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
	}else if(imeObjekta=="KupatiloSobaDugme"){
		kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
	}else if(imeObjekta=="SpavacaSobaDugme"){
		kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
	}else if(imeObjekta=="LevelDugme"){
		kontrolaProtokaKrozEkrane.UpaliLevelInfo();
	}else if(imeObjekta=="ScreenshotDugme"){
		TakeScreenshot();
	}else if(imeObjekta=="SlikajSeDugme"){
		kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
	}else if(imeObjekta=="CoinsHolderDugme"){
		kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
	}else if(imeObjekta=="SettingsDugme"){
		kontrolaProtokaKrozEkrane.UpaliSettings();
	}else if(imeObjekta=="DressUpDugme"){
		// The static flag is set before switching rooms; OnEnable clears it again on the next
		// visit.
		DressUpIzKuhinje=true;
		kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
	}else if(imeObjekta=="DecorDugme"){
		kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
	}else if(imeObjekta=="WatchVideosDugme"){
		animacije.UgasiSlushanje();
	}else if(imeObjekta=="BuyShopDugme"){
		Debug.Log("klik na hud: BuyShopDugme ");
		kontrolaProtokaKrozEkrane.UpaliBuyFullGame();	
	}else if(imeObjekta=="FreeShopDugme"){
		Debug.Log("klik na hud: FreeShopDugme ");
		kontrolaProtokaKrozEkrane.UpaliShopZaCoins();	
	}else if(imeObjekta=="RecordVideosDugme"){
		animacije.UgasiSlushanje();		
		animacije.PustiIdle("everyPlayRecord");
		everyPlay.SnimanjeDugme();
	}else if(imeObjekta=="PotionsDugme"){
		friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",false);	
		kontrolaProtokaKrozEkrane.UpaliFrizider();
	}else if(imeObjekta=="StrelicaLevoDugme"){
		PomeriLevo();
	}else if(imeObjekta=="StrelicaDesnoDugme"){
		PomeriDesno();
	}else if(imeObjekta=="DiscountDugme"){
		kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
	}else if(imeObjekta=="Animacija3Dugme"){
		// The salon opens only if the character is neither sick nor tired. When both are set, the
		// sick dialog wins.
		if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){
			if(kom!=null){
				kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_kuhinje");
			}
   			animacije.UgasiSlushanje();
			animacije.ZaustaviCekanje(0);
			kontrolaProtokaKrozEkrane.ManikirSoba();
		}else if(KontrolaEnergija.bolestanJe){
			kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
		}else{
			kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
		}
	}else if(imeObjekta=="Animacija4Dugme"){
		if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){
			if(kom!=null){
				kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_kuhinje");
			}
			animacije.UgasiSlushanje();
			animacije.ZaustaviCekanje(0);
			TexturePainter.usaoUSminkanjeIzDnevne=true;
			kontrolaProtokaKrozEkrane.SminkanjeSoba();
		}else if(KontrolaEnergija.bolestanJe){
			kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
		}else{
			kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
		}
	}else if(imeObjekta=="EmmaBlastPromoDugme"){
		kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog();
	}
}
void PomeriLevo(){
	Debug.Log("PomeriLevo");
	// Sets a trigger on every plate animator, then moves the food selection the same way.
	for(int i=0;i<tanjiriAnim.Length;i++){
		tanjiriAnim[i].SetTrigger("idiLevo");
	}
	kontrolaHrane.StrelicaLevo();
}
void PomeriDesno(){
	Debug.Log("PomeriDesno");
	for(int i=0;i<tanjiriAnim.Length;i++){
		tanjiriAnim[i].SetTrigger("idiDesno");
	}
	kontrolaHrane.StrelicaDesno();
}
void TakeScreenshot(){

		// Logs the event when kom exists, then takes the screenshot.
		if(kom!=null){
			kom.LogujFlurryDogadjaj("slikanje_screenshot");
		}
		slikaj.Slikaj();
}
public void Glava() {
		// PozicijaMisKrajnja was set on release. A head tap reacts unless the movement was mainly
		// vertical: a vertical swipe over a fifth of the width gives no reaction.
		if (!IspitivanjeSvajpa()) {			
			animacije.KlikNaGlavu();			
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) {
			animacije.KlikNaGlavu();			
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5)) {
			animacije.KlikNaGlavu();			
		}
		PoceoGlava = false;
}

public void ZavrshiSwipe() {
		// Horizontal swipes over a fifth of the width animate the head only if the press hit
		// "GlavaKol". The vertical thresholds also use the width.
		PozicijaMisKrajnja = Input.mousePosition;
		PoceoSwipe = false;
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) {
			if (rez3dKamera == "GlavaKol") {
				animacije.KlikNaGlavu();
			}else{
				Debug.Log ("Animacija:SwipeLevo");
			}
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5)) {
			if (rez3dKamera == "GlavaKol") {
				animacije.KlikNaGlavu();
			}else{
				Debug.Log ("Animacija:SwipeDesno");
			}
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5)) {
			Debug.Log ("SWIPE DOLE");
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina / 5)) {
			Debug.Log ("SWIPE GORE");
		}
	}


	/// <summary>
	/// Name of the HUD object pressed last, kept so the release un-presses the same button even if
	/// the pointer has moved.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// on equal to 0 stores the name and sets "dugmePritisnuto"; any other value clears it on the
	/// stored object. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}


	/// <summary>
	/// Casts a ray up to 30 units from the HUD camera and returns the hit object's name. It returns
	/// an empty string when nothing is hit or the overlay flag is set, so input is ignored while
	/// the overlay is shown.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Same as the HUD cast, but through MainCamera, for character and scene colliders.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;		
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost){
			return hit.transform.name;
		}
		return string.Empty;
	}
	/// <summary>
	/// True when the pointer moved more than a fifth of the screen width along either axis. On a
	/// 1080-pixel-wide screen that is 216 pixels.
	/// </summary>
	bool IspitivanjeSvajpa() {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) {
			return true;
		}
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5)) {
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5)) {
			return true;
		}
		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina / 5)) {
			return true;
		}
		return false;
	}
}
