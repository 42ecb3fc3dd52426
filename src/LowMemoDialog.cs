/*
 * Runs a dialog that anyone can close with a tap. While enabled, it keeps
 * DialogsControl.dialogActive set and logs one analytics event through CommunicationColoringPages
 * when that object exists. Update casts a ray from the HUD camera on press and again on release,
 * and animates the pressed object. It calls ClickOn only when both rays hit the same object, and
 * the close and OK buttons both hand off to dialogCon to turn every dialog off.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class LowMemoDialog : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera = string.Empty;
    /// <summary>
    /// Holds the name of the object hit on press, so the release step resets that same object's
    /// animator even if the pointer has moved away.
    /// </summary>
    private string pom = string.Empty;
    CommunicationColoringPages com;
    SoundControl soundCtrl;
    public DialogsControl dialogCon;

    void OnEnable() {
        // Set here and cleared in OnDisable, so the flag follows this dialog's enabled state.
        DialogsControl.dialogActive = true;
        if (GameObject.Find("CommunicationColoringPages") != null) {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
        if (GameObject.Find("Sounds") != null) {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        if (com != null) {
            com.LogFlurryEvent("LowMemoryDialog");
        }
    }

    void OnDisable() {
        DialogsControl.dialogActive = false;
    }

    void Start() {
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // While the Chartboost flag is set, Escape asks Komunikacija to hide that overlay
            // instead of closing the dialogs.
            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                dialogCon.TurnOffAllDialogs();
            }
        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUP = RaycastFunct2DCamera(Input.mousePosition);
            // A press that slides onto another object fails this test and counts as no click. If
            // both names are empty they match, but ClickOn then does nothing, because an empty
            // name holds no button text.
            if (rez2dKamera == rez2dKameraUP) {
                ClickOn(rez2dKameraUP);
            }
            ButtonAnim(rez2dKamera, 1);
        }
    }

    void ClickOn(string boxName) {
        // Names are matched by substring, so any name containing "Button" plays sound 0, and that
        // includes CloseButton and OkButton.
        if (boxName.Contains("Button")) {
            if(soundCtrl != null) {
                soundCtrl.PustiZvuk(0);
            }
        }
        if (boxName.Contains("CloseButton")) {
            dialogCon.TurnOffAllDialogs();
        } else if (boxName.Contains("OkButton")) {
            dialogCon.TurnOffAllDialogs();
        }
    }

    void ButtonAnim(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if(GameObject.Find(pom) != null) {
                if(GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
                }
            }
        } else {
            if(GameObject.Find(pom) != null) {
                if(GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
                }
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Hits farther than 30 units are missed. While the Chartboost flag is set, every hit is
        // dropped and an empty name comes back, so no button reacts.
        if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }
    
}
