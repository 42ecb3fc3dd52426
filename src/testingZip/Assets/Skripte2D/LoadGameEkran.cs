/*
 * Screen listing saved-game slots. On enable it reads the saved-progress count, shows that many
 * Slotovi and fills each slot's device name, time, level and coin texts from PlayerPrefs keys
 * numbered from 1. Dragging scrolls sliderHolder vertically unless five or fewer slots are shown.
 * A short tap on "DugmeN" stores N and opens LoadDijalog. That dialog's confirmation then calls
 * UcitajProgress(), which sends "Load" with N to the SaveGame object.
 */
using UnityEngine;

public class LoadGameEkran : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;

    //values for swiping
    public KontrolaZvuka kojiZvuk;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Transform sliderHolder;
    private Vector3 pocetnaSlider;
    private float granicaGore = 9f;
    /// <summary>
    /// Never assigned, so it stays 0, and the slider's y is clamped between 0 and 9.
    /// </summary>
    private float granicaDole;
    private Vector3 pocetnaMis;
    /// <summary>
    /// Time of the press, used to tell taps from drags.
    /// </summary>
    private float vremeKlika;


    public GameObject[] Slotovi;
    public TextMesh[] imenaUredjaja;
    public TextMesh[] level;
    public TextMesh[] brojKoina;
    public TextMesh[] vreme;

    /// <summary>
    /// True when five or fewer slots are shown. Dragging then leaves the list in place.
    /// </summary>
    private bool blokirajSlajder;

    string pom = string.Empty;

    //u slucaju da se bira load
    int pommmm;
    public GameObject LoadDijalog;

    void OnEnable() {
        int t = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        // Calls PodesiSlotove for j = 0..t. Each call re-activates the first j slots and fills the
        // texts of slot j only, so after the loop slots 1..t are filled and the slider lock
        // reflects t. Example t=3: call 3 activates Slotovi[0..2] and fills index 2 from keys
        // ending in "3". With the key missing, t is 0 and every slot is hidden.
        for (int j = 0; j <= t; j++)
        {
            PodesiSlotove(j);
        }
    }

    /// <summary>
    /// brojSlotova is both the number of visible slots and the 1-based slot whose texts are filled.
    /// </summary>
    public void PodesiSlotove(int brojSlotova) {
        for (int i = 0; i < Slotovi.Length; i++)
        {
            if (i < brojSlotova)
            {
                Slotovi[i].SetActive(true);
            }
            else {
                Slotovi[i].SetActive(false);
            }
        }
        if (brojSlotova <= 5)
        {
            blokirajSlajder = true;
        }
        else {
            blokirajSlajder = false;
        }

        // Zero is skipped because the texts are indexed by redBroj - 1.
        if (brojSlotova > 0)
        {
            PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
            PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
        }
    }

    /// <summary>
    /// redBroj is 1-based while the text arrays are 0-based, so slot N writes element N-1. An
    /// unknown staPodesavam changes nothing.
    /// </summary>
    public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost)
    {
        Debug.Log(staPodesavam + " " + redBroj + " " + vrednost);
        if (staPodesavam == "ime")
        {
            imenaUredjaja[redBroj -1].text = vrednost;

        }
        else if (staPodesavam == "leveli")
        {
            level[redBroj - 1].text = vrednost;

        }
        else if (staPodesavam == "koini")
        {
            brojKoina[redBroj - 1].text = vrednost;

        }
        else if (staPodesavam == "vreme")
        {
            vreme[redBroj - 1].text = vrednost;

        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // The press records the slider position, pointer world position and time. The drag
            // branch moves the slider relative to these.
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButton(0) && (!blokirajSlajder))
        {
            Vector3 pocetak = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            float razlika = pocetak.y - pocetnaMis.y;
            // Example: with the slider at y=4, moving the pointer up 2 world units gives 6. Moving
            // it up 7 would give 11, which is clamped to 9.
            float val = Mathf.Clamp(pocetnaSlider.y + razlika, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, val, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPomocni = RaycastFunct2DCamera(Input.mousePosition);
            // A tap counts only if released within 0.15 s on the same object. A press at 2.00
            // released at 2.10 clicks; released at 2.20, it is treated as a drag.
            if (rez2dKamera == rez2dKameraPomocni && (Time.time - vremeKlika) < 0.15f)
            {
                KlikNa2DObjekat(rez2dKameraPomocni);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "xAboutDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "Dugme1")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(1);
        }
        else if (imeObjekta == "Dugme2")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(2);
        }
        else if (imeObjekta == "Dugme3")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(3);
        }
        else if (imeObjekta == "Dugme4")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(4);
        }
        else if (imeObjekta == "Dugme5")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(5);
        }
        else if (imeObjekta == "Dugme6")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(6);
        }
        else if (imeObjekta == "Dugme7")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(7);
        }
        else if (imeObjekta == "Dugme8")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(8);
        }
        else if (imeObjekta == "Dugme9")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(9);
        }
        else if (imeObjekta == "Dugme10")
        {
            Debug.Log(imeObjekta);
            UcitajProgress(10);
        }
    }

    /// <summary>
    /// This overload does not load. It stores the slot and opens LoadDijalog, whose confirmation
    /// calls the parameterless overload.
    /// </summary>
    void UcitajProgress(int arg)
    {
        pommmm = arg;

        LoadDijalog.SetActive(true);
        
    }

    public void UcitajProgress()
    {


		// If no object named SaveGame exists, nothing is loaded.
		if (UnityEngine.GameObject.Find ("SaveGame") != null) {
			UnityEngine.GameObject.Find ("SaveGame").SendMessage ("Load", pommmm);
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
		if (Physics.Raycast(ray, out hit, 30) && (!Komunikacija.Chartboost))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }


    

}
