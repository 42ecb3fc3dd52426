/*
 * Runs the revive prompt. While it is active it sets the shared dialogActive flag. It handles
 * Escape and pointer clicks on HUD buttons found by raycast. It either shows game over or asks the
 * Komunikacija object to play a video, and when the video completes, MainController revives the
 * game and the dialog hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveDialog : MonoBehaviour
{
    public Camera HudCamera;
    public DialogsControl dialogCon;
    Komunikacija communication;
    public MainController mainControll;

    public SoundControl soundCtrl;

    void OnEnable()
    {

        DialogsControl.dialogActive = true;
        // Komunikacija may not exist in the scene, and then communication stays null and revive
        // requests do nothing.
        if (GameObject.Find("Komunikacija") != null)
        {
            communication = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    void ShowGameOverScreen()
    {

        mainControll.ShowGameOver();
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        DialogsControl.dialogActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the static flag on Komunikacija is set, Escape is forwarded to that object
            // instead of closing the dialog.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                ShowGameOverScreen();
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            // Records the name of the object pressed so the release can be checked against it.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            var s1 = RaycastFunct2DCamera(Input.mousePosition);
            // A click counts only when press and release hit the same object. Both are empty when
            // nothing was hit, and ClickOn then matches no button.
            if (rez2dKamera == s1)
            {
                ClickOn(s1);
            }
            // The release always clears the pressed animation, even when the click does not count.
            ButtonAnim(rez2dKamera, 1);
        }
    }




    string rez2dKamera = string.Empty;
    void ClickOn(string boxName)
    {
        Debug.Log(boxName);

        // Both NoDugme and YesDugme contain "Dugme", so either one plays the button sound before
        // its action.
        if (boxName.Contains("Dugme"))
        {
            soundCtrl.PustiZvuk(0);
        }

        if (boxName.Contains("NoDugme"))
        {
            ShowGameOverScreen();
        }
        else if (boxName.Contains("YesDugme"))
        {
            ReviveButtonClicked();
        }
    }


    /// <summary>
    /// Only asks for the video. Reviving happens in VideoCompleted or SuccesfullyRevived.
    /// </summary>
    public void ReviveButtonClicked()
    {
        if (communication != null)
        {

            communication.PustiVideoReklame("minigames");
        }
    }

    /// <summary>
    /// The string argument is ignored.
    /// </summary>
    public void VideoCompleted(string pom)
    {
        SuccesfullyRevived("video");
    }

    public void SuccesfullyRevived(string arg)
    {
        mainControll.ReviveTheGame();
        gameObject.SetActive(false);
    }


    #region animations
    string pom = string.Empty;
    void ButtonAnim(string arg, int on)
    {
        if (on == 0)
        {
            // The pressed name is kept so the release clears the same button's animator.
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    #endregion
    #region raycast impl
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // Returns the hit object's name within 30 units. It returns empty while the Komunikacija
        // flag is set, which blocks every button.
        if ((Physics.Raycast(ray, out hit, 30)) && (!Komunikacija.Chartboost))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    #endregion
}
