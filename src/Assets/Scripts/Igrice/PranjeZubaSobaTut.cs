/*
 * Handles the toothbrushing screen's buttons: while enabled it stops all sounds and hides every
 * object in DugmiciUgasiti, showing them again on disable. Escape (when the Komunikacija flag is
 * clear) or a click on CloseDugme re-shows them and sets PalimKupatiloPoslePranjaZuba; only the
 * click also switches to the bathroom.
 */
using UnityEngine;

public class PranjeZubaSobaTut : MonoBehaviour {

	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;


	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public GameObject[] DugmiciUgasiti;
	private string pom = string.Empty ;
	private string rez2dKamera;
	/// <summary>
	/// Static, so shared by all instances; this class only ever sets it to true.
	/// </summary>
	public static bool PalimKupatiloPoslePranjaZuba = false;
	
	void OnEnable () {
		kojiZvuk.ZaustaviSveZvuke();
		for(int i = 0 ; i < DugmiciUgasiti.Length ; i ++){
			DugmiciUgasiti[i].SetActive(false);
		}
	}

	void OnDisable () {
		for(int i = 0 ; i < DugmiciUgasiti.Length ; i ++){
			DugmiciUgasiti[i].SetActive(true);
		}
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage(("SkloniChartboost"));
				}
			}else{
				for(int i = 0 ; i < DugmiciUgasiti.Length ; i ++){
					DugmiciUgasiti[i].SetActive(true);
				}
				PalimKupatiloPoslePranjaZuba = true;
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera ,0);
		}else if(Input.GetMouseButtonUp(0)){
			string rezPom = RaycastFunct2DCamera(Input.mousePosition);
			// Only objects whose name contains "Dugme" count, and only when press and release land
			// on the same one.
			if(rezPom.Contains("Dugme")){
				if(rez2dKamera == rezPom){
					KlikNa2DObjekat(rezPom);
				}
			}
			AnimacijaDugmeta(rez2dKamera ,1);
		}
	}

	void KlikNa2DObjekat (string imeObjekta){
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta == "CloseDugme"){
			for(int i = 0 ; i < DugmiciUgasiti.Length ; i ++){
					DugmiciUgasiti[i].SetActive(true);
				}
			PalimKupatiloPoslePranjaZuba = true;
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}
	}

	/// <summary>
	/// Press stores the name and sets dugmePritisnuto; release clears it on the stored object,
	/// whatever the release hit.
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

	//----------------- Colider Functions HUD kamera
	private string RaycastFunct2DCamera(Vector3 tach){
		// Empty string when nothing within 30 units is hit or the Komunikacija flag is set.
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost ){
			return	hit.transform.name ;
		}else{
			return string.Empty;
		}
	}

}
