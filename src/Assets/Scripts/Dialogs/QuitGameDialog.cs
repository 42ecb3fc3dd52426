using UnityEngine;

/// <summary>
/// Srinjava dijalog za izlaz iz aplikacije tj. igre
/// </summary>
public class QuitGameDialog : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start, so objects called HUDCamera and SoundController must exist when the
    /// dialog starts.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Objekat koji reprezentuje kog je finga tacno dodirnuo ili poslednji put dirnuo
    /// </summary>
    private string rez2dKamera;
    /// <summary>
    /// Kontrolise sve zvuke u igri
    /// </summary>
    [HideInInspector]
    public KontrolaZvuka kojiZvuk;
    [HideInInspector]
    public KontrolaDijaloga kontrolaDijaloga;
    void Start()
    {
        HudCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        kontrolaDijaloga = transform.parent.GetComponent<KontrolaDijaloga>();
        kojiZvuk = GameObject.Find("SoundController").GetComponent<KontrolaZvuka>();

    }

    /// <summary>
    /// While this dialog is enabled, the shared flag marks a dialog as open and game time is frozen
    /// with timeScale zero.
    /// </summary>
    void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
        Time.timeScale = 0.0000f;
    }
    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }
    private string pom = string.Empty;
    /// <summary>
    /// KLik na back button na telefonu
    /// </summary>
    void Update()
    {
        // The back button closes Chartboost if it is showing; only otherwise does it close the
        // dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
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
            string rez2dKameraUP = RaycastFunct2DCamera(Input.mousePosition);

            // A click counts only when press and release hit the same named object, so dragging
            // off a button cancels it.
            if (rez2dKamera == rez2dKameraUP)
            {
                KlikNa2DObjekat(rez2dKameraUP);

            }

            // Releases the button that was pressed earlier, not the one under the pointer now.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    /// <summary>
    /// Klik detektovan na 2D objekat
    /// </summary>
    /// <param name="imeObjekta"></param>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        // The click sound plays for any matched release, before the name is checked.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("EnergyController") != null)
            {
                GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>().ZapamtiNaIzlazuIzIgreKraj();
            }
        }
        else if (imeObjekta == "NoDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
    }
    /// <summary>
    /// Animacija animiranih dugmica kada su pritisnuti
    /// </summary>
    /// <param name="arg"></param>
    /// <param name="on"></param>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // Keeps the pressed name so the release call resets that same Animator.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    /// <summary>
    /// Vraca ime igraceg objekta koji se nalazi iza kursora! 
    /// Da bi mogli pogoditi neki objekat potrebno je da imaju komponentu Collider.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit obj;
        Ray hit = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Rays reach 30 units from the HUD camera; while Chartboost is shown nothing counts as hit
        // and an empty name is returned.
        if (Physics.Raycast(hit, out obj, 30f) && !Komunikacija.Chartboost)
        {
            return obj.transform.name;
        }
        return string.Empty;
    }
}
