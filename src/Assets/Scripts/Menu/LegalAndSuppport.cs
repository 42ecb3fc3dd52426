/*
 * Runs the legal-and-support menu from HUD-camera raycasts. A press animates the touched button,
 * and a release on that same button runs its action. Escape goes back to settings, unless
 * Komunikacija.Chartboost is set, in which case Komunikacija is asked to hide it.
 */
using UnityEngine;
public class LegalAndSuppport : MonoBehaviour {

	
	
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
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
		} else if(Input.GetMouseButtonUp(0)){
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKameraUp){
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeLegalAndSupport"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		} else if(imeObjekta == "FAQDugme"){
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null){
				// The FAQ and privacy pages are requested by name through RazneFunkcije on
				// Komunikacija, and the tap is skipped if that object is absent.
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","OtvoriFaq");
			}
		} else if(imeObjekta == "PrivacyDugme"){
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PrivacyPolicy");
			}
		} else if(imeObjekta == "CreditsDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliCredits();
		}
	}
	
	
	/// <summary>
	/// The pressed name is kept in pom on press, so the release clears the animation on that same
	/// button even if the pointer has moved off it.
	/// </summary>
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
		// Returns the name of the first collider within 30 units, or empty when nothing is hit or
		// Komunikacija.Chartboost is set; while that flag is on, no button reacts.
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost){
			 
			return hit.transform.name;					
		}
		return string.Empty; 
   
	}
}
