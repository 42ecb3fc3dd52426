/*
 * Runs the privacy screen: a vertically draggable list plus tappable entries. A press records the
 * hit object, the slider position, the pointer world position and the time. Holding moves the
 * slider by the pointer's vertical travel, clamped to its range. A release counts as a tap only if
 * it hits the same object within 0.15 seconds, so drags don't open links. Escape and the close
 * button return to the legal and support screen, or Escape dismisses the overlay flagged by
 * Komunikacija.Chartboost.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour {
    public Camera HudCamera;
    string rez2dKamera;
    
    public Transform sliderHolder;

    Vector3 pocetnaSlider;
    /// <summary>
    /// Lower scroll bound; it is never assigned here, so it stays 0, giving a range of 0 to 31.
    /// </summary>
    float granicaDole;
    float granicaGore = 31;


    Vector3 pocetnaMis;
    float vremeKlika;

    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    string pom = string.Empty;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // When Komunikacija.Chartboost is set, Escape only dismisses that overlay; otherwise it
        // leaves the screen.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if(GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
                kontrolaProtoka.UpaliLeagalandSupport();
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // Start values for the drag: later frames add the pointer's vertical world delta to
            // this slider y.
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButton(0))
        {
            Vector3 VeceMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            // E.g. slider at 10 and pointer moved up 25 world units: 35 clamps to 31.
            float pomeranje = VeceMis.y - pocetnaMis.y;
            float novoPomeranje = Mathf.Clamp(pocetnaSlider.y + pomeranje, granicaDole, granicaGore);
            
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, novoPomeranje, sliderHolder.localPosition.z);
            
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            // A release more than 0.15 seconds after the press is treated as the end of a drag,
            // not a tap.
            if (rez2dKamera== pom && (Time.time - vremeKlika) < 0.15f)
            {                
                    KlikNa2DObjekat(pom);                
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    /// <summary>
    /// The close button plays a sound and leaves the screen. Most other names open an external
    /// privacy page in the browser, and MailUs asks Komunikacija to send a mail. Unknown names do
    /// nothing.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmePrivacy")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliLeagalandSupport();
        }
        else if (imeObjekta == "AdMob")
            Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
        else if (imeObjekta == "Facebook")
            Application.OpenURL("https://www.facebook.com/policy.php");
        else if (imeObjekta == "Chartboost")
            Application.OpenURL("https://help.chartboost.com/legal/privacy");
        else if (imeObjekta == "MoPub")
            Application.OpenURL("http://www.mopub.com/legal/privacy/");
        else if (imeObjekta == "Flurry")
            Application.OpenURL("http://www.flurry.com/privacy-policy.html");
        else if (imeObjekta == "MailUs")
        {
            if (GameObject.Find("Komunikacija")!=null)
              GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PosaljiMail");
        }
        else if (imeObjekta == "MobileCore")
            Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
    }
    /// <summary>
    /// Same press/release pairing as on the other screens: the pressed name is kept in pom so the
    /// release resets that button.
    /// </summary>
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
    /// Returns an empty string on a miss or while Komunikacija.Chartboost is set.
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
