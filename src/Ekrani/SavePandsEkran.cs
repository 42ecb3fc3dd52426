/*
 * Runs a small screen with a close button and an external link. A tap counts when the press and
 * release raycasts hit the same object, with no timing or lock. Escape or the close button returns
 * to settings, but Escape first dismisses the overlay flagged by Komunikacija.Chartboost when that
 * flag is set.
 */
using UnityEngine;

public class SavePandsEkran : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    string pom = string.Empty;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if(GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            kontrolaProtoka.UpaliSettings();
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            // Unlike the privacy screen, no time limit applies, so a long hold still clicks if
            // released on the same object.
            if (rez2dKamera == pom)
            {
                    KlikNa2DObjekat(pom);
                
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}
    /// <summary>
    /// Names other than the close button and linkPanda are ignored; the link opens in the system
    /// browser.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeSavePands")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "linkPanda")
            Application.OpenURL("https://www.wwf.or.jp/");
    }
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    /// <summary>
    /// Returns the name of the first collider within 30 units, or an empty string on a miss or
    /// while the Chartboost flag is set.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2, out hit, 30) && !Komunikacija.Chartboost)
            return hit.transform.name;
        return string.Empty;
    }
}
