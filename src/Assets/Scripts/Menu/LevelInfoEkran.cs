/*
 * Runs the level info screen, which shows the character's name and a size label and lets the
 * player edit the name with the touchscreen keyboard. On enable it sets the title by language,
 * fills the size text from Localization, loads the saved name and asks LevelKontroler to localize
 * its labels. While a keyboard is open, Update copies its text into the label and PlayerPrefs
 * every frame. On disable an empty saved name is reset and the keyboard is closed. Escape or the
 * close button returns to the previous room.
 */
using UnityEngine;

using ArabicSupport;


public class LevelInfoEkran : MonoBehaviour {

	
	public Camera HudCamera;
	private string rez2dKamera;
	private int trenutniNivo;
	public GameObject[] zaGasenje;
	public GameObject upaliti;
	private TouchScreenKeyboard keyboard;
		
	public TextMesh ime_karaktera_tekst;
	public TextMesh velicinaPande;
	private float Vreme;
	private string prethodnoIme;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public LevelKontroler levelKontroler;
	public KontrolaZvuka kojiZvuk;
	public Localization xmlParser;
	public TextMesh textVelicinePande;
	
	bool upaljenaTastatura;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnDisable(){
		string tempString = PlayerPrefs.GetString("ImeKaraktera","Emma");
				
		// Only an empty string is replaced here; a missing key already yields Emma through the
		// default.
		if(tempString.Length==0){
			PlayerPrefs.SetString("ImeKaraktera","Emma");
		}
		if(keyboard != null && keyboard.active){
			UgasiTastaturu();
		}
	}
	
	public void UgasiTastaturu(){
		keyboard.active = false;
	}
	
	string ime_kar = " ";
	
	void OnEnable () {
		
		TextMesh mali1 = GameObject.Find("UnlockOnLevelTitleText").GetComponent<TextMesh>();
			string language = PlayerPrefs.GetString("jezik","Engleski");
			// Only Arabic gets a title reshaped by ArabicFixer; every other language gets the same
			// fixed text.
			if(language =="Arapski"){
				mali1.text = ArabicSupport.ArabicFixer.Fix("معلومات المستوى "); 
			} else {
				mali1.text = "等级";
			}
		
		
		
		Debug.Log("ovo vrati");
		
		PodesiTekstVelicinePande();
		
		ime_kar = PlayerPrefs.GetString("ImeKaraktera","Emma");
		
			
		ime_karaktera_tekst.text = ime_kar;
		
		PodesiEkran();
	}
	
	
	private void PodesiTekstVelicinePande(){
		int[] jezikID = {161,162,163,164,165,166};
		int brojacPande = PlayerPrefs.GetInt("VelicinaPande",6);
		// VelicinaPande must be 1 to 6 to index the six text IDs; the default 6 picks ID 166.
		textVelicinePande.text = xmlParser.GetText2(jezikID[brojacPande-1]);
	}
	
	private void PodesiEkran(){
		RenderSettings.ambientLight = Color.white;
		
		levelKontroler.PodesiJezikLevelUpInfoEkrana();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					
				}
			}else {
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		} else if(Input.GetMouseButtonUp(0)){
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKameraUp){
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
		if(TouchScreenKeyboard.isSupported){
			if(keyboard != null){
				// Only names of 1 to 13 characters are taken; longer or empty input leaves the
				// label and the saved name as they were.
				if(keyboard.text.Length < 14 && keyboard.text.Length != 0){
					if(PlayerPrefs.GetString("jezik","Engleski")=="Arapski"){
						temp =ArabicSupport.ArabicFixer.Fix(keyboard.text);
						ime_karaktera_tekst.text = ArabicSupport.ArabicFixer.Fix(keyboard.text.ToString());
					}else {
						temp = keyboard.text;
						ime_karaktera_tekst.text = temp;
					}
					// The label text is what gets saved, so for Arabic the reshaped form goes into
					// PlayerPrefs.
					PlayerPrefs.SetString("ImeKaraktera",ime_karaktera_tekst.text);
					
				}
				
				
			}
		}
		
		
		}
		
		string temp = string.Empty;
		
		void UpaliTastaturu(){
		
			string tempString = PlayerPrefs.GetString("ImeKaraktera","Emma");
		
		
			// The keyboard opens with its input field hidden and prefilled with the saved name.
			TouchScreenKeyboard.hideInput = true;
			keyboard = TouchScreenKeyboard.Open(tempString,TouchScreenKeyboardType.Default,false,false,false,true);
		}
	

	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeLevelInfo"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		} else if(imeObjekta == "IzaberiImeDugme"){
			kojiZvuk.PustiZvuk(0);
			if(TouchScreenKeyboard.isSupported){
				UpaliTastaturu();
			}
		
			
		} else if(imeObjekta == "ShowAchivementsDugme"){
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("GooglePlay") != null){
				// Achievements are shown through GPlaySkripta on the GooglePlay object, and the
				// tap is ignored when that object is missing.
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PrikaziAchivmente();
			}
			
		}
	}
	
	private void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	string pom = string.Empty;
	
	string RaycastFunct2DCamera(Vector3 tach) {
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost){
			 
			return hit.transform.name;					
		}
		return string.Empty; 
   
	}
}
