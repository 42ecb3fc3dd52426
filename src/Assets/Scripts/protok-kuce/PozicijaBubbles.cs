/*
 * Handles taps on a HUD layer of bubbles and buttons. On enable it returns to its default position
 * and, after 0.3 seconds, starts a looping sound if still active. Every press and release casts a
 * ray from HudCamera. A click counts only when both casts return the same object name. That name
 * picks an action: a room or screen on the flow controller, a store page, or native ad handling.
 * Some actions hide all bubbles half a second later through Invoke.
 */
using UnityEngine;
using System.Collections;

public class PozicijaBubbles : MonoBehaviour {

    public Transform pozicijaDefault;

    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public Camera HudCamera;

    /// <summary>
    /// Name hit on the last press, compared on release so that a drag ending on another object is
    /// not a click.
    /// </summary>
    private string rez2dKamera = string.Empty;


    private void OnDisable()
    {
        // Stopping by name works because the coroutine is started with the string overload.
        StopCoroutine("UpaliZvukBuube");
    }

    private void OnEnable()
    {
        transform.position = pozicijaDefault.position;
        StartCoroutine("UpaliZvukBuube");
    }

    IEnumerator UpaliZvukBuube() {
        // If the object is disabled during this wait, the check below keeps the loop from
        // starting.
        yield return new WaitForSeconds(0.3f);
        if (gameObject.activeInHierarchy)
        {
            kojiZvuk.PustiLoop(37);
        }
    }

    void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

        }
        else if (Input.GetMouseButtonUp(0))      //A finger left the glass, check whether it was a click
        {

            string provera = RaycastFunct2DCamera(Input.mousePosition);
            // A press and a release that both miss give two empty strings, and no case below
            // matches them.
            if (rez2dKamera == provera)
            {
                KlikNa2DObjekat(provera);
            }

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        Debug.Log("Bubble klik " + imeObjekta);
        if (imeObjekta == "IcoKuhinjaBubble")
        {
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "IcoKupatiloBubble")
        {
            kontrolaProtoka.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "IcoBolestanBuuble")
        {
            kontrolaProtoka.UpaliFrizider();
        }
        else if (imeObjekta == "IcoSmorenBubble")
        {
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "IcoZubiBubble") {
            kontrolaProtoka.PranjeZubaSoba();
        }
        else if (imeObjekta == "MashaDugme")
        {
            OtvoriMashu();
        }
        else if (imeObjekta == "Dog2Dugme")
        {
            OtvoriDog2();
        }
        else if (imeObjekta == "LadyDogDugme")
        {
            OtvoriLadyDog();
        }
        else if (imeObjekta == "EmmaBlastDugme")
        {
            OtvoriEmmaBlast();
        }
        else if (imeObjekta == "OscarDugme")
        {
            OtvoriOskara();
        }
        else if (imeObjekta == "CloseNativeXDugme")
        {
            ZatvoriNativeIZakazi();
        }
        else if (imeObjekta == "IkonicaDugme")
        {
            // Hides every bubble after 0.5 seconds rather than at once.
            Invoke("UgasiSveFja", 0.5f);
        }
        else if (imeObjekta == "nativeAdDugme")
        {
            Debug.Log("nativeAdDugme");
            // Komunikacija is found by name on each call; if it is absent, nothing opens and the
            // bubbles stay up.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
                Invoke("UgasiSveFja", 0.5f);
            }
        }
        else if (imeObjekta == "adchoiceDugme")
        {
            Debug.Log("adchoiceDugme");
        }

    }

    void UgasiSveFja() {
        kontrolaProtoka.UgasiSveBubblove();
    }

    /// <summary>
    /// Asks for a new native ad only when Komunikacija exists, but always tells the flow controller
    /// to retry and hides all bubbles.
    /// </summary>
    void ZatvoriNativeIZakazi() {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeAd();
        }
        kontrolaProtoka.ProbajNativePonovo();
        kontrolaProtoka.UgasiSveBubblove();
    }

    void OtvoriMashu() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame1");
    }

    void OtvoriDog2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame2");
    }

    void OtvoriLadyDog()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame3");
    }

    void OtvoriEmmaBlast() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame4");
    }

    void OtvoriOskara()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame5");
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        // Shifts the screen point by 4.71 along z before building the ray, which is cast up to 30
        // units.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // While the static flag on Komunikacija is set, every tap returns empty and no click
        // registers.
        if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
