/*
 * Runs the nail polish shelf. On enable it colours each swatch, loads bought state from
 * PlayerPrefs, hides the price tags of bought polishes and fills in prices. Taps are raycast
 * through a HUD camera and a main camera. A HUD press animates its button, while a short tap on a
 * 3D object selects or buys a polish, pages the slider, or closes the menu. Choosing a polish
 * stores its index and hex colour in PlayerPrefs and returns to glavniMeni. ceneLakova, elementi,
 * bojeLakova and bojeObjekti are indexed by polish in step.
 */
using UnityEngine;

public class PodesiPolice : MonoBehaviour {

	public KontrolaZvuka sounds;

	public Camera HudCamera,MainCamera;
	private string rez2dKamera;
	private string rez3dKamera;
	private float vremeKlika;

	public GameObject[] ceneLakova;
	public Element[] elementi;

	public Color[] bojeLakova;
	public GameObject[] bojeObjekti;

	void OnEnable () {
		PodesiBojeMaterijala ();
		LoadujKupljeno ();
		RefreshShop ();

		PodesiCene ();
	}

	void LoadujKupljeno(){
		// With no KupljenLak0 key, the Inspector's bought flags are copied into PlayerPrefs. This
		// repeats on each enable until polish 0 has a key. After that, a key's presence marks a
		// polish as bought, and nothing here clears the flag.
		if (!PlayerPrefs.HasKey ("KupljenLak0")) {
			for (int i = 0; i < ceneLakova.Length; i++) {
				if (elementi [i].bought) {
					PlayerPrefs.SetString ("KupljenLak" + i, "aaa");
				}
			}
		} 

		for (int i = 0; i < ceneLakova.Length; i++) {
			if (PlayerPrefs.HasKey ("KupljenLak"+i)) {
				elementi [i].bought = true;
			}
		}
	}

	public GameObject glavniMeni, itemiMeni;

	public MainMenuManikir menuManikir;

	// Update is called once per frame
	void Update () {
		// Escape while Chartboost is showing asks the Komunikacija object to dismiss it.
		if(Input.GetKeyUp(KeyCode.Escape)&& Komunikacija.Chartboost){
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			vremeKlika = Time.realtimeSinceStartup;
			
			// A HUD hit takes priority; 3D objects are handled only when the press missed the HUD.
			if(rez2dKamera == string.Empty){				
				Debug.Log(rez3dKamera);
				if(rez3dKamera == string.Empty){
					
				}
			}else{
				AnimacijaDugmeta(rez2dKamera,0);
			}			
		}else if(Input.GetMouseButtonUp(0)){			
			string rez2dPom = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dPom = RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty){
				
				// A 3D tap needs the same object under press and release within 0.15 s of real
				// time. A press at 10.00 with release at 10.12 counts; a release at 10.20 is
				// ignored.
				if(rez3dKamera == rez3dPom && Time.realtimeSinceStartup - vremeKlika < 0.15f){
					KlikNa3DObjekat(rez3dPom);
				}	
				
			}else{
				if(rez2dKamera == rez2dPom && Time.realtimeSinceStartup - vremeKlika < 0.15f){
					KlikNa2DObjekat(rez2dPom);
				}	
				AnimacijaDugmeta(rez2dKamera,1);
			}
			
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		
	}
	
	void KlikNa3DObjekat(string imeObjekta){

		if(imeObjekta.Contains("LakDugme")){
			// Names are 1-based after the eight-letter LakDugme prefix, so LakDugme3 gives index
			// 2. Contains admits any name holding that text, but Substring(8) needs only digits
			// after the first eight characters.
			int kojiLak = int.Parse(imeObjekta.Substring(8))-1;
			// During the tutorial only polish 0 reacts and the arrows and close button are
			// blocked, but the coin button still works.
			if(MainMenuManikir.tutorijalManikirAktivan){
				if(kojiLak == 0){
					menuManikir.KliknuoNaLakTutorijal();
					KliknutoNaLak(kojiLak);
				}
			}else{
				KliknutoNaLak(kojiLak);
			}

		}else if(imeObjekta == "DugmeStrelicaLevo"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				return;
			}
			sounds.PustiZvuk(0);
			lakoviSlider.KlikNaLevo();
		}else if(imeObjekta == "DugmeStrelicaDesno"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				return;
			}
			sounds.PustiZvuk(0);
			lakoviSlider.KlikNaDesno();
		}else if(imeObjekta == "DugmeClose"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				return;
			}
			sounds.PustiZvuk(0);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);		
		}else if(imeObjekta == "CoinsHolderDugme"){
			GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
		}
	}

	public SliderLakovi lakoviSlider;

	void KliknutoNaLak(int kojiLak){


		if(elementi[kojiLak].bought){
			
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_OtvorenLak_"+kojiLak);
			}

			sounds.PustiZvuk(4);
			Debug.Log("kliknutoNaLak"+kojiLak);
			Debug.Log("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");

			PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka",colorToHex(bojeLakova[kojiLak]));
			PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka",kojiLak);

			Debug.Log("selektovan lak je: "+kojiLak);
			Debug.Log("CuvaBoju: "+colorToHex(bojeLakova[kojiLak]));

			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}else{
			//platiti
			if(CoinsKontroler.brojKoina >= elementi[kojiLak].price){
				
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_OtvorenLak_"+kojiLak);
				}

				sounds.PustiZvuk(3);
				
				Debug.Log("kupuje lak "+kojiLak);				
				
				int trenutniNovaca = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", trenutniNovaca-elementi[kojiLak].price);
				CoinsKontroler.brojKoina -= elementi[kojiLak].price;
				elementi[kojiLak].bought = true;
				// The saved key keeps the purchase through LoadujKupljeno on the next enable.
				PlayerPrefs.SetString("KupljenLak"+kojiLak, "aaa");

				RefreshShop();
				
				PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka",kojiLak);
				PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka",colorToHex(bojeLakova[kojiLak]));
				glavniMeni.SetActive(true);
				itemiMeni.SetActive(false);
			}else{
				// With too few coins it plays sound 5 and opens full-screen screen 6, the same
				// screen CoinsHolderDugme opens.
				sounds.PustiZvuk(5);
				Debug.Log("pali shop "+kojiLak);
				GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
			}			
		}

	}

	void PodesiCene(){
		for(int i = 0; i < ceneLakova.Length; i++){
			// The price goes on the text mesh of child 1 of each tag.
			ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString();
		}
	}

	void RefreshShop(){
		for(int i = 0; i < ceneLakova.Length; i++){
			if(elementi[i].bought){
				ceneLakova[i].SetActive(false);
			}
		}
	}
	
	public static string colorToHex(Color32 color)
	{
		// Implicit conversion to Color32 puts each channel in 0..255, written as two uppercase hex
		// digits in RGBA order; Color32(255,128,0,255) gives FF8000FF.
		string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2")  + color.a.ToString("X2");
		return hex.ToString();
	}
	
	public static Color hexToColor(string hex)
	{
		hex = hex.Replace ("0x", "");//in case the string is formatted 0xFFFFFF
		hex = hex.Replace ("#", "");//in case the string is formatted #FFFFFF

		// After prefixes are stripped, reads exactly eight hex digits as RGBA. A shorter string
		// makes Substring throw, and non-hex text makes byte.Parse throw. FF8000FF gives back
		// Color32(255,128,0,255).
		byte a = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte c = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		byte d = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
		return new Color32(a, b, c, d);
	}
	
	private string pom = string.Empty;
	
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
	
	
	string RaycastFunct2DCamera (Vector3 tach)
	{		
		RaycastHit rh;
		Ray menuRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		
		if(Physics.Raycast(menuRay, out rh,30)){
			if(!Komunikacija.Chartboost) return rh.transform.name as string;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera (Vector3 tach)
	{		
		RaycastHit rh;
		Ray menuRay = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		

		if(Physics.Raycast(menuRay, out rh,30)){
			if(!Komunikacija.Chartboost) return rh.transform.name as string;
		}
		return string.Empty;
	}
	
	void PodesiBojeMaterijala(){
		for(int i = 0; i < bojeObjekti.Length; i++){
			// Renderer.material gives each swatch its own material copy, so the shared material
			// keeps its colour.
			bojeObjekti[i].GetComponent<Renderer>().material.color = bojeLakova[i];
		}
	}

	/// <summary>
	/// Shop entry per polish, edited in the Inspector; this class reads bought and price.
	/// </summary>
	[System.Serializable]
	public class Element {
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool active;
		public bool premium;
		public int unlockAtLvl;
		public int price;
	}
}
