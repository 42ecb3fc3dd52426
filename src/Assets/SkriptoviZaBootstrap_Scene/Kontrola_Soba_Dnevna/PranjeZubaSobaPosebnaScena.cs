/*
 * Runs the separate tooth-brushing scene, where HUD-camera taps either press buttons or touch
 * parts of the pet, which play reactions. The screenshot button starts a coroutine that saves a
 * numbered PNG, reloads it as a texture, sizes a preview quad to its aspect ratio, then shows the
 * share screen and switches this object off. The mozeSlika flag keeps a second shot from starting
 * until the first has finished. Leaving by Escape or close picks a bathroom scene index from the
 * saved pet size and turns on the loader.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class PranjeZubaSobaPosebnaScena : MonoBehaviour
{

    public KontrolaZvuka kojiZvuk;
    public GameObject LoaderZaSobuKupatilo;
    public Camera HudCamera;
    public KontrolaAnimacijaPranjeZuba animacijePranjeZuba;


    string rez2dKamera;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject UgasiObjekat;
    /// <summary>
    /// Cleared when a shot starts and set back only at the end of ScreenShot.
    /// </summary>
    bool mozeSlika = true;
    public GameObject shareSlikeEkran;

    string putanja = string.Empty;
    string pom = string.Empty;
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
               
                // While the ad flag is not set, Escape leaves the scene the same way as the close
                // button.
                UpaliKupatiloGlavnaScena();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera2.Contains("Dugme"))
            {
                if (rez2dKamera == rez2dKamera2)
                {
                    KlikNa2DObjekat(rez2dKamera2);
                }
            }
            else
            {
                // A tap on an object whose name lacks "Dugme" counts as a touch on the pet, as
                // long as press and release hit the same object.
                if (rez2dKamera == rez2dKamera2)
                {
                    KlikNa3DObjekat(rez2dKamera2);
                }
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "CloseDugme")
        {
            kojiZvuk.PustiZvuk(0);
            UpaliKupatiloGlavnaScena();
        }
        else if (imeObjekta == "ScreenShotDugme")
        {
            kojiZvuk.PustiZvuk(11);
            Slikaj();
        }
    }

    /// <summary>
    /// Funkcija koja slika. Mozeslika promenljiva je kao singelton da ne bi moglo da se slika vise puta
    /// </summary>
    public void Slikaj()
    {
        if (mozeSlika)
        {
            animacijePranjeZuba.PustiIdle();
            mozeSlika = false;
            StartCoroutine("ScreenShot");

        }
    }

    IEnumerator ScreenShot()
    {

        // We should only read the screen buffer after rendering is complete
        yield return new WaitForEndOfFrame();

        // The last used photo number is kept in PlayerPrefs and counting starts from 0 when none
        // is stored, so the first photo is number 1.
        int brojka;
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        brojka++;

        // The UgasiObjekat object is hidden during the capture and shown again once the file
        // exists, so it does not appear in the photo.
        UgasiObjekat.SetActive(false);

        // Skips numbers that already have a file, e.g. a stored 3 becomes 4, and if Photo04.png
        // exists it becomes 5; the number used is then saved so later shots count on from it.
        while (File.Exists(Application.persistentDataPath+"/EmmaTheCat/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
        Debug.Log(putanja);

        yield return new WaitForFixedUpdate();
        // Waits one fixed update and frees unused assets before the capture.
        Resources.UnloadUnusedAssets();

        if (Screen.width < 800)
        {
            // The file name passed here is relative, while the wait loop below checks the full
            // persistentDataPath path.
            Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png", 1);
        }

        // Wait until the screenshot file has been written
        while (!File.Exists(putanja))
        {
            // The file is written after this frame, so the loop polls every other frame until it
            // appears.
            yield return null;
            yield return null;
        }

        yield return new WaitForSeconds(0.3f);
        string put = string.Empty;
        put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
        // The Komunikacija object, if it exists, is sent the saved path with OsveziGaleriju.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);

        UgasiObjekat.SetActive(true);

        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size is a placeholder; LoadImage resizes the texture to the image it reads.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);


            int sirina = tex.width;
            int visina = tex.height;

            // Width over height, e.g. 1280x720 gives 1.78, so the preview quad becomes 10.67 by 6
            // units and keeps the photo's shape.
            float odnos = (float)sirina / (float)visina;
            ScreenShotKontroler.odnosShareSlika = odnos;

            Debug.Log("odnos : " + odnos);
            slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
            SlikanaSlika1.mainTexture = tex;
        }

        // Shots are allowed again, and the share screen takes over as this object is switched off.
        mozeSlika = true;
        shareSlikeEkran.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
      // Any object whose name contains "UstaKol" counts as the mouth, while the eyes and head need
      // exact names.
      if (imeObjekta == "DesnoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoUDesnoOko();
        }
        else if (imeObjekta == "LevoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoULevoOko();
        }
        else if (imeObjekta == "GlavaKoliderZaKlik")
        {
            animacijePranjeZuba.UdaracUGlavu();
        }
        else if (imeObjekta.Contains("UstaKol"))
        {
            animacijePranjeZuba.PipanjeUsta();
        }
    }

    void UpaliKupatiloGlavnaScena()
    {
        // Saves a marker in PlayerPrefs under UsaoUSobuZaPranjeZuba before leaving.
        PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba", "ttttt");
        // When no size is stored the default is 6, which picks scene 16; sizes below 4 pick scene
        // 26. The loader object then loads BeetweenScenesManager.sceneToLoad.
        int Velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
        if (Velicina < 4)
        {
            BeetweenScenesManager.sceneToLoad = 26;
        }
        else
        {
            BeetweenScenesManager.sceneToLoad = 16;
        }
        LoaderZaSobuKupatilo.SetActive(true);
    }

    /// <summary>
    /// on is 0 on press, which stores the name; on release the pressed flag is cleared on that
    /// stored object.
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
    /// The touch point is offset along z by 4.71 with a 30-unit range; while the ad flag is set, an
    /// empty name is returned, which matches no button and no pet collider.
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
