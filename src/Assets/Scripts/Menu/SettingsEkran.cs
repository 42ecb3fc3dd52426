/*
 * A settings screen. On enable it reads the music and widget flags from PlayerPrefs and refreshes
 * the "off" markers. Clicks are matched by press and release raycasts on the HUD camera, as in the
 * other screens. Toggle buttons flip a flag, store it as 1 for on and 2 for off, and refresh the
 * markers. Other buttons swap this screen for a sub-screen, or hand over to kontrolaProtoka.
 * Escape returns to the previous room unless a Chartboost ad is up, in which case it asks
 * Komunikacija to dismiss it.
 */
using UnityEngine;

public class SettingsEkran : MonoBehaviour {

	/// <summary>
	/// These are static, so other scripts can read them; they are reloaded from PlayerPrefs on
	/// every enable.
	/// </summary>
	public static bool muzika = true;
	public static bool widget = true;

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	// podekrani podesavanja, vracaju se ovde sa UpaliSettings
	public GameObject howToEkran;
	public GameObject jezikEkran;
	public GameObject savePandsEkran;
	public GameObject saveGameEkran;
	public GameObject loadGameEkran;

	// oznake "iskljuceno" na dugmicima
	public GameObject muzikaIskljucena;
	public GameObject notifikacijeIskljucene;
	public GameObject widgetIskljucen;

	void OnEnable () {
		// A missing key defaults to 1 (on); any stored value other than 1, such as 2, counts as
		// off.
		muzika = PlayerPrefs.GetInt("MuzikaOn", 1) == 1;
		widget = PlayerPrefs.GetInt("WidgetOn", 1) == 1;
		PodesiDugmice();
	}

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
			// The click fires only if the release hits the same object as the press; a release on
			// empty space compares "" with the press name.
			if(rez2dKamera == rez2dKameraUp){
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}


	private void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "xDugmeSettings"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		} else if(imeObjekta == "MuzikaDugme"){
			kojiZvuk.PustiZvuk(0);
			PromeniMuziku();
		} else if(imeObjekta == "NotifikacijeDugme"){
			kojiZvuk.PustiZvuk(0);
			PromeniNotifikacije();
		} else if(imeObjekta == "WidgetDugme"){
			kojiZvuk.PustiZvuk(0);
			PromeniWidget();
		} else if(imeObjekta == "HowToPlayDugme"){
			kojiZvuk.PustiZvuk(0);
			UpaliPodekran(howToEkran);
		} else if(imeObjekta == "JeziciDugme"){
			kojiZvuk.PustiZvuk(0);
			UpaliPodekran(jezikEkran);
		} else if(imeObjekta == "LegalAndSupportDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliLeagalandSupport();
		} else if(imeObjekta == "SavePandsDugme"){
			kojiZvuk.PustiZvuk(0);
			UpaliPodekran(savePandsEkran);
		} else if(imeObjekta == "SaveGameDugme"){
			kojiZvuk.PustiZvuk(0);
			UpaliPodekran(saveGameEkran);
		} else if(imeObjekta == "LoadGameDugme"){
			kojiZvuk.PustiZvuk(0);
			UpaliPodekran(loadGameEkran);
		}
	}

	/// <summary>
	/// The sub-screen is shown and this screen hides itself, which also stops its Update until it
	/// is enabled again.
	/// </summary>
	private void UpaliPodekran(GameObject podekran){
		podekran.SetActive(true);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Besides storing the flag, this sets the global AudioListener.volume to 0 or 1. OnEnable only
	/// reads the flag and does not touch the volume.
	/// </summary>
	private void PromeniMuziku(){
		if(muzika){
			muzika = false;
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0;
		} else {
			muzika = true;
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1;
		}
		PodesiDugmice();
	}

	/// <summary>
	/// This flag lives on Komunikacija; "NotificationOn" is written here but not read in this
	/// class.
	/// </summary>
	private void PromeniNotifikacije(){
		if(Komunikacija.notifDozvojene){
			Komunikacija.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn", 2);
		} else {
			Komunikacija.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn", 1);
		}
		PodesiDugmice();
	}

	/// <summary>
	/// Only the flag and its pref change here; nothing else reacts in this class.
	/// </summary>
	private void PromeniWidget(){
		if(widget){
			widget = false;
			PlayerPrefs.SetInt("WidgetOn", 2);
		} else {
			widget = true;
			PlayerPrefs.SetInt("WidgetOn", 1);
		}
		PodesiDugmice();
	}

	/// <summary>
	/// Each "off" marker is visible exactly when its feature is off.
	/// </summary>
	private void PodesiDugmice(){
		muzikaIskljucena.SetActive(!muzika);
		notifikacijeIskljucene.SetActive(!Komunikacija.notifDozvojene);
		widgetIskljucen.SetActive(!widget);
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

	/// <summary>
	/// Holds the pressed button's name between press and release.
	/// </summary>
	string pom = string.Empty;

	string RaycastFunct2DCamera(Vector3 tach) {

		RaycastHit hit;
		// The ray is cast at most 30 units and ignored while a Chartboost ad is shown.
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost){

			return hit.transform.name;
		}
		return string.Empty;

	}
}
