/*
 * Shows a scrollable grid of flags for choosing the game language. A drag moves sliderHolder up
 * and down within fixed bounds. A quick tap on a JezikDugme object recolors the flags and frames,
 * saves the choice to PlayerPrefs, switches Localization and, a moment later, tells SetAllElements
 * to refresh. On enable the saved language is read back so the marker and highlight match it.
 */
using UnityEngine;
using System.Collections;
using System;
using ArabicSupport;
public class JezikEkran : MonoBehaviour {

	
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Never assigned here, so the lower drag bound stays 0.
	/// </summary>
	private float granicaDole;
	private float granicaGore = 3.41496f;
	Vector3 pocetnaMis;
	
	public Camera HudCamera;
	float vremeKlika;
	string rez2dKamera;
	
	public Localization JezikSkripta;
	public KontrolaZvuka kojiZvuk;
	
	public static int brojJezika;
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	public GameObject[] okvirIkonica;
	public Color Providna;
	public Color Neprovidna;
	
	
	
	/// <summary>
	/// The index order must match zastaveDrzava, okvirIkonica and the number at the end of each
	/// JezikDugme button name.
	/// </summary>
	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski",
						"Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski",
						"Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	
	string prethodniJezik = string.Empty;
	
	
	void Start () {
		// Walks a fixed child path down to one TextMesh and reshapes its text with ArabicFixer
		// once, so this path must stay in step with the screen's hierarchy.
		TextMesh tm = transform.GetChild(0).FindChild("ZastaveSveSlider").GetChild(2).GetChild(1).GetChild(2).GetComponent<TextMesh>();
		if(tm != null){
			tm.text = ArabicFixer.Fix(tm.text);  
		} else {Debug.Log("GRESSSSSSSSSSKKKKKKKAAAAAAA");}
	}
	
	void OnEnable () {
		ProveriJezik();
		
	}
	
	private void ProveriJezik() {
		string temp = PlayerPrefs.GetString("jezik","Engleski");
		int k= -1;
		// Both loops run over zastaveDrzava, so that array must not be longer than ImenaLok. If
		// the saved key matches no name, k stays -1 and every flag is drawn transparent.
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(ImenaLok[i]==temp){
				k=i;
				prethodniJezik = ImenaLok[i];
			}
		}
		
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(i==k){
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// Parents the marker to the chosen flag as well as moving it there.
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}else{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
	}
	
	
	private void PromeniJezik(int jezikBroj){
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(i==jezikBroj){
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}else{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		
		PlayerPrefs.SetString("jezik",ImenaLok[jezikBroj]);
		PlayerPrefs.SetString("language",ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: "+ImenaLok[jezikBroj]);
		
		JezikSkripta.ChangeLanguage(ImenaLok[jezikBroj]);
		
		
		StartCoroutine("PosaljiDalje");
	}
	
	/// <summary>
	/// Waits for the end of the frame and then another 0.1 s, so SetAllElements is told only after
	/// ChangeLanguage has run; the message needs no receiver.
	/// </summary>
	IEnumerator PosaljiDalje(){
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("SetAllElements").SendMessage("JezikJePromenjen",SendMessageOptions.DontRequireReceiver);
	}
	
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					
				}
			}else {
				kontrolaProtoka.UpaliSettings();
			}
		}
		
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);	
			vremeKlika = Time.time;
		} else if(Input.GetMouseButton(0)){
			Vector3 trenutnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			float deltaPomeraj = trenutnaMis.y-pocetnaMis.y;
			// The slider follows the pointer's world-space y offset from the press. For example,
			// starting at 1 and dragging up 3 gives 4, which is clamped to 3.41496.
			float kraj = Mathf.Clamp(pocetnaSlider.y+deltaPomeraj,granicaDole,granicaGore);
			
			sliderHolder.localPosition= new Vector3(sliderHolder.localPosition.x,kraj,sliderHolder.localPosition.z);
		} else if(Input.GetMouseButtonUp(0)){
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// A release counts as a tap only within 0.2 s of the press on the same object, so a
			// drag that ends on a flag does not change the language.
			if(rez2dKamera == rez2dKameraUp && Time.time-vremeKlika<0.2f){
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta.Contains("JezikDugme")){
			kojiZvuk.PustiZvuk(0);
			// JezikDugme is 10 characters, so JezikDugme7 yields 7 as the ImenaLok index;
			// Int32.Parse throws if the suffix is not a number.
			string broj = imeObjekta.Substring(10);
			int a = Int32.Parse(broj);
			Debug.Log("Prethodni Jezik je "+prethodniJezik);
			Debug.Log("Kliknuti Jezik je "+ImenaLok[a]);
			// Tapping the language that is already active only plays the sound.
			if(ImenaLok[a]!=prethodniJezik){
				prethodniJezik = ImenaLok[a];
				PromeniJezik(a);
			}
		}else if(imeObjekta == "xDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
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
