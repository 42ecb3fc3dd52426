/*
 * Runs a confirmation dialog on a HUD camera. While the dialog is enabled it hides the main camera
 * and raises the shared DialogsControl.dialogActive flag, and it restores both when disabled. Taps
 * are resolved by raycasting from the HUD camera: a press records the hit object's name and plays
 * its press animation, and a release counts as a click only when it lands on the same object. Yes
 * closes every dialog and resets the painting through PaintScreen, while Close and No only close
 * the dialogs.
 */
using UnityEngine;

public class AreYouSureDialog : MonoBehaviour
{
    public Camera HudCamera;
    CommunicationColoringPages com;
    public DialogsControl dialogCon;
    public PaintScreen paintScreen;
    public GameObject mainCam;
    SoundControl soundCtrl;
    string rez2dKamera = string.Empty;
    string pom = string.Empty;

    void OnEnable()
    {
        mainCam.SetActive(false);
        DialogsControl.dialogActive = true;

        // The sound and communication objects are looked up on every enable and stay null when
        // absent, so each use below checks for them.
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }

        if(GameObject.Find("Sounds")!=null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }

     }

    void OnDisable()
    {
        mainCam.SetActive(true);
        DialogsControl.dialogActive = false;
    }

    void Start()
    {

    }

    void Update()
    {

        // Back/Escape first dismisses a visible Chartboost screen. Only when none is shown does it
        // close the dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost) // ako je sraknut chartboost sa ekrana 
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                dialogCon.TurnOffAllDialogs();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string tempRez = RaycastFunct2DCamera(Input.mousePosition);
            // The names must match between press and release, so dragging off a button cancels the
            // click. A miss yields an empty name, which matches another miss but triggers nothing
            // in ClickOn.
            if (rez2dKamera == tempRez)
            {
                ClickOn(tempRez);
            }
            ButtonAnim(rez2dKamera, 1);
        }
    }


    void ClickOn(string boxName)
    {

        // Matching uses Contains, so any hit whose name includes "Button" plays sound 0, even one
        // not handled below.
        if (boxName.Contains("Button") && soundCtrl != null)
        {
            soundCtrl.PustiZvuk(0);
        }


        if (boxName.Contains("CloseButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
        else if (boxName.Contains("YesButton"))
        {
            dialogCon.TurnOffAllDialogs();
            paintScreen.ResetImageFromDialog();
        }
        else if (boxName.Contains("NoButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }


    }


    void ButtonAnim(string arg, int on)
    {
        // The release branch ignores arg and un-presses the name stored at press time, so the
        // button that went down is the one released.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
                }
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
                }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        // Only hits within 30 units count. While Chartboost is shown, every tap yields an empty
        // name.
        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
