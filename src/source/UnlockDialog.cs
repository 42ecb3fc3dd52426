/*
 * Drives a dialog that offers several ways to unlock the current picture: a video ad, subscribe,
 * like, follow, tweet and share. OnEnable hides mainCma and calls CheckVideo, which asks
 * Komunikacija about video ads and then lays out the buttons from PlayerPrefs keys. Taps go
 * through the same press/release raycast used by the other dialogs. The social actions write the
 * unlock keys at once and set a flag. When the app resumes, OnApplicationPause reads those flags
 * and opens the unlocked image through ScreensControl. Escape and close either return to screen 0
 * or reload the scene, depending on ScreensControl.nextImage.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using System;
using UnityEngine.SceneManagement;

public class UnlockDialog : MonoBehaviour {

    public GameObject mainCma;
    public Camera HudCamera;
    public Vector3[] ButtonsPosition;
    public Transform[] Buttons;
    public Vector3 startPosition;
    Komunikacija com;
    bool pageLike;
    bool twitterFollow;
    bool twitt;
    bool defaultShare;
    SoundControl soundCtrl;
    private string rez2dKamera = string.Empty;
    private string pom = string.Empty;
    public PaintControlLogic paintControl;
    public ScreensControl screenControl;
    public DialogsControl dialogCon;
    /// <summary>
    /// Counts the buttons laid out so far. Each button that takes its layout branch gets
    /// ButtonsPosition[activeNum] and moves the count on, so ButtonsPosition needs as many entries
    /// as buttons that can reach that branch.
    /// </summary>
    int activeNum;
    int inActiveNum;
    /// <summary>
    /// Set in Start, so resume events that arrive before Start has run are ignored.
    /// </summary>
    bool pause;
    public LibraryScreen libraryScreen;

    void Start() {
        pause = true;
    }

    void OnEnable() {
        // Hidden here and shown again in OnDisable, where it is null-checked.
        mainCma.SetActive(false);
        DialogsControl.dialogActive = true;
        if (GameObject.Find("Komunikacija") != null) {
            com = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (GameObject.Find("Sounds") != null) {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        CheckVideo();
    }

    void OnDisable() {
        if (mainCma != null) {
            mainCma.SetActive(true);
        }
        libraryScreen.AllowClick();
        DialogsControl.dialogActive = false;
    }

    void CheckVideo() {
        if (com != null) {
            // The check runs before the layout because SetUpDialog reads
            // Komunikacija.imaVideoReklame to decide whether the video button shows.
            com.ProveriVideoReklame("sss");
        }
        SetUpDialog();
    }

    /// <summary>
    /// Each of the six Buttons slots is skipped when its PlayerPrefs key exists; Facebook and
    /// Twitter slots are also skipped when ImaFacebook or ImaTwitter is missing. For example, with
    /// video ads available and no keys saved, Buttons[0] takes position 0 and Buttons[1] takes
    /// position 1.
    /// </summary>
    void SetUpDialog() {
        activeNum = 0;
        inActiveNum = 0;
        if (!Komunikacija.imaVideoReklame) {
            Buttons[0].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[0].gameObject.SetActive(true);
            Buttons[0].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
        if (PlayerPrefs.HasKey("emailSubscribe")) {
            Buttons[1].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[1].gameObject.SetActive(false);
            Buttons[1].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
        if (PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook")) {
            Buttons[2].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[2].gameObject.SetActive(false);
            Buttons[2].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
        if (PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter")) {
            Buttons[3].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[3].gameObject.SetActive(true);
            Buttons[3].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
        if (PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter")) {
            Buttons[4].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[4].gameObject.SetActive(true);
            Buttons[4].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
        if (PlayerPrefs.HasKey("Share")) {
            Buttons[5].gameObject.SetActive(false);
            inActiveNum++;
        } else {
            Buttons[5].gameObject.SetActive(true);
            Buttons[5].localPosition = ButtonsPosition[activeNum];
            activeNum++;
        }
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else if (!ScreensControl.nextImage) {
                dialogCon.TurnOffAllDialogs();
            } else {
                ScreensControl.nextImage = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
        if(Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string rez2dKameraUP = RaycastFunct2DCamera(Input.mousePosition);
            // The click counts only if press and release hit the same object; the animation reset
            // below always uses the name saved at press time.
            if (rez2dKamera == rez2dKameraUP) {
                ClickOn(rez2dKameraUP);
            }
            ButtonAnim(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// The else-if order matters because matching is by substring: the first name test that passes
    /// wins, and any name containing "Button" also plays sound 0.
    /// </summary>
    void ClickOn(string boxName) {
        if (boxName.Contains("Button")) {
            if(soundCtrl != null) {
                soundCtrl.PustiZvuk(0);
            }
        }
        Debug.Log(boxName.ToString());
        if (boxName.Contains("CloseButton")) {
            if (!ScreensControl.nextImage) {
                // Close switches to screen 0 normally, or clears nextImage and reloads the scene,
                // the same branching as Escape.
                screenControl.EnableScreen(0);
            } else {
                ScreensControl.nextImage = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        } else if (boxName.Contains("WatchVideoButton")) {
            if(com != null) {
                com.PustiVideoReklame("sss");
            }
        } else if (boxName.Contains("LikeCPButton")) {
            pageLike = true;
            if (com != null) {
                com.RazneFunkcije("CallFBLikePage");
            }
            // The picture is marked unlocked under "unlocked" plus the texture number (textureNum
            // 7 gives "unlocked7"). The action key is saved too, so SetUpDialog hides this button
            // next time.
            PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");
            PlayerPrefs.SetString("LikeCompany", "sss");
        } else if (boxName.Contains("FollowButton")) {
            twitterFollow = true;
            if (com != null) {
                com.RazneFunkcije("CallFollowOnTwitter");
            }
            PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");
            PlayerPrefs.SetString("FollowOnTwitter", "sss");
        } else if (boxName.Contains("TwittButton")) {
            twitt = true;
            if (com != null) {
                com.RazneFunkcije("CallTweet");
            }
            PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");
            PlayerPrefs.SetString("Tweet", "sss");
        } else if (boxName.Contains("SubscribeButton")) {
            // Subscribe only opens screen 4 and writes no key here.
            screenControl.EnableScreen(4);
        } else if (boxName.Contains("DefaultShareButton")) {
            defaultShare = true;
            if (com != null) {
                com.RazneFunkcije("CallShareGame");
            }
            PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum.ToString(), "sss");
            PlayerPrefs.SetString("Share", "sss");
        }
    }

    void OnApplicationPause(bool paused) {
        if (pause) {
            Debug.Log("OnApplicationPause UnlockDialog " + paused);
            // Only a resume acts. CheckVideo rebuilds the layout, then just the first set flag, in
            // the order like, follow, tweet, share, is cleared and handled; any later flag waits
            // for the next resume.
            if (!paused) {
                CheckVideo();
                if (pageLike) {
                    pageLike = false;
                    AfterOnResume();
                } else if (twitterFollow) {
                    twitterFollow = false;
                    AfterOnResume();
                } else if (twitt) {
                    twitt = false;
                    AfterOnResume();
                } else if (defaultShare) {
                    defaultShare = false;
                    AfterOnResume();
                }
            }
        }
    }
    void AfterOnResume() {
        // The image is opened either as the next image, after clearing nextImage, or from the
        // library. The achievement counter is then told about the unlock if brojacAchivement
        // exists.
        if (ScreensControl.nextImage) {
            Debug.Log("Open NEXT image AfterOnResume " + ScreensControl.nextImage);
            ScreensControl.nextImage = false;
            screenControl.OpenNextImage();
        } else {
            screenControl.OpenImageFromLibrary();
        }
        if (GameObject.Find("brojacAchivement") != null) {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
        }
    }
    void ButtonAnim(string arg, int on) {
        if (on == 0) {
            // The pressed name is stored so the release branch animates the same object, whatever
            // ButtonAnim receives as arg on release.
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
        // The ray reaches 30 units. While the Chartboost flag is set, it returns an empty name, so
        // taps do nothing.
        if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }
}
