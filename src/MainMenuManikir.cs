/*
 * Runs the manicure screen. A state machine over StanjaManikir decides which hand and finger
 * animator states, bottom menu, unzoom/next buttons and finger colliders are shown, and
 * PodesiStanje applies each state change. Update turns mouse presses into either taps, which
 * KlikNa3DObjekat resolves by object name, or press-and-hold drags of the ring or sticker holder
 * that end in ZavrshiPrsten or ZavrshiStiker. The current selections and the placed rings live in
 * PlayerPrefs, and OnEnable rebuilds the polish, sticker and ring visuals from them whenever this
 * object is switched back on after a menu opened from here switched it off. A first-run tutorial,
 * kept in static fields, limits which taps and drags are accepted and advances one step for each
 * qualifying action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Input is polled every frame rather than taken from UI events, and the two cameras decide whether
/// a press belongs to the HUD or to the 3D scene.
/// </summary>
public class MainMenuManikir : MonoBehaviour {

	/// <summary>
	/// Starting state. OnEnable applies it through PodesiStanje, and PodesiExterno can replace it.
	/// </summary>
	private StanjaManikir trenutnoStanjeManikir = StanjaManikir.LakZumirano1;

	/// <summary>
	/// Each pair of arrays is parallel: bojeLakovaObjekti[i] is the renderer tinted when
	/// lakoviObjekti[i] is shown, and the same holds for the ring pair, so each pair needs matching
	/// lengths.
	/// </summary>
	public GameObject[] lakoviObjekti;
	public GameObject[] bojeLakovaObjekti;

	public GameObject[] prstenjeObjekti;
	public GameObject[] bojePrstenjaObjekti;

	public KontrolaZvuka sounds;
	public SpriteRenderer stickerSprite;

	public GameObject dialog1;
	public GameObject dialog2;

	/// <summary>
	/// Names of the objects the HUD camera and the main camera hit at the moment of the press. The
	/// release code in Update compares against these to tell a tap from a drag.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;

	public Camera HudCamera;
	public Camera MainCamera;

	/// <summary>
	/// Real time of the last press, checked against the 0.15 s tap limit.
	/// </summary>
	private float vremeKlika;

	public GameObject[] itemiMeni;

	/// <summary>
	/// True between press and release. The hold coroutines read it after 0.2 s to decide whether a
	/// drag starts.
	/// </summary>
	private bool drziPristisnuto;

	/// <summary>
	/// Set by ProveriDrzanjePrstena. While it is true, Update moves the ring holder every frame,
	/// and the next release calls ZavrshiPrsten.
	/// </summary>
	private bool poceoPrsten;

	private Vector3 pocetnaPozLak;
	/// <summary>
	/// Local rest positions that each drag snaps the holders back to. PocetnePozicije refreshes
	/// them on start and on every press.
	/// </summary>
	private Vector3 pocetnaPozPrsten;
	private Vector3 pocetnaPozStiker;

	/// <summary>
	/// While true, a ring delete marker is shown, and most taps only cancel it.
	/// </summary>
	private bool poceoBrisanjePrstena;
	/// <summary>
	/// Finger 0–2 whose ring is being deleted. It stays -1 until the first call to
	/// PocniBrisanjePrstena.
	/// </summary>
	private int prstSaPrstenomKojiSeBrise = -1;

	/// <summary>
	/// Extra depth added when the pointer is converted to world space for sticker placement.
	/// PodesiStanje sets it to 3.65 in StikeriOdaljeno and to 0.43 in every other state.
	/// </summary>
	public float offsetDistance = 0.43f;

	//#############  		TUTORIJAL  		################
	public static bool tutorijalManikirAktivan = false;

	/// <summary>
	/// Current tutorial step, from 1 to 15. Each tutorial method below sets one value, and the tap
	/// and hold checks compare against it. Because the field is static, it outlives this component.
	/// </summary>
	public static int stanjeTutorijalaManikir = 1;

	/// <summary>
	/// Scene index given to BeetweenScenesManager when the screen is left through Escape or the
	/// close button.
	/// </summary>
	public static int otverenManikirIzScene = 24;



	//#################################################
	public GameObject[] kolajderiPrsti;

	/// <summary>
	/// Its StanjeMenija integer is 1 in polish states, 2 in sticker states and 3 in Prstenje.
	/// </summary>
	public Animator donjiMeniAnimator;

	/// <summary>
	/// PodesiStanje shows the unzoom button while a finger is zoomed and the next button in the
	/// three distant states.
	/// </summary>
	public GameObject dugmeZaOdzumiranje;
	public GameObject dugmeZaNext;

	/// <summary>
	/// Painting control. It is active in the four zoomed polish states, and OnDisable also turns it
	/// off.
	/// </summary>
	public GameObject kontrolaLakiranja;

	//#################################################
	public GameObject[] srcePrstenje;
	/// <summary>
	/// Each ring array holds one object per finger, indexed 0–2. Each ring has two children: child
	/// 0 takes the chosen colour, and child 1 only has its alpha changed.
	/// </summary>
	public GameObject[] dijamantPrstenje;
	public GameObject[] zlatnoPrstenje;

	/// <summary>
	/// Per-finger markers. Their positions decide which finger a dragged ring is nearest to.
	/// </summary>
	public GameObject[] obelezivaciPrstenje;

	public Material[] bojeKamenje;

	/// <summary>
	/// Dragged ring holder. A world height above 0.044 counts as a drop on the hand.
	/// </summary>
	public Transform prstenHolder;

	/// <summary>
	/// 0 selects srcePrstenje, 1 dijamantPrstenje and 2 zlatnoPrstenje. PocniPrsten sets it from
	/// the stored ring index modulo 3.
	/// </summary>
	private int aktivanTipPrstena;

	/// <summary>
	/// Delete markers, one per finger, shown by PocniBrisanjePrstena.
	/// </summary>
	public GameObject[] brisaciPrstena;

	//#################################################
	public Transform stikerHolder;
	/// <summary>
	/// Four nail locators. ZavrshiStiker puts a sticker on the nearest one, provided it is closer
	/// than 3.9 units.
	/// </summary>
	public Transform[] lokatoriNoktiju;
	private bool poceoStiker;
	private bool modZaStikere;

	/// <summary>
	/// Its active state tells PostaviStiker whether sticker editing is already open.
	/// </summary>
	public GameObject kontrolaStikera;

	/// <summary>
	/// Activated after BeetweenScenesManager.sceneToLoad is set, whenever the screen is left.
	/// </summary>
	public GameObject loaderMain;

	/// <summary>
	/// While this or either of the other dialogs is open, Escape is ignored.
	/// </summary>
	public GameObject dialogReset;

	//#################################################
	public GameObject poziranjeEkran;

	//#################################################

	public Animator cetkiceAnim;
	/// <summary>
	/// rukaHolderAnim takes StanjeFingers 0 in distant views and finger index + 1 when zoomed.
	/// rukaAnim takes StanjeRuka 0 or 3 to match.
	/// </summary>
	public Animator rukaHolderAnim;
	public Animator rukaAnim;


	//#################################################

	string pom = string.Empty;

	/// <summary>
	/// The first time this runs, the missing PlayerPrefs key starts the tutorial at step 1. The key
	/// is then written so later runs skip the tutorial; the stored value only marks the key as
	/// present.
	/// </summary>
	void Start(){

		if (PlayerPrefs.HasKey ("PrikazaoTutorijalManikir") == false) {

			PlayerPrefs.SetString ("PrikazaoTutorijalManikir", "aaa");

			tutorijalManikirAktivan = true;

		
			stanjeTutorijalaManikir = 1;

			PocniTutorijal ();

		} else {

			tutorijalManikirAktivan = false;

		}
		
		KontrolaAnimacija.BioUManikir = true;

		// Rest positions are read 0.1 s later through Invoke rather than during Start itself.
		Invoke ("PocetnePozicije", 0.1f);
		
	}

	/// <summary>
	/// Every press calls this too, so a drag snaps back to wherever the holder was when the press
	/// began.
	/// </summary>
	void PocetnePozicije(){

		pocetnaPozPrsten = prstenHolder.localPosition;
		pocetnaPozStiker = stikerHolder.localPosition;

	}

	/// <summary>
	/// Lets other code switch the state. PodesiStanje must follow every state change so that
	/// animators, buttons and colliders match the new state.
	/// </summary>
	public void PodesiExterno(StanjaManikir stanje){
		trenutnoStanjeManikir = stanje;
		PodesiStanje ();
	}

	/// <summary>
	/// Turns all the finger tap colliders on or off together.
	/// </summary>
	void PostaviKojalderePrsti(bool stanje){

		for (int i = 0; i < kolajderiPrsti.Length; i++) {
			kolajderiPrsti [i].SetActive (stanje);
		}

	}

	/// <summary>
	/// Applies the current state in four passes: the bottom menu, then the hand animators with the
	/// unzoom/next buttons, then the sticker depth offset, then the painting control and the finger
	/// colliders. Example: LakZumirano2 gives StanjeMenija 1, StanjeFingers 3, StanjeRuka 3, unzoom
	/// shown, offset 0.43, painting control on and colliders off.
	/// </summary>
	void PodesiStanje(){
		
		//podesi meni animator

		if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano3){

			donjiMeniAnimator.SetInteger ("StanjeMenija", 1);
			// The last pass overrides these collider settings. The net result is colliders on in
			// LakOdaljeno and in every sticker state, and off in the zoomed polish states and in
			// Prstenje.
			PostaviKojalderePrsti (true);
		}
		else if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 ){

			donjiMeniAnimator.SetInteger ("StanjeMenija", 2);
			PostaviKojalderePrsti (true);
		}
		else if(trenutnoStanjeManikir == StanjaManikir.Prstenje){
			
			donjiMeniAnimator.SetInteger ("StanjeMenija", 3);
			PostaviKojalderePrsti (false);
		}

		//================================================
		//podesi animatore ruke i prstiju
		if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ||

			trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno ||

			trenutnoStanjeManikir == StanjaManikir.Prstenje ){

			// Distant views reset the finger animator to 0 and the hand animator to 0. Zoomed
			// states use finger index + 1 with StanjeRuka 3.
			rukaHolderAnim.SetInteger ("StanjeFingers", 0);
			rukaAnim.SetInteger ("StanjeRuka", 0);

			dugmeZaOdzumiranje.SetActive (false);
			dugmeZaNext.SetActive (true);

		}
		else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ){

			rukaHolderAnim.SetInteger ("StanjeFingers", 1);
			rukaAnim.SetInteger ("StanjeRuka", 3);

			dugmeZaOdzumiranje.SetActive (true);
			dugmeZaNext.SetActive (false);

		}

		else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ){

			rukaHolderAnim.SetInteger ("StanjeFingers", 2);
			rukaAnim.SetInteger ("StanjeRuka", 3);

			dugmeZaOdzumiranje.SetActive (true);
			dugmeZaNext.SetActive (false);

		}
		else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ){

			rukaHolderAnim.SetInteger ("StanjeFingers", 3);
			rukaAnim.SetInteger ("StanjeRuka", 3);

			dugmeZaOdzumiranje.SetActive (true);
			dugmeZaNext.SetActive (false);

		}

		else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano3 ||

			trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 ){

			rukaHolderAnim.SetInteger ("StanjeFingers", 4);
			rukaAnim.SetInteger ("StanjeRuka", 3);
			
			dugmeZaOdzumiranje.SetActive (true);
			dugmeZaNext.SetActive (false);
		}
		//===============================================


		//stiker offset distance
		if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){
			offsetDistance = 3.65f;
		}
		else{
			offsetDistance = 0.43f;
		}

		//podesi kontrole

		//lak
		if(trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

			trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||
				
			trenutnoStanjeManikir == StanjaManikir.LakZumirano3){

			// Zoomed polish turns the painting control on and the finger colliders off.
			kontrolaLakiranja.SetActive (true);
			PostaviKojalderePrsti (false);
		}
		//prsten
		else if(trenutnoStanjeManikir == StanjaManikir.Prstenje){

			// Prstenje leaves kontrolaLakiranja as it was.
			PostaviKojalderePrsti (false);
		}
		//ostalo
		else{
			kontrolaLakiranja.SetActive (false);

			PostaviKojalderePrsti (true);
		}

	}

	/// <summary>
	/// Runs on every re-enable, including after a menu opened from KlikNa3DObjekat turned this
	/// object off. Visuals are rebuilt from PlayerPrefs first, and only then does PodesiStanje
	/// reapply the state.
	/// </summary>
	void OnEnable(){

		PostaviKojalderePrsti (true);

		PodesiLak ();
		PodesiStiker ();
		PodesiPrsten ();

		OsveziPrstenje ();

		PodesiStanje ();
	}

	/// <summary>
	/// The null check skips the call when the painting control reference is null or its object is
	/// destroyed.
	/// </summary>
	void OnDisable(){

		if(kontrolaLakiranja != null){
			kontrolaLakiranja.SetActive (false);
		}

	}
		
	/// <summary>
	/// Shows one polish bottle, chosen by index modulo 3. Odd indices up to 23 use slots 0–2; even
	/// indices and any index above 23 use slots 3–5. Examples: 5 is odd and 5 % 3 = 2, so slot 2. 4
	/// is even and 4 % 3 = 1, so slot 4. 25 is above 23 and 25 % 3 = 1, so slot 4.
	/// </summary>
	void PodesiLak(){
		
		//prikazi bazu
		cetkiceAnim.SetInteger ("StanjeCetkica", KontrolaLakiranja.tipCetkice + 1);

		//prikazi lak
		int indeksAktivacijeLaka = PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", 0);
		Debug.Log ("izabran lak je: " + indeksAktivacijeLaka);

		int novi = indeksAktivacijeLaka % 3;

		// Slot novi + 3 has to exist in lakoviObjekti, so this branch needs at least six entries.
		// Every other entry is hidden.
		if(indeksAktivacijeLaka > 23 || indeksAktivacijeLaka % 2 == 0){

			for (int i = 0; i < lakoviObjekti.Length; i++) {

				if(i < 3){
					lakoviObjekti [i].SetActive (false);
				}
				if(i == novi + 3){
					lakoviObjekti [i].SetActive (true);

					// The stored colour, or the default hex when none is stored, tints the
					// renderer at the same index as the shown bottle.
					Color boja = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "D01F6CFF"));
					Debug.Log("Vraca Boju: " + boja);

					bojeLakovaObjekti[i].GetComponent<Renderer> ().material.color = boja;

				}
				else{
					lakoviObjekti [i].SetActive (false);
				} 

			} 

		}

		else{
			
			for (int i = 0; i < lakoviObjekti.Length; i++) {
				
				if(i == novi){
					lakoviObjekti [i].SetActive (true);
					
					Color boja = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "D01F6CFF"));
					Debug.Log("Vraca Boju: " + boja);
					
					bojeLakovaObjekti[i].GetComponent<Renderer> ().material.color = boja;
					
				}
				else{
					lakoviObjekti [i].SetActive (false);
				} 
				
			} 
			
		}
	}

	/// <summary>
	/// Loads the sticker sprite for the stored index from Resources; a missing asset leaves a null
	/// sprite. UnloadUnusedAssets then frees any assets no longer referenced.
	/// </summary>
	void PodesiStiker(){

		int indeksAktivacijeStikera = PlayerPrefs.GetInt ("TrenutnoSelektovanIndexStikera", 0);

		stickerSprite.sprite = (Sprite)Resources.Load ("ResourcesManikir/Stickers/" + indeksAktivacijeStikera, typeof(Sprite));
		Resources.UnloadUnusedAssets ();

	}

	/// <summary>
	/// Shows the ring preview for the stored index modulo 3 and tints its paired renderer. For
	/// example, index 4 shows entry 1.
	/// </summary>
	void PodesiPrsten(){
		
		int indeksAktivacijePresenja = PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena", 0);
		
		int novi = indeksAktivacijePresenja % 3;

		for (int i = 0; i < prstenjeObjekti.Length; i++) {
			if(i == novi){
				prstenjeObjekti[i].SetActive(true);
	
				Color boja = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena", "E1396DFF"));

				bojePrstenjaObjekti[i].GetComponent<Renderer>().material.color = boja;
			}
			else{
				prstenjeObjekti[i].SetActive(false);
			} 	
		}
	}

	/// <summary>
	/// Removes every "0x" and "#", then reads four two-digit hex bytes as red, green, blue and
	/// alpha. Fewer than eight digits, or any non-hex character, make Substring or byte.Parse
	/// throw. Example: "#FF000080" gives Color32(255, 0, 0, 128), which is about alpha 0.5 as a
	/// Color.
	/// </summary>
	public static Color hexToColor(string hex){

		hex = hex.Replace ("0x", string.Empty);
		hex = hex.Replace ("#", string.Empty);
		byte a = byte.Parse (hex.Substring (0, 2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse (hex.Substring (2, 2), System.Globalization.NumberStyles.HexNumber);
		byte c = byte.Parse (hex.Substring (4, 2), System.Globalization.NumberStyles.HexNumber);
		byte d = byte.Parse (hex.Substring (6, 2), System.Globalization.NumberStyles.HexNumber);
		return new Color32 (a, b, c, d);

	}

	/// <summary>
	/// Started by a press on the ring button. If the pointer is still down after 0.2 s and the
	/// state is still Prstenje, the drag begins. A release before then stops this coroutine from
	/// Update.
	/// </summary>
	IEnumerator ProveriDrzanjePrstena(){

		yield return new WaitForSeconds (0.2f);

		if (drziPristisnuto && trenutnoStanjeManikir == StanjaManikir.Prstenje) {
			PocniPrsten ();
			poceoPrsten = true;
		}
	}

	/// <summary>
	/// Shows the three per-finger previews of the selected ring type in the selected colour, hides
	/// the other two types and shows the finger markers. While the ring is dragged, Update dims or
	/// highlights these previews.
	/// </summary>
	void PocniPrsten(){

		int indeksAktivacijePresenja = PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena", 0);

		Color bojaPrstena = hexToColor (PlayerPrefs.GetString ("TrenutnoSelektovanaBojaPrstena", "E1396DFF"));


		int novi = indeksAktivacijePresenja % 3;
		aktivanTipPrstena = novi;

		if (novi == 0) {
			for (int i = 0; i < 3; i++) {
				srcePrstenje [i].SetActive (true);
				dijamantPrstenje [i].SetActive (false);
				zlatnoPrstenje [i].SetActive (false);
			}
			for (int i = 0; i < 3; i++) {

				srcePrstenje [i].transform.GetChild (0).GetComponent<Renderer> ().material.color = bojaPrstena;

			}
	
		} else if (novi == 1) {
			for(int i = 0; i < 3; i++){
				srcePrstenje[i].SetActive(false);
				dijamantPrstenje[i].SetActive(true);
				zlatnoPrstenje[i].SetActive(false);
			}
			for(int i = 0; i < 3; i++){

				dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material.color = bojaPrstena;

			}
				
		} else if (novi == 2) {
			for(int i = 0; i < 3; i++){
				srcePrstenje[i].SetActive(false);
				dijamantPrstenje[i].SetActive(false);
				zlatnoPrstenje[i].SetActive(true);
			}
			for(int i = 0; i < 3; i++){

				zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material.color = bojaPrstena;

			}
			
		}

		for (int i = 0; i < 3; i++) {
			obelezivaciPrstenje [i].SetActive (true);
		}

	}

	void ZavrshiPrsten(){

		float[] rastojanja = new float[3];
		// The pointer is projected at a fixed depth here, while Update moves the holder itself at
		// the holder's own depth.
		Vector3 pozicija = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 3.915949f));
		
		rastojanja[0] = Vector3.Distance(pozicija, obelezivaciPrstenje[0].transform.position);
		rastojanja[1] = Vector3.Distance(pozicija, obelezivaciPrstenje[1].transform.position);
		rastojanja[2] = Vector3.Distance(pozicija, obelezivaciPrstenje[2].transform.position);
		
		// The comparisons below leave indexMax on the smallest distance, and ties keep the lower
		// index. Example: distances 2.0, 1.5 and 1.7 give 1, since 1.5 < 2.0 but 1.7 is not below
		// 1.5.
		int indexMax = 0;
		
		if(rastojanja[1] < rastojanja[0]){
			indexMax = 1;
			if(rastojanja[2] < rastojanja[1]){
				indexMax = 2;
			}
		}
		else{
			if(rastojanja[2] < rastojanja[0]){
				indexMax = 2;
			}
		}
		
		// A drop counts only if the holder ended above world y 0.044. Otherwise OsveziPrstenje
		// redraws the saved rings, which also undoes the preview highlighting.
		if(prstenHolder.transform.position.y > 0.044f){
			sounds.PustiZvuk(1);
			if(tutorijalManikirAktivan && stanjeTutorijalaManikir == 14){
				PrevukaoPrstenTutorijal();
			}
			PostaviPrstenNaPrstIZapamti(indexMax);
		}
		else{
			OsveziPrstenje();
		}

		// The holder snaps back to its rest position whether or not the drop counted.
		prstenHolder.localPosition = pocetnaPozPrsten;
	}

	/// <summary>
	/// Saves the ring type and colour under keys suffixed with the finger index, which replaces any
	/// ring already on that finger, then redraws.
	/// </summary>
	void PostaviPrstenNaPrstIZapamti(int brojPrsta){

		Debug.Log ("postavi prsten na prst: " + brojPrsta);

		PlayerPrefs.SetInt("PostavljenNaPrst" + brojPrsta, aktivanTipPrstena);

		string bojaPrstena = PlayerPrefs.GetString ("TrenutnoSelektovanaBojaPrstena", "E1396DFF");
		PlayerPrefs.SetString("PostavljenaBojaNaPrst" + brojPrsta, bojaPrstena);

		OsveziPrstenje ();

	}

	/// <summary>
	/// Writes -1 for fingers 0 through 3. OsveziPrstenje reads fingers 0 through 2.
	/// </summary>
	private void SkloniSvoPrstenje(){
		
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt("PostavljenNaPrst" + i, -1);	
		}

		OsveziPrstenje ();
		
	}

	private void SkloniPrstenSaPrsta(int brojPrsta){
		
		PlayerPrefs.SetInt("PostavljenNaPrst" + brojPrsta, -1);	

		OsveziPrstenje ();
		
	}

	/// <summary>
	/// Hides all nine ring objects, then shows the saved type for each finger. A stored -1, or any
	/// value other than 0–2, leaves that finger bare. Child 0 gets the saved colour, or white if
	/// none was saved, and child 1 gets alpha 1, which undoes the dimming from
	/// SelektujPrstZaPrsten.
	/// </summary>
	void OsveziPrstenje(){
	
		for(int i = 0; i < 3; i++){
			srcePrstenje[i].SetActive(false);
			dijamantPrstenje[i].SetActive(false);
			zlatnoPrstenje[i].SetActive(false);
		}

		for(int i = 0; i < 3; i++){

			int tipPrstena = PlayerPrefs.GetInt("PostavljenNaPrst"+i, -1);

			if(tipPrstena != -1){

				Debug.Log("ima prsten na prst: " + i + "a tip je : " + tipPrstena);

				string bojaPrstena = PlayerPrefs.GetString("PostavljenaBojaNaPrst"+i, "FFFFFFFF");

				if(tipPrstena == 0){

					PostaviMaterijalFinalni(srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material, hexToColor(bojaPrstena));
					PostaviMaterijal(srcePrstenje[i].transform.GetChild(1).GetComponent<Renderer>().material, 1);

					srcePrstenje[i].SetActive(true);
				}
				else if(tipPrstena == 1){

					PostaviMaterijalFinalni(dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material, hexToColor(bojaPrstena));
					PostaviMaterijal(dijamantPrstenje[i].transform.GetChild(1).GetComponent<Renderer>().material, 1);

					dijamantPrstenje[i].SetActive(true);
				}
				else if(tipPrstena == 2){

					PostaviMaterijalFinalni(zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material, hexToColor(bojaPrstena));
					PostaviMaterijal(zlatnoPrstenje[i].transform.GetChild(1).GetComponent<Renderer>().material, 1);

					zlatnoPrstenje[i].SetActive(true);

				}

			}

		}

	}

	/// <summary>
	/// Maps the tapped button name to finger 0, 1 or 2. A name that matches none of them keeps the
	/// previous index.
	/// </summary>
	void PocniBrisanjePrstena(string imeObjekta){
		
		Debug.Log ("PocniBrisanjePrstena: " + imeObjekta);

		if(imeObjekta == "PrstenDugmeKaziPrst"){
			prstSaPrstenomKojiSeBrise = 0;
		}
		else if(imeObjekta == "PrstenDugmeSrednjiPrst"){
			prstSaPrstenomKojiSeBrise = 1;
		}
		else if(imeObjekta == "PrstenDugmeMaliPrst"){
			prstSaPrstenomKojiSeBrise = 2;
		}
				
		// Shows that finger's delete marker. ObrisiPrsten or OtkaziBrisanjePrstena later hide it
		// through the same index.
		brisaciPrstena [prstSaPrstenomKojiSeBrise].SetActive (true);
		
		poceoBrisanjePrstena = true;

	}
	
	/// <summary>
	/// Reached through Escape, a second tap on a ring button, or any other tap while a deletion is
	/// pending.
	/// </summary>
	void OtkaziBrisanjePrstena(){

		Debug.Log ("OtkaziBrisanjePrstena");
		
		poceoBrisanjePrstena = false;
		
		brisaciPrstena [prstSaPrstenomKojiSeBrise].SetActive (false);

	}
	
	/// <summary>
	/// Hides the marker and writes -1 for that finger, which removes its ring on the redraw.
	/// </summary>
	void ObrisiPrsten(){

		Debug.Log ("ObrisiPrsten");
		
		poceoBrisanjePrstena = false;
		
		brisaciPrstena [prstSaPrstenomKojiSeBrise].SetActive (false);
		
		SkloniPrstenSaPrsta (prstSaPrstenomKojiSeBrise);
	}

	/// <summary>
	/// Changes only alpha. With -1, all three previews of the active type are dimmed to 0.2. With
	/// an index from 0 to 2, that finger's preview rises to 0.9 and the others drop to 0.2.
	/// Example: dragging toward finger 2 gives alphas 0.2, 0.2 and 0.9.
	/// </summary>
	void SelektujPrstZaPrsten(int indexPrsta){
		
		if(indexPrsta == -1){
			if(aktivanTipPrstena == 0){
				
				for(int i = 0; i < 3; i++){
					
					PostaviMaterijal (srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

					PostaviMaterijal (srcePrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);

				}
				
			}
			
			else if(aktivanTipPrstena == 1){
				
				for(int i = 0; i < 3; i++){
					
					PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

					PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);
					
				}
				
			}
			
			else if(aktivanTipPrstena == 2){
				
				for(int i = 0; i < 3; i++){
					
					PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

					PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);

				}
				
			}
		}
		else{
			
			if(aktivanTipPrstena == 0){
				
				for(int i = 0; i < 3; i++){
					
					if(i == indexPrsta){
						
						PostaviMaterijal (srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.9f);

						PostaviMaterijal (srcePrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.9f);

					}
					else{
						
						PostaviMaterijal (srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

						PostaviMaterijal (srcePrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);

					}
					
				}
				
			}
			
			else if(aktivanTipPrstena == 1){
				
				for(int i = 0; i < 3; i++){
					
					if(i == indexPrsta){
						
						PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.9f);

						PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.9f);
						
					}
					else{
						
						PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

						PostaviMaterijal (dijamantPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);

					}
					
				}
				
			}
			
			else if(aktivanTipPrstena == 2){
				
				for(int i = 0; i < 3; i++){
					
					if(i == indexPrsta){
						
						PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.9f);

						PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.9f);

					}
					else{
						
						PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer> ().material, 0.2f);

						PostaviMaterijal (zlatnoPrstenje[i].transform.GetChild(1).GetComponent<Renderer> ().material, 0.2f);

					}
					
				}
				
			}
			
		}
		
	}

	/// <summary>
	/// Keeps the material's RGB and replaces only its alpha.
	/// </summary>
	void PostaviMaterijal(Material mat, float vrednostAlpha){
		
		mat.color = new Color (mat.color.r, mat.color.g, mat.color.b, vrednostAlpha);
		
	}

	void PostaviMaterijalFinalni(Material mat, Color boja){
		
		mat.color = boja;
		
	}

	//##################################################################################################
	//stiker funkcije

	IEnumerator ProveriDrzanjeStikera(){

		// Same hold test as for rings, but it accepts any sticker state, distant or zoomed.
		yield return new WaitForSeconds (0.2f);

		if (drziPristisnuto) {
			if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ||

				trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ||

				trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ||

				trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 ||

				trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){

				// PocniStiker does nothing. Setting poceoStiker is what makes Update drag the
				// sticker holder.
				PocniStiker ();
				poceoStiker = true;
			}
		}
	}

	void PocniStiker(){
		
	}

	/// <summary>
	/// Drops the sticker on the nearest of four nail locators. The pointer depth is the holder's z
	/// distance from the camera plus offsetDistance, so the world point shifts further in the
	/// distant view (3.65) than when zoomed (0.43).
	/// </summary>
	void ZavrshiStiker(){
		
		float[] rastojanja = new float[4];
		Vector3 pozicija = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, stikerHolder.position.z - MainCamera.transform.position.z  + offsetDistance));
		
		rastojanja[0] = Vector3.Distance(pozicija, lokatoriNoktiju[0].position);
		rastojanja[1] = Vector3.Distance(pozicija, lokatoriNoktiju[1].position);
		rastojanja[2] = Vector3.Distance(pozicija, lokatoriNoktiju[2].position);
		rastojanja[3] = Vector3.Distance(pozicija, lokatoriNoktiju[3].position);
		
		// The nested comparisons leave the index of the smallest distance, with the lower index
		// kept on ties. Example: 3.0, 2.5, 2.8, 1.9 → 1 beats 0, 2 does not beat 1, then 3 beats
		// 1, which gives 3.
		int indexMax = 0;
		
		if(rastojanja[1] < rastojanja[0]){
			indexMax = 1;
			if(rastojanja[2] < rastojanja[1]){
				indexMax = 2;
				if(rastojanja[3] < rastojanja[2]){
					indexMax = 3;
				}
			}
			else{
				if(rastojanja[3] < rastojanja[1]){
					indexMax = 3;
				}
			}
		}
		else{
			if(rastojanja[2] < rastojanja[0]){
				indexMax = 2;
				if(rastojanja[3] < rastojanja[2]){
					indexMax = 3;
				}
			}
			else{
				if(rastojanja[3] < rastojanja[0]){
					indexMax = 3;
				}
			}
		}


		Debug.Log ("rastojanja[0]:" + rastojanja [0]);
		Debug.Log ("rastojanja[1]:" + rastojanja [1]);
		Debug.Log ("rastojanja[2]:" + rastojanja [2]);
		Debug.Log ("rastojanja[3]:" + rastojanja [3]);

		Debug.Log ("rastojanja[indexMax]:" + indexMax + " : " + rastojanja [indexMax]);

		// The drop sound plays whenever the holder is above y 0.044, but the sticker is placed
		// only when the nearest nail is closer than 3.9.
		if(stikerHolder.transform.position.y > 0.044f){
			sounds.PustiZvuk(1);
			if(rastojanja [indexMax] < 3.9f){
				if(tutorijalManikirAktivan && stanjeTutorijalaManikir == 10){
					PrevukaoStikerTutorijal();
				}
				PostaviStiker(indexMax);
			}
		}
		
		
		stikerHolder.localPosition = pocetnaPozStiker;
	}

	/// <summary>
	/// Flags on KontrolaStikera that a new sticker is to be made. If sticker editing is not open,
	/// the hand zooms to finger idPrsta + 1 and PredjiUModZaStikere opens editing. PodesiStanje is
	/// not called on that path, so the animators are set directly here.
	/// </summary>
	void PostaviStiker(int idPrsta){

		Debug.Log ("PostaviStiker: " + idPrsta);

		KontrolaStikera.instancirajNovi = true;

		//trigger zumiranje za nail i nagodi se s prstom koji je stisnut...

		if (!kontrolaStikera.activeInHierarchy) {

			rukaHolderAnim.SetInteger ("StanjeFingers", (idPrsta + 1));
			rukaAnim.SetInteger ("StanjeRuka", 3);

			PredjiUModZaStikere (idPrsta);
			return;
		} else {

			// With editing open and a finger already zoomed, the sticker goes on the zoomed
			// finger, whichever nail was nearest.
			if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0){
				kontrolaStikera.GetComponent<KontrolaStikera> ().PodesiNoviStiker (0);
				return;
			}
			else if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1){
				kontrolaStikera.GetComponent<KontrolaStikera> ().PodesiNoviStiker (1);
				return;
			}
			else if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2){
				kontrolaStikera.GetComponent<KontrolaStikera> ().PodesiNoviStiker (2);
				return;
			}
			else if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3){
				kontrolaStikera.GetComponent<KontrolaStikera> ().PodesiNoviStiker (3);
				return;
			}
			else{

				// From the distant sticker view, the nearest finger is zoomed and used.
				rukaHolderAnim.SetInteger ("StanjeFingers", (idPrsta + 1));
				rukaAnim.SetInteger ("StanjeRuka", 3);
				kontrolaStikera.GetComponent<KontrolaStikera> ().PodesiNoviStiker (idPrsta);
				return;
			}
		}

	}

	/// <summary>
	/// Opens sticker editing for a finger and sets the matching zoomed sticker state. An index
	/// outside 0–3 leaves the state unchanged. The callers in KlikNa3DObjekat follow it with
	/// PodesiStanje.
	/// </summary>
	void PredjiUModZaStikere(int idPrsta){

		modZaStikere = true;
		KontrolaStikera.kojiPrst = idPrsta;

		kontrolaStikera.SetActive (true);

		if(idPrsta == 0){
			trenutnoStanjeManikir = StanjaManikir.StikeriZumirano0;
		}
		else if(idPrsta == 1){
			trenutnoStanjeManikir = StanjaManikir.StikeriZumirano1;
		}
		else if(idPrsta == 2){
			trenutnoStanjeManikir = StanjaManikir.StikeriZumirano2;
		}
		else if(idPrsta == 3){
			trenutnoStanjeManikir = StanjaManikir.StikeriZumirano3;
		}

		dugmeZaOdzumiranje.SetActive (true);
		dugmeZaNext.SetActive (false);
		
	}

	/// <summary>
	/// Order each frame: Escape first, then mouse press or release, then the per-frame move of any
	/// dragged holder.
	/// </summary>
	void Update(){

		if (Input.GetKeyUp (KeyCode.Escape)) {

			// Escape is ignored while a dialog is open. With the ad flag set, it only asks
			// Komunikacija to close the ad.
			if(dialog1.activeInHierarchy == true ||

				dialog2.activeInHierarchy == true ||

				dialogReset.activeInHierarchy == true){

				return;
			}

			if(Komunikacija.Chartboost){

				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");

				return;
			}

			// Otherwise Escape steps back one level: it cancels a pending deletion, or unzooms, or
			// leaves the screen.
			if(poceoBrisanjePrstena){
				
				OtkaziBrisanjePrstena();
			
			}
			else if(dugmeZaOdzumiranje.activeInHierarchy == true){

				if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3){

					OdzumiraoIzStikeri();

					trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;

					PodesiStanje();
				}
				else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano3){

					OdzumiraoIzPainting();

					trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;


					PodesiStanje();

				}
			}else{

				//izadji iz scene.....

				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("Reklame", "IzlazManikir");

				// Leaving sets the return scene first and only then activates the loader.
				BeetweenScenesManager.sceneToLoad = otverenManikirIzScene;
				loaderMain.SetActive(true);

			}
		}

		//##############################################################

		if(Input.GetMouseButtonDown(0)){
			
			// Rest positions are re-read on each press, before any drag can start.
			PocetnePozicije ();

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			vremeKlika = Time.realtimeSinceStartup;
			
			drziPristisnuto = true;

			// A HUD hit takes precedence. The 3D hit is then ignored, and only the button press
			// animation runs.
			if (rez2dKamera == string.Empty) {

				Debug.Log(rez3dKamera);

				// Holding the ring or sticker button starts its 0.2 s hold check. This is skipped
				// while a ring deletion is pending, or while the tutorial is on any step other
				// than 14 for rings or 10 for stickers.
				if(rez3dKamera != string.Empty && !poceoBrisanjePrstena){

					if(rez3dKamera == "HolderPrstenjeDugme"){
						
						if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 14)){
							StartCoroutine("ProveriDrzanjePrstena");
						}
					}
					else if(rez3dKamera == "StikerHolderDugme"){
						
						if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 10)){
							StartCoroutine("ProveriDrzanjeStikera");
						}
						
					}
				}
			}
			else{

				AnimacijaDugmeta(rez2dKamera, 0);
			}
			
		}
		else if(Input.GetMouseButtonUp(0)){
			
			// The release hits are compared with those saved at the press. Which branch runs
			// depends only on what the press hit.
			string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera1 = RaycastFunct3DCamera(Input.mousePosition);
			
			// Releasing cancels any pending hold check by name; this works because the coroutines
			// were started by string.
			drziPristisnuto = false;
			StopCoroutine("ProveriDrzanjePrstena");
			StopCoroutine("ProveriDrzanjeStikera");

			//############# USLOV ZA HERE KLIK ILI SKROL  #####################################
			if (rez2dKamera == string.Empty) {
				
				
				// An active drag ends in a drop rather than a tap.
				if(poceoPrsten){
					
					poceoPrsten = false;
					ZavrshiPrsten();
					
				}
				else if(poceoStiker){

					poceoStiker = false;
					ZavrshiStiker();
				}
				else if(rez3dKamera == rez3dKamera1){
					
					// A tap needs the same object under press and release and less than 0.15 s of
					// real time. The click sound plays even when the tap was too slow. Tapping
					// empty space also counts: both names are empty, so a quick tap passes an
					// empty name to KlikNa3DObjekat, which then cancels any pending ring deletion.
					sounds.PustiZvuk(0);
					
					if(Time.realtimeSinceStartup - vremeKlika < 0.15f){
						KlikNa3DObjekat(rez3dKamera1);
					}
					
				}
				
			}
			//##################################################################################
			else{
				
				// HUD taps use the same test, and the press animation is released in every case.
				if(rez2dKamera == rez2dKamera1){
					
					sounds.PustiZvuk(0);
					if(Time.realtimeSinceStartup - vremeKlika < 0.15f){
						KlikNa2DObjekat(rez2dKamera1);
					}
				}

				AnimacijaDugmeta(rez2dKamera, 1);
				
			}
			
		}

		// While a ring is dragged, the holder follows the pointer at its current depth. Above y
		// 0.044 the nearest finger's preview is highlighted, which matches the drop test in
		// ZavrshiPrsten.
		if(poceoPrsten){
			
			prstenHolder.transform.position = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, prstenHolder.position.z - MainCamera.transform.position.z));
			
			
			
			float[] rastojanja = new float[3];
			Vector3 pozicija = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 3.915949f));
			
			rastojanja[0] = Vector3.Distance(pozicija, obelezivaciPrstenje[0].transform.position);
			rastojanja[1] = Vector3.Distance(pozicija, obelezivaciPrstenje[1].transform.position);
			rastojanja[2] = Vector3.Distance(pozicija, obelezivaciPrstenje[2].transform.position);
			
			int indexMax = 0;
			
			if(rastojanja[1] < rastojanja[0]){
				indexMax = 1;
				if(rastojanja[2] < rastojanja[1]){
					indexMax = 2;
				}
			}
			else{
				if(rastojanja[2] < rastojanja[0]){
					indexMax = 2;
				}
			}
			
			if(prstenHolder.transform.position.y > 0.044f){
				SelektujPrstZaPrsten(indexMax);
			}
			else{
				SelektujPrstZaPrsten(-1);
			}
			
		}
		// The sticker drag only moves the holder and draws debug lines. The finger is chosen on
		// release.
		if(poceoStiker){
			
			stikerHolder.transform.position = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, (stikerHolder.position.z) - MainCamera.transform.position.z));
			
			
			float[] rastojanja = new float[4];
			Vector3 pozicija = MainCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, stikerHolder.position.z - MainCamera.transform.position.z + offsetDistance));
			
			rastojanja[0] = Vector3.Distance(pozicija, lokatoriNoktiju[0].position);
			rastojanja[1] = Vector3.Distance(pozicija, lokatoriNoktiju[1].position);
			rastojanja[2] = Vector3.Distance(pozicija, lokatoriNoktiju[2].position);
			rastojanja[3] = Vector3.Distance(pozicija, lokatoriNoktiju[3].position);
			
			Debug.DrawLine(pozicija, lokatoriNoktiju[0].position);
			Debug.DrawLine(pozicija, lokatoriNoktiju[1].position);
			Debug.DrawLine(pozicija, lokatoriNoktiju[2].position);
			Debug.DrawLine(pozicija, lokatoriNoktiju[3].position);
		}
	}

	/// <summary>
	/// No HUD names are handled here, so a HUD tap only plays its sound and press animation.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){



	}

	/// <summary>
	/// Starting the tutorial only sends UkljuciPravi to the object named RukeHolderSve; Start has
	/// already set step 1.
	/// </summary>
	public void PocniTutorijal(){

		GameObject.Find("RukeHolderSve").SendMessage("UkljuciPravi");


	}

	/// <summary>
	/// Each tutorial method below sets the step that the next expected action checks for. Some run
	/// in pairs within one tap; see KlikNa3DObjekat.
	/// </summary>
	public void OtvorioLakoveTutorijal(){

		Debug.Log ("OtvorioLakoveTutorijal");

		stanjeTutorijalaManikir = 2;

	}

	public void KliknuoNaLakTutorijal(){

		Debug.Log ("KliknuoNaLakTutorijal");

		stanjeTutorijalaManikir = 3;

	}

	public void BojioPrviPrstTutorijal(){

		Debug.Log ("BojioPrviPrstTutorijal");

		stanjeTutorijalaManikir = 4;

	}

	public void OdzumiraoTutorijal(){

		Debug.Log ("OdzumiraoTutorijal");

		stanjeTutorijalaManikir = 5;

	}

	public void KliknuoNaDrugiPrstTutorijal(){

		Debug.Log ("KliknuoNaDrugiPrstTutorijal");

		stanjeTutorijalaManikir = 6;

	}

	public void BojioDrugiPrstTutorijal(){

		Debug.Log ("BojioDrugiPrstTutorijal");

		stanjeTutorijalaManikir = 7;

	}

	public void PresaoNaStikereTutorijal(){

		Debug.Log ("PresaoNaStikereTutorijal");

		stanjeTutorijalaManikir = 8;

	}

	public void OtvorioStikereTutorijal(){

		Debug.Log ("OtvorioStikereTutorijal");

		stanjeTutorijalaManikir = 9;

	}

	public void KliknuoNaPrviStikerTutorijal(){

		Debug.Log ("KliknuoNaPrviStikerTutorijal");

		stanjeTutorijalaManikir = 10;

	}

	public void PrevukaoStikerTutorijal(){

		Debug.Log ("PrevukaoStikerTutorijal");

		stanjeTutorijalaManikir = 11;

	}

	public void PresaoUPrstenje(){

		Debug.Log ("PresaoUPrstenje");

		stanjeTutorijalaManikir = 12;

	}

	public void OtvorioPrstenjeTutorijal(){

		Debug.Log ("OtvorioPrstenjeTutorijal");

		stanjeTutorijalaManikir = 13;

	}

	public void KliknuoNaPrviPrstenTutorijal(){

		Debug.Log ("KliknuoNaPrviPrstenTutorijal");

		stanjeTutorijalaManikir = 14;

	}

	/// <summary>
	/// Final step. It turns the tutorial off, which lifts every tutorial gate, and logs completion
	/// through Komunikacija when that object exists.
	/// </summary>
	public void PrevukaoPrstenTutorijal(){

		Debug.Log ("PrevukaoPrstenTutorijal");
		
		stanjeTutorijalaManikir = 15;
		tutorijalManikirAktivan = false;
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "nail_salon_tutorial_completed");
		}
		
	}


	/// <summary>
	/// Dispatches a tap by object name, and order matters. Ring delete buttons are checked first,
	/// and while a deletion is pending any other name only cancels it. Menu buttons open an
	/// itemiMeni entry and turn this object off, so OnEnable refreshes everything on return.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){

		// Ring delete buttons are locked during the tutorial. A second tap on any of them cancels
		// the deletion instead of switching fingers.
		if(imeObjekta.Contains("PrstenDugme")){
			
			if(tutorijalManikirAktivan == false){
				if (poceoBrisanjePrstena == false) {

					PocniBrisanjePrstena (imeObjekta);

				} else {

					OtkaziBrisanjePrstena ();

				}
			}
			
		}
		else if(imeObjekta == "ObrisiPrstenjeDugme"){
			
			if(tutorijalManikirAktivan == false){
				ObrisiPrsten();
			}
			
		}
		else if(poceoBrisanjePrstena){
			
			OtkaziBrisanjePrstena();

		}
		else if(imeObjekta == "HolderLakoviDugme"){
			
			// During the tutorial, only step 1 may open the polish menu, and doing so moves the
			// tutorial to step 2.
			if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 1)){
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 1){
					
					OtvorioLakoveTutorijal();
					
				}
				
				if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano3){

					itemiMeni [0].SetActive (true);
					gameObject.SetActive (false);

				} else {

					// Coming from stickers or rings, sticker editing is closed and the polish view
					// resets to its distant state, with KontrolaLakiranja.kojiPrst set to 1.
					kontrolaStikera.SendMessage ("ZavrshiSaStikerimaBezMat", SendMessageOptions.DontRequireReceiver);


					KontrolaLakiranja.kojiPrst = 1;
					trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
					
					PodesiStanje ();



					itemiMeni [0].SetActive (true);
					gameObject.SetActive (false);

				}
			}
			
		}
		else if(imeObjekta == "StikerHolderDugme"){
			
			// At step 7 one tap runs both tutorial methods in turn: 7 becomes 8, then the next
			// check sees 8 and moves the step to 9.
			if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && (stanjeTutorijalaManikir == 7 || stanjeTutorijalaManikir == 8))){
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 7){
					
					PresaoNaStikereTutorijal();
					
				}
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 8){
					
					OtvorioStikereTutorijal();
					
				}
				
				if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3 ){

					itemiMeni [1].SetActive (true);
					gameObject.SetActive (false);

				}else{

					trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;
					PodesiStanje ();

					itemiMeni [1].SetActive (true);
					gameObject.SetActive (false);


				}
				
			}
			
			
		}
		else if(imeObjekta == "HolderPrstenjeDugme"){
			
			// In the same way, a tap on the ring button at step 11 moves the tutorial to 13.
			if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && (stanjeTutorijalaManikir == 11 || stanjeTutorijalaManikir == 12))){
				
				
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 11){
					
					PresaoUPrstenje();
					
				}
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 12){
					
					OtvorioPrstenjeTutorijal();
					
				}
				
				if(trenutnoStanjeManikir == StanjaManikir.Prstenje ){

					itemiMeni [2].SetActive (true);
					gameObject.SetActive (false);

				}else{

					kontrolaStikera.SendMessage ("ZavrshiSaStikerima", SendMessageOptions.DontRequireReceiver);

					trenutnoStanjeManikir = StanjaManikir.Prstenje;
					PodesiStanje ();

					itemiMeni [2].SetActive (true);
					gameObject.SetActive (false);


				}
				
			}
			
			
			
		}
		else if(imeObjekta == "DugmeClose"){
			
			// Closing clears the tutorial flag. If the tutorial was running, an exit event is
			// logged first.
			if(tutorijalManikirAktivan == true){
				
				if(GameObject.Find("Komunikacija") != null){
					
					GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "nail_salon_izasao_za_vreme_tutorijala");
					
				}
				
			}
			
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find ("Komunikacija").SendMessage ("Reklame", "IzlazManikir");
			
			tutorijalManikirAktivan = false;
			
			BeetweenScenesManager.sceneToLoad = otverenManikirIzScene;
			loaderMain.SetActive(true);
		}
		else if(imeObjekta == "DugmeReset"){
			if(tutorijalManikirAktivan == false){
				PrikaziKonfirmacijuReset();
			}
		}
		else if(imeObjekta.Contains("CetkicaColl")){

			// The digits after the 11-character prefix CetkicaColl give the brush index; for
			// example, CetkicaColl2 gives 2. This assumes the name starts with that prefix and
			// ends in digits, since otherwise int.Parse throws.
			int index = int.Parse( imeObjekta.Substring (11) );
			KliknutoNaCetkicu(index);
			
		}
		else if(imeObjekta == "KolajderPrst0"){
			
			// Finger taps zoom the polish or sticker view onto finger 0–3, but only from the
			// matching distant state. During the tutorial, only finger 2 at step 5 is accepted.
			if(tutorijalManikirAktivan == false){
				
				if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ){
					
					KontrolaLakiranja.kojiPrst = 0;
					trenutnoStanjeManikir = StanjaManikir.LakZumirano0;
					
					PodesiStanje();
					
				}
				else if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){

					trenutnoStanjeManikir = StanjaManikir.StikeriZumirano0;

					PredjiUModZaStikere(0);

					PodesiStanje();

				}
				
			}
			
		}
		else if(imeObjekta == "KolajderPrst1"){
			
			if(tutorijalManikirAktivan == false){
				
				if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ){
					
					KontrolaLakiranja.kojiPrst = 1;
					trenutnoStanjeManikir = StanjaManikir.LakZumirano1;
					
					PodesiStanje();
					
				}
				else if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){

					trenutnoStanjeManikir = StanjaManikir.StikeriZumirano1;
					
					PredjiUModZaStikere(1);

					PodesiStanje();

				}	
			
			}
			
		}
		else if(imeObjekta == "KolajderPrst2"){
			
			if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 5)){
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 5){
					
					KliknuoNaDrugiPrstTutorijal();
					
				}
				
				if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ){
					
					KontrolaLakiranja.kojiPrst = 2;
					trenutnoStanjeManikir = StanjaManikir.LakZumirano2;
					
					PodesiStanje();
					
				}
				else if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){

					trenutnoStanjeManikir = StanjaManikir.StikeriZumirano2;

					PredjiUModZaStikere(2);

					PodesiStanje();
				}
				
			}
			
		}
		else if(imeObjekta == "KolajderPrst3"){
			
			if(tutorijalManikirAktivan == false){
				
				if(trenutnoStanjeManikir == StanjaManikir.LakOdaljeno ){
					
					KontrolaLakiranja.kojiPrst = 3;
					trenutnoStanjeManikir = StanjaManikir.LakZumirano3;
					
					PodesiStanje();
					
				}
				else if(trenutnoStanjeManikir == StanjaManikir.StikeriOdaljeno){

					trenutnoStanjeManikir = StanjaManikir.StikeriZumirano3;

					PredjiUModZaStikere(3);

					PodesiStanje();

				}
				
			}
			
		}
		else if(imeObjekta == "OdzumirajDugme"){
			
			// During the tutorial, unzoom is accepted only at step 4, and it moves the tutorial to
			// 5.
			if(tutorijalManikirAktivan == false || (tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 4)){
				
				if(tutorijalManikirAktivan == true && stanjeTutorijalaManikir == 4){
					
					OdzumiraoTutorijal();
					
				}
				
				if(trenutnoStanjeManikir == StanjaManikir.StikeriZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.StikeriZumirano3){
					
					OdzumiraoIzStikeri();

					trenutnoStanjeManikir = StanjaManikir.StikeriOdaljeno;
					
					PodesiStanje();
				}
				else if(trenutnoStanjeManikir == StanjaManikir.LakZumirano0 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano1 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano2 ||

					trenutnoStanjeManikir == StanjaManikir.LakZumirano3){

					OdzumiraoIzPainting();
					trenutnoStanjeManikir = StanjaManikir.LakOdaljeno;
					
					PodesiStanje();
					
				}
			}
			
		}
		else if(imeObjekta == "NextDugme"){
			
			// Next is locked during the tutorial. It shows the posing screen, turns the colliders
			// off and then turns this object off.
			if(tutorijalManikirAktivan == false){

				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "nail_salon_obojeni_nokti");

				poziranjeEkran.SetActive(true);
				PostaviKojalderePrsti(false);

				gameObject.SetActive (false);

				if (GameObject.Find ("brojacAchivement") != null) {
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ManikirFinish();
				}

			}
		}

	}

	void PrikaziKonfirmacijuReset(){

		dialogReset.SetActive (true);

	}

	/// <summary>
	/// Removes all saved rings and calls ResetujCeluSliku on the BojenjeNoktijuSve component of the
	/// object named KontroleriBojenje.
	/// </summary>
	public void ResetujManikir(){

		SkloniSvoPrstenje ();

		GameObject.Find ("KontroleriBojenje").GetComponent<BojenjeNoktijuSve> ().ResetujCeluSliku ();

	}

	void OdzumiraoIzStikeri(){

		kontrolaStikera.SendMessage ("ZavrshiSaStikerima", SendMessageOptions.DontRequireReceiver);
	}

	void OdzumiraoIzPainting(){
		
	}
	

	
	/// <summary>
	/// Stores the brush on KontrolaLakiranja and drives the brush animator with index + 1, the same
	/// mapping PodesiLak uses on enable.
	/// </summary>
	void KliknutoNaCetkicu(int brojCetkice){
		
		KontrolaLakiranja.tipCetkice = brojCetkice;
		Debug.Log("Klik na cetkicu " + brojCetkice);
		
		cetkiceAnim.SetInteger ("StanjeCetkica", brojCetkice+1);
	}

	/// <summary>
	/// The press call stores the button name in pom. The release call clears the press bool on that
	/// stored object, whatever arg it receives.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
	
			if(on == 0){
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		}
		else{
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}


	/// <summary>
	/// Returns the name of the nearest hit within 30 units, or an empty string on a miss. While
	/// Komunikacija.Chartboost is set it always returns empty, so no taps or drags register.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){

		RaycastHit hit;

		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
			
		if (Physics.Raycast(ray, out hit, 30f) == true && Komunikacija.Chartboost == false){

			return hit.transform.name;

		}else{

			return string.Empty;

		}

	}

	/// <summary>
	/// Same test through the main camera. These names drive KlikNa3DObjekat and the hold checks.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach){

		RaycastHit hit;

		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
			
		if (Physics.Raycast(ray, out hit, 30f) == true && Komunikacija.Chartboost == false){

			return hit.transform.name;

		}else{

			return string.Empty;

		}

	}

}
