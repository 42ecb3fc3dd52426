/*
 * Lets the player name their character with the touch keyboard, showing the name on a TextMesh and
 * saving it under "ImeKaraktera" while it is typed. Enabling the object hides kontrolaAnimacije
 * and opens the keyboard with the saved name filled in. Escape, the x button or OK leave the
 * screen. The first time, this sets the "PrikazaoReward" flag and shows the reward dialog. After
 * that, it picks the next scene from the saved size "VelicinaPande" and turns on the loader. A
 * click counts only when press and release hit the same object, and a button sound plays before it
 * acts.
 */
using UnityEngine;
using System.Collections;

public class NameYourPat : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public GameObject kontrolaAnimacije;
	TouchScreenKeyboard keyboard;
	public TextMesh imeSlonaTXT;
	string imeSlona = "小喵咪";
	public KontrolaZvuka zvuk;
	Komunikacija kom;
	public GameObject loader;
	public GameObject RewardDijalog;

	void OnEnable(){
		// In test mode the flag is cleared, so the reward dialog appears again on every visit.
		if (Komunikacija.test) {
			PlayerPrefs.DeleteKey ("PrikazaoReward");
		}
		kontrolaAnimacije.SetActive (false);
		UpaliTastaturu ();
	}
	void UpaliTastaturu(){
		imeSlona = PlayerPrefs.GetString ("ImeKaraktera", "小喵咪");
		imeSlonaTXT.text = imeSlona.ToString ();
		// This hides the platform's input field above the keyboard, so the name is seen only on
		// imeSlonaTXT.
		TouchScreenKeyboard.hideInput = true;
		keyboard = TouchScreenKeyboard.Open (imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);
		if (!keyboard.active) {
			Debug.Log ("aktivira keyboardddddddddddd");
			keyboard.active = true;
		}
	}
	/// <summary>
	/// Ugasi tastaturu na uredji.
	/// </summary>
	public void UgasiTastaturu(){
			// This expects UpaliTastaturu to have opened the keyboard already; Update checks for
			// null before it calls here.
			keyboard.active = false;
	}
	void Update(){
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if ( keyboard != null && keyboard.active) {
				UgasiTastaturu ();
			}
			if (!PlayerPrefs.HasKey("PrikazaoReward")) {
				PlayerPrefs.SetString ("PrikazaoReward", "sadsa");
				if (RewardDijalog != null) {
					RewardDijalog.SetActive (true);
				}
				this.gameObject.SetActive (false);
			} else {
				// With no saved size the default 6 is used, which leads to scene 2; saved sizes
				// below 4, for example 3, lead to scene 24.
				int velicina = PlayerPrefs.GetInt ("VelicinaPande", 6);
				if (velicina < 4) {
					BeetweenScenesManager.sceneToLoad = 24;
				} else {
					BeetweenScenesManager.sceneToLoad = 2;
				}
				loader.SetActive (true);
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{  // gledaj raycastove jel nije isti kao pri pressu
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rez2dKamera2)
			{ // AKO JESTE STAVI ZA OBJEKAT  - OMOGUCI DA SE MOZE PRECI SA TUCEM
				KlikNa2DObjekat(rez2dKamera2);
			}
		}
		if (TouchScreenKeyboard.isSupported && keyboard != null) {
			// Names of 1 to 13 characters are shown and saved. When the "language" setting is
			// "Arapski", the name is reshaped first.
			if (keyboard.text.Length < 14 && keyboard.text.Length>0) {
				if (PlayerPrefs.GetString ("language") == "Arapski") {
					imeSlonaTXT.text = ArabicSupport.ArabicFixer.Fix (keyboard.text);
					imeSlona = ArabicSupport.ArabicFixer.Fix (keyboard.text.ToString ());
				} else {
					imeSlonaTXT.text = keyboard.text;
					imeSlona = keyboard.text.ToString ();
				}
				PlayerPrefs.SetString ("ImeKaraktera", imeSlona);
			} else if (keyboard.text.Length > 0) {
				imeSlona = keyboard.text.ToString ().Substring (0, 13);
				PlayerPrefs.SetString ("ImeKaraktera", imeSlona);
			}
			// Empty input puts the default name back on the label and in PlayerPrefs.
			if (keyboard.text.Length<=0) {
				imeSlonaTXT.text = "小喵咪";
				PlayerPrefs.SetString ("ImeKaraktera", "小喵咪");
			}
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		zvuk.PustiZvuk (0);
		// The 0.1 s delay in the coroutine lets the button sound start before the screen is hidden
		// or the loader starts.
		StartCoroutine ("SacekajZbogZvukaDugmeta",imeObjekta);
	}
	IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta){
		yield return new WaitForSeconds (0.1f);
		// The x and OK buttons share the same exit logic. OK also closes the keyboard first.
		if (imeObjekta == "xDugme") {
			if (!PlayerPrefs.HasKey("PrikazaoReward")) {
				PlayerPrefs.SetString ("PrikazaoReward", "sadsa");
				this.gameObject.SetActive (false);
				if (RewardDijalog != null) {
					RewardDijalog.SetActive (true);
				}
			} else {
			
			int velicina = PlayerPrefs.GetInt ("VelicinaPande",6);
			if (velicina < 4) {
				BeetweenScenesManager.sceneToLoad = 24;
			} else {
				BeetweenScenesManager.sceneToLoad = 2;
			}
			loader.SetActive (true);
			}// da ne bi propalo kad se one vrati
			}
		else if (imeObjekta == "OkDugme") {
			UgasiTastaturu ();
			if (!PlayerPrefs.HasKey("PrikazaoReward")) {
				PlayerPrefs.SetString ("PrikazaoReward", "sadsa");
				this.gameObject.SetActive (false);
				if (RewardDijalog != null) {
					RewardDijalog.SetActive (true);
				}
			} else {
				
			int velicina = PlayerPrefs.GetInt ("VelicinaPande",6);
			if (velicina < 4) {
				BeetweenScenesManager.sceneToLoad = 24;
			} else {
				BeetweenScenesManager.sceneToLoad = 2;
			}// da ne bi propalo kad se one vrati
			loader.SetActive (true);
			}
		} else if (imeObjekta == "EditDugme" && TouchScreenKeyboard.isSupported) {
			UpaliTastaturu ();
		}
	}
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// While Komunikacija.Chartboost is true this returns an empty string. Press and release
		// then match as empty, which matches no button.
		if(Physics.Raycast(ray, out hit, 30) == true && Komunikacija.Chartboost == false)
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
