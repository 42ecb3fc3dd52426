/*
 * Handles the bathroom room's HUD, where HUD-camera raycasts turn button taps into room changes,
 * the shop, dress-up, a screenshot or a video recording. On enable it clears the dress-up flag,
 * hides the DugmiciUgasiti objects and refreshes the new-item badges. Every route to another room
 * or decor screen turns those objects back on before switching, while the level info, screenshot,
 * shop, dress-up and record buttons leave them hidden. A button fires only if the same object is
 * under the pointer on press and on release.
 */
using UnityEngine;

public class PranjeZubaSoba : MonoBehaviour
{

    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaZvuka kojiZvuk;
    public KontrolaAnimacija animacije;
    public EveryPlayKontrola everyPlay;
    public ScreenShotKontroler slikaj;
    public Camera HudCamera;

    string rez2dKamera;
    public GameObject[] DugmiciUgasiti;
    /// <summary>
    /// Static flag that is set to true only when dress-up is opened from here and is reset on each
    /// enable, so the dress-up screen can read it to tell where it was opened from.
    /// </summary>
    public static bool DressUpIzPranjaZuba = false;
    public PozicijePandePoSobama pozPandePoSobama;
    public GameObject notifDresUp;
    public GameObject notifDecor;
    string pom = string.Empty;

    void OnEnable()
    {
        DressUpIzPranjaZuba = false;

        // These objects stay hidden for as long as this screen is active and are shown again by
        // each room change below.
        for (int i = 0; i < DugmiciUgasiti.Length; i++)
        {
            DugmiciUgasiti[i].SetActive(false);
        }

        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorKupatilo();
    }

    void OnDisable()
    {     
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the ad flag is set, Escape only asks the Komunikacija object to close it;
            // otherwise Escape acts like the close button.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                for (int i = 0; i < DugmiciUgasiti.Length; i++)
                {
                    DugmiciUgasiti[i].SetActive(true);
                }
                kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
            }
        }

        // The pressed name is kept so the release can check that the pointer did not move to
        // another object.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

            // Only objects whose names contain "Dugme" count as buttons, and the names must match
            // exactly.
            if (rez2dKamera2.Contains("Dugme"))
            {
                if (rez2dKamera == rez2dKamera2)
                {
                    KlikNa2DObjekat(rez2dKamera2);
                }
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);

        // Closing leads back to the bathroom room, as does the bathroom room button.
        if (imeObjekta == "CloseDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {

            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "LevelDugme")
        {
            // Unlike the room changes, the buttons from here on do not show the DugmiciUgasiti
            // objects again.
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            TakeScreenshot();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            // Set before the switch so the flag is already true when the dress-up screen comes up.
            DressUpIzPranjaZuba = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            // Listening is turned off and a named idle animation is played before recording
            // starts, so the recording opens on that animation.
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }

    }

    void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    void PodesiNotifikacijeNovihStvariDressUp()
    {
        // The badge is shown only for a positive count of new items, and the count is written to
        // the TextMesh on the badge's second child (index 1); zero or less hides it.
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0)
        {
            notifDresUp.SetActive(true);
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
        }
        else
        {
            notifDresUp.SetActive(false);
        }

    }
    void PodesiNotifikacijeNovihStvariDecorKupatilo()
    {
        // Same badge logic as for dress-up, driven by the count of new bathroom decor items.
        if (pozPandePoSobama.VratiNoveStvariDecorKupatilo() > 0)
        {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorKupatilo().ToString();
        }
        else
        {
            notifDecor.SetActive(false);
        }

    }

    /// <summary>
    /// on is 0 on press, which stores the name in pom; any other value clears the pressed flag on
    /// that stored object.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// The touch point is offset along z by 4.71 and the ray reaches 30 units; while the ad flag is
    /// set, an empty name is returned so taps are ignored.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit razultat;
        Ray zrak = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(zrak, out razultat, 30) == true && Komunikacija.Chartboost == false)
        {
            return razultat.transform.name;
        }
        else
            return string.Empty;
    }
}
