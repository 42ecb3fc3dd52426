/*
 * Toggles game sound with a button found by raycasting from Camera.main. A click counts only when
 * press and release hit the same name and that name is SoundOnOffDugme. The MuzikaOn preference
 * holds the state (1 on, 2 off, default 1). Toggling writes the preference, sets
 * AudioListener.volume and SettingsEkran.muzika, and SetUpButtonLook shows SoundOFFLabel while
 * sound is off.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour {

	public GameObject SoundOFFLabel;
    string rez2dKamera;

	void Start() {
		// The static field points to whichever instance ran Start last.
		soundButtonInstance=gameObject;
	}

	public static GameObject soundButtonInstance;

	// Use this for initialization
    void OnEnable () {
        SetUpButtonLook ();
    }

    void Update(){
        if (Input.GetMouseButtonDown (0)) {
            rez2dKamera= RaycastFunct2DCamera (Input.mousePosition);
        }else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);
            if (rez2dKamera == rez2dKameraUp) {
                KlikNa2DObjekat (rez2dKameraUp);
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta){
        if (imeObjekta == "SoundOnOffDugme") {
            SoundButtonClicked();
        }
    }
	
	void SetUpButtonLook () {
		
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			SoundOFFLabel.SetActive(false);
		} else {
			SoundOFFLabel.SetActive(true);
		}
		
	}
	
	public void SoundButtonClicked(){
		Debug.Log ("SoundButtonClicked");
		if (PlayerPrefs.GetInt ("MuzikaOn",1) == 1) {
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume = 0;
			SettingsEkran.muzika = false;
		} else {
            PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume = 1;
			SettingsEkran.muzika = true;
		}
		
		SetUpButtonLook ();
	}

    private string RaycastFunct2DCamera(Vector3 tach){
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);

        if (Physics.Raycast (ray, out hit, 30)) {
            if (!Komunikacija.Chartboost) {
                return hit.transform.name;
            }
        }
        return string.Empty;
    }







}
