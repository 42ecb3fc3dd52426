/*
 * Shows the share screen for a finished picture. A press and release on the same object name under
 * HudCamera either shares the saved image through CommunicationColoringPages or goes back to the
 * library. Escape also goes back.
 */
using UnityEngine;

// Ekran za share (screens[2]): deli gotovu sliku (Finished/Photo<ImageNumForShare>.png) ili se vraca u biblioteku.
public class ShareScreen : MonoBehaviour {

    public Camera HudCamera;
    public PaintScreen paintScreen;
    CommunicationColoringPages com;
    SoundControl soundCtrl;
    string rez2dKamera = string.Empty;

    /// <summary>
    /// Looked up again on each enable. Either may stay null, which only turns off the sound or the
    /// sharing.
    /// </summary>
    void OnEnable() {
        if (GameObject.Find("CommunicationColoringPages") != null) {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null) {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            paintScreen.ContinueToLibraryScren();
        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // A tap counts only when press and release hit the same name. Two misses give equal
            // empty strings and do nothing.
            if (rez2dKamera == rez2dKameraUp) {
                ClickOn(rez2dKameraUp);
            }
        }
    }

    void ClickOn(string boxName) {
        // Any name containing Button plays the click sound, even one with no action below.
        if (boxName.Contains("Button") && soundCtrl != null) {
            soundCtrl.PustiZvuk(0);
        }
        if (boxName == "ShareImageButton") {
            if (com != null) {
                com.DefaultImageShare(Application.persistentDataPath + "/Finished/Photo" + PlayerPrefs.GetInt("ImageNumForShare") + ".png");
            }
        } else if (boxName == "BackButton") {
            paintScreen.ContinueToLibraryScren();
        }
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // While Komunikacija.Chartboost is set, every hit is ignored and no tap can match a
        // button.
        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
