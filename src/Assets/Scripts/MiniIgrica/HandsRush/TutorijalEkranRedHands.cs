/*
 * Runs a tutorial screen. It plays a looping sound, shows the Arabic or the normal layout for the
 * saved language, and handles button taps. A tap is a press and a release over the same object,
 * found by a ray from the HUD camera; that object's Animator shows a pressed state until release.
 * The close button or Escape calls UpaliEkran(0), unless Komunikacija.Chartboost is set: then
 * Escape sends SkloniChartboost instead and raycasts return empty names.
 */
using UnityEngine;

public class TutorijalEkranRedHands : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public kontrolerEkrana upaliEkran;
	public kontrolaZvukaRedHands pustiZvuk;
	public GameObject normal;
	public GameObject arab;
	private string pom = string.Empty;
	// Use this for initialization
	void Start () {
		if (pustiZvuk != null)
		{
			pustiZvuk.PustiLoop(2);
		}
		
	}
	
	void OnEnable()  {
		string jezik = PlayerPrefs.GetString("jezik" , "Engleski");
		if (jezik == "Arapski")
		{
         arab.SetActive(true);
		}
		else
		{
			normal.SetActive(true);
		}
	}
	
	void OnDisable(){
		
	}
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera , 0);
		}	else if (Input.GetMouseButtonUp(0)){
			string rez3 = RaycastFunct(Input.mousePosition);
			// Two empty results also match, so a press and a release over nothing still reach
			// KlikNaObjekat and play the click sound.
			if (rez2dKamera == rez3)
			{
				KlikNaObjekat(rez3);
			}
			
			AnimacijaDugmeta(rez2dKamera , 1);
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				upaliEkran.UpaliEkran(0);
			}
		}

	}

	private void KlikNaObjekat(string imeObjekta){
		if (pustiZvuk != null){
			pustiZvuk.PustiZvuk(1);
		}
		if (imeObjekta == "xDugmeTutEkran"){
			upaliEkran.UpaliEkran(0);
		}
	}
	
	private void AnimacijaDugmeta(string arg , int on){
		if (on == 0){
			

				pom = arg;
				if (GameObject.Find(pom) != null){
					if (GameObject.Find(pom).GetComponent<Animator>() != null)
						GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto" , true);
				}
			
			
		}else if (GameObject.Find(pom) != null){
			if (GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto" , false);
		}
	}

	private string RaycastFunct(Vector3 tach){
		RaycastHit dodirKamSandbox;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out dodirKamSandbox, 30)){
			if (!Komunikacija.Chartboost)
			return (dodirKamSandbox.transform.name);
			else
				return string.Empty;
		} else {
			return string.Empty;
		}
	}
	
}
