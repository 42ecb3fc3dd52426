/*
 * Runs a tutorial bedroom screen where tapping the lamp puts the panda to sleep and tapping it
 * again wakes it and moves on. Each frame, Update raycasts the pointer through both the HUD camera
 * and the main camera. A release counts as a click only when it hits the same object the press
 * hit, and HUD hits take precedence over 3D hits. The lamp switches between the Zaspi coroutine,
 * which dims the scene and plays timed sleep animations, and a wake branch that undoes this and
 * starts NameYourPet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using ArabicSupport;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.UI;


public class SpavacaSobaTut : MonoBehaviour
{
    public KontrolaAnimacijaTut animacije;
    public Transform Panda3DModel, Velicina3DModela;
	public Camera HudCamera,MainCamera;
    public KontrolaEnergijaTut energije;
    public KontrolaZvuka zvuci;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
    public GameObject AktivnoDugmeZaSobu, zvezdiceSpavanje;
    public GameObject[] UgasitiSenkeKadaSpava;
    /// <summary>
    /// Object names hit at mouse press, compared against the names hit at release to decide whether
    /// a click happened.
    /// </summary>
    private string rez2dKamera, rez3dKamera;
    /// <summary>
    /// OnemoguciKlik blocks lamp clicks while the panda falls asleep, and UgasenoSvetlo picks the
    /// sleep or wake branch in KlikNaLampu.
    /// </summary>
    private bool OnemoguciKlik, UgasenoSvetlo;

    private float Sirina;

    public GameObject[] bubbles;

    public GameObject upaliNameYourPat, loader;
    /// <summary>
    /// Fixed pose and scale reapplied on every OnEnable, so each visit starts from the same model
    /// placement.
    /// </summary>
    private Vector3 pozicija = new Vector3(0.65f, -3.38f, 18.1f);
    private Vector3 skala = new Vector3(7.37f, 7.37f, 7.37f);
    /// <summary>
    /// Remembers the pressed button's name so the release can reset that same Animator even if the
    /// pointer has moved off it.
    /// </summary>
    private string pom = string.Empty;
    void PodesiVelicinuPande()
    {

    }
    /// <summary>
    /// Resets animation, transform and both flags so a re-enabled screen always starts awake with
    /// the lamp on.
    /// </summary>
    void OnEnable()
    {
        animacije.IdleSpavacaSoba();
        Panda3DModel.localScale = skala;
        Velicina3DModela.localPosition = pozicija;
        OnemoguciKlik = false;
        UgasenoSvetlo = false;
        PodesiVelicinuPande();
        AktivnoDugmeZaSobu.SetActive(true);
    }
    void OnDisable()
    {
        RenderSettings.ambientLight = Color.white;
        // Stopping by name matches how Zaspi is started, so leaving mid-sleep halts its timed
        // steps.
        StopCoroutine("Zaspi");
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
                AktivnoDugmeZaSobu.SetActive(false);
        }
    }
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        Sirina = Screen.width;
    }

    // Update is called once per frame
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
                if (!KontrolaDijaloga.aktivanDijalog)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");
                    kontrolaProtokaKrozEkrane.PreskociTutorijal();
                }
                   
            }
               
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // A press that misses the HUD skips the button animation, but rez3dKamera is already
            // stored for the release check.
            if (rez2dKamera == String.Empty)
            {
                return;
            }
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezMouseUp2DCamera = RaycastFunct2DCamera(Input.mousePosition);
            string rezMouseUp3DCamera = RaycastFunct3DCamera(Input.mousePosition);
            // A 3D click needs the press to have missed the HUD, clicks to be enabled, and the
            // same 3D name at press and release; if both are empty, KlikNa3DObjekat matches
            // nothing.
            if (rez2dKamera == String.Empty && !OnemoguciKlik)
            {
                if (rez3dKamera == rezMouseUp3DCamera)
                    KlikNa3DObjekat(rezMouseUp3DCamera);
            }
            else
            {
                if (rez2dKamera == rezMouseUp2DCamera)
                {
                    KlikNa2DObjekat(rezMouseUp2DCamera);
                }
                // Runs on every release after a HUD press, clearing the pressed state even when
                // the click was cancelled.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
    }
    private void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "LampaCol" && !OnemoguciKlik && !KontrolaAnimacija.zabranaKlika)
        {
            Debug.Log("Kliknuo na lampu");
            KlikNaLampu();
        }
    }
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "SkipDugme")
        {
            zvuci.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }
    private void KlikNaLampu()
    {
        if (!UgasenoSvetlo)
        {
         
            zvuci.PustiZvuk(55);
            zvuci.PustiLoop(56);
         
            // Zaspi sets UgasenoSvetlo itself, so the next lamp tap takes the wake branch.
            StartCoroutine("Zaspi");
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
        }
        else
        {
           
            zvuci.ZaustaviJedanZvuk(56);
            zvuci.PustiZvuk(54);

            animacije.IdleSpavacaSoba();
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            StopCoroutine("Zaspi");
            zvezdiceSpavanje.SetActive(false);
            for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++)
                UgasitiSenkeKadaSpava[i].SetActive(true);
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);

            StartCoroutine("NameYourPet");
        }
    }
    IEnumerator NameYourPet()
    {
        // On later runs, the scene is chosen from the stored size, which defaults to 6: for
        // example 3 gives scene 24, while 6 or a missing key gives scene 2.
        if (PlayerPrefs.HasKey("ImenovaoPeta"))
        {
            int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
            if (velicina < 4)
            {
                BeetweenScenesManager.sceneToLoad = 24;
            }
            else
            {
                BeetweenScenesManager.sceneToLoad = 2;
            }
            loader.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(1f);
            // Storing the key makes every later wake take the loader branch instead of showing the
            // naming prompt again.
            PlayerPrefs.SetString("ImenovaoPeta", "aaaa");
            if (upaliNameYourPat != null)
            {
                upaliNameYourPat.SetActive(true);
            }
        }
    }
    IEnumerator Zaspi()
    {
        RenderSettings.ambientLight = Color.gray;
        zvezdiceSpavanje.SetActive(true);
        for (int i = 0; i < UgasitiSenkeKadaSpava.Length; i++)
            UgasitiSenkeKadaSpava[i].SetActive(false);

        UgasenoSvetlo = true;
        OnemoguciKlik = true;
        animacije.PripremaSpavanja();
        // Clicks stay blocked for 1.66 + 5 = 6.66 s, and the idle pose returns 4.2 s later, about
        // 10.86 s after the lamp tap.
        yield return new WaitForSeconds(1.66f);
        animacije.SpavaLoop();
        energije.SpavaTut();
        yield return new WaitForSeconds(5);
        animacije.NaspavaoSe();
        bubbles[0].SetActive(false);
        bubbles[1].SetActive(true);

        OnemoguciKlik = false;
        yield return new WaitForSeconds(4.2f);
        animacije.IdleSpavacaSoba();
    }     

    /// <summary>
    /// on equal to 0 sets the dugmePritisnuto bool on the named object's Animator, and any other
    /// value clears it on the object saved in pom.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    String RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts up to 30 units and returns the hit object's name, or an empty string when nothing
        // is hit or the Chartboost flag is set, which suppresses all clicks.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            if (!Komunikacija.Chartboost)
            {
                return hit.transform.name;
            }

        }
        return String.Empty;
    }
    String RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same lookup as the HUD version but through the main camera, used for scene objects such
        // as the lamp collider.
        Ray ray = MainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit,30))
        {
            if (!Komunikacija.Chartboost)
            {
                return hit.transform.name;
            }
        }
        return String.Empty;
    }
}
