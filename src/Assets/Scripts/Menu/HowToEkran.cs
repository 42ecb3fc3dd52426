/*
 * Drives the how-to-play screen from mouse input on the HUD camera. A press raycasts for a named
 * object and animates it, and a release on the same object runs its action. Escape either asks the
 * Komunikacija object to dismiss its overlay or goes back to settings.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour {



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
				// Settings are not opened while an object named 2ToTiredDialog is in the scene.
				if(GameObject.Find("2ToTiredDialog")==null)
					kontrolaProtoka.UpaliSettings();
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		} else if(Input.GetMouseButtonUp(0)){
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// A click counts only when press and release hit the same object name; two empty names
			// also match, but no branch acts on an empty name.
			if(rez2dKamera == rez2dKameraUp){
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeHowToPlay"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		} else if(imeObjekta == "TutorijalDugme"){
			Debug.Log("TutorijalDugme");
			kojiZvuk.PustiZvuk(0);
			// Clears the shared notifications flag before loading scene index 22.
			Komunikacija.moguNotifikacije = false;
		
			Application.LoadLevel(22);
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
