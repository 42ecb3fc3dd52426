/*
 * Dialog that spends a health potion. On enable it loads the four-element potion array from
 * PlayerPrefsX, shows the first count and sets KontrolaDijaloga.aktivanDijalog. On disable it
 * saves the array, clears that flag and plays sound 30 if a potion was drunk while the dialog was
 * open. Clicks use the same press-and-release name matching as the other HUD dialogs. Escape
 * either dismisses the Chartboost overlay or closes the dialogs.
 */
using UnityEngine;
using ArabicSupport;

public class BolestanDijalog : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;


    public TextMesh brojPotionaText;

    public static bool zaMiniGames = false;
    public static bool izHowToPlay = false;

    public KontrolaZvuka kojiZvuk;
    public KontrolaEnergija energije;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaDijaloga kontrolaDijaloga;

    Komunikacija kom;

    string pom = string.Empty;

    bool popionLek = false;

    /// <summary>
    /// Element 0 is the health-potion count used here. The whole array is saved back on disable, so
    /// the other three entries keep their loaded values.
    /// </summary>
    int[] kolicinaNamirnicaPotions = new int[4];

	void Start()
	{
	}

    void OnEnable()
    {
		popionLek = false;
        KontrolaDijaloga.aktivanDijalog = true;
        // The array is reloaded on every enable, so counts changed while the dialog was hidden are
        // picked up.
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);

        brojPotionaText.text = kolicinaNamirnicaPotions[0].ToString();
    }

    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
        // The decrement made in KlikNa2DObjekat reaches PlayerPrefs only here, when the dialog is
        // disabled.
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

		// OnEnable resets popionLek, so the sound plays only for a potion drunk during this
		// opening of the dialog.
		if (popionLek)
        {
			kojiZvuk.PustiZvuk (30);

        }
    }



    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
			// While the Chartboost flag is set, Escape sends "SkloniChartboost" to the
			// Komunikacija object instead of closing dialogs.
			if (Komunikacija.Chartboost) {
				if (UnityEngine.GameObject.Find ("Komunikacija") != null) {
					UnityEngine.GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
            	kontrolaDijaloga.UgasiDijaloge();
			}
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPomocni = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKameraPomocni)
            {
                KlikNa2DObjekat(rez2dKameraPomocni);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }


    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "xDugmeHealth")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "HealthDugme")
        {
            Debug.Log("popij potion");
            // With no potions left, the click plays the click sound and calls
            // kontrolaProtoka.UpaliFrizider instead of drinking.
            if (kolicinaNamirnicaPotions[0] > 0)
            {
                popionLek = true;

                // Komunikacija is looked up again on each drink. If the object is absent, kom
                // keeps the result of any earlier lookup, and logging is skipped while kom is
                // null.
                if (UnityEngine.GameObject.Find("Komunikacija") != null)
                {
                    kom = UnityEngine.GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
                }
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("PopioPotionHealthIzDijaloga");
                }

                Debug.Log("popij Health");
                // Example: a count of 3 becomes 2 in memory. UgasiDijaloge then closes the dialog.
                kolicinaNamirnicaPotions[0]--;
                energije.PopioPotionHealth();
                kontrolaDijaloga.UgasiDijaloge();
            }
            else
            {
				popionLek = false;

                kojiZvuk.PustiZvuk(0);
                kontrolaProtoka.UpaliFrizider();
            }
        }
    }




    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)&& (!Komunikacija.Chartboost))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
