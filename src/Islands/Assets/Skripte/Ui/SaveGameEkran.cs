/*
 * Runs a save-game screen. It reads how many progress slots are stored in PlayerPrefs, fills each
 * filled slot with its device name, save time, level and coin text, and shows one empty-slot
 * button after them. Update raycasts mouse input through the HUD camera, drags the slider holder
 * vertically, and counts a quick press and release on the same object as a click. Clicking a
 * filled slot opens an overwrite dialog whose confirmation sends "Save" to the SaveGame object.
 * Clicking an empty slot raises the stored count and sends "Save" directly.
 */
using UnityEngine;
using System;

public class SaveGameEkran : MonoBehaviour {

	public Camera HudCamera;

	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole;
	/// <summary>
	/// The slider's local y is clamped between granicaDole, which defaults to 0, and this upper
	/// bound.
	/// </summary>
	private float granicaGore=9;
	private Vector3 pocetnaMis;
	/// <summary>
	/// Time.time at mouse-down, compared on release to tell a click from a drag.
	/// </summary>
	private float vremeKlika;

	private string[] meseci=new string[]{"January","February","March","April","May","June","July","August",
		"September","October","November","December"};


	// slotovi play save data

	public GameObject[] Slotovi;
	/// <summary>
	/// The slot arrays are parallel and indexed by slot number minus one.
	/// </summary>
	public GameObject[] SlotoviPrazni;
	public TextMesh[] imenaUredjaja;
	public TextMesh[] level;
	public TextMesh[] brojKoina;
	public TextMesh[] vreme;
    private bool blokirajSlajder;
    private int kojiSlot;

	/// <summary>
	/// Holds the name of the object whose press animation started, so release resets that same
	/// object even if the pointer has moved.
	/// </summary>
	private string pom=string.Empty;
	public GameObject OverWriteDijalog;

    void OnEnable()
    {
        int a = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        // The loop runs from 0 to the stored count inclusive because each PodesiSlotove call fills
        // text only for the slot numbered by its argument. For a count of 3, calls 1 to 3 fill
        // slots 1 to 3, and the last call leaves three slots shown and the empty button at index
        // 3.
        for (int i = 0; i <= a; i++)
        {
            PodesiSlotove(i);
        }
    }
    public void PodesiSlotove(int brojSlotova)
    {
        Debug.Log("Broj Slotova je "+brojSlotova);
				// Slots below brojSlotova are shown with their empty buttons hidden, so the empty
				// button shown by the previous call in the refresh loop is turned off again.
				for (int i=0;i<Slotovi.Length;i++) {
			if(i<brojSlotova){
				Slotovi[i].SetActive(true);
				SlotoviPrazni[i].SetActive(false);
			}else{
				Slotovi[i].SetActive(false);

                // With ten slots filled no empty button is shown.
                if (brojSlotova < 10)
                {

                    SlotoviPrazni[brojSlotova].SetActive(true);
                }
			}
		}
        // The last call in the refresh loop decides this, so dragging is allowed only when more
        // than four slots are stored.
        if (brojSlotova <= 4)
        {
            blokirajSlajder = true;
        }
        else
        {
            blokirajSlajder = false;
        }

        if (brojSlotova > 0)
        {
            // PlayerPrefs keys end with the 1-based slot number, for example "imeUredjaja2" for
            // slot 2.
            PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova.ToString()));
            PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova.ToString()));
            PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova.ToString()));
        }
	}

	public static string vremeCuvanja=" ";


	/// <summary>
	/// redBroj is 1-based and is mapped to index redBroj-1. An unrecognised staPodesavam changes
	/// nothing.
	/// </summary>
	public void PodesiImenaUredjaja(string staPodesavam,int redBroj,string vrednost)
	{
        Debug.Log(staPodesavam + " rb " + redBroj + " vreme " + vrednost);
		if (staPodesavam == "ime")
        {
            imenaUredjaja[redBroj-1].text=vrednost;

		}else if(staPodesavam=="leveli")
		{
			level[redBroj-1].text=vrednost;
		}
		else if(staPodesavam=="koini")
		{
			brojKoina[redBroj-1].text=vrednost;
		}else if(staPodesavam=="vreme")
        {
            vreme[redBroj-1].text = vrednost;
        }
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			 // Holds an empty string when nothing is hit.
			 rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider=sliderHolder.localPosition;
            pocetnaMis =HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika=Time.time;
			AnimacijaDugmeta(rez2dKamera,0);
		}
        else if(Input.GetMouseButton(0) && !blokirajSlajder)
        {

                          
            // The offset is measured in world space from the press point and added to the slider's
            // position at press time, so the drag is relative to where it started.
            float pomy = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float clampuVrednost = Mathf.Clamp(pocetnaSlider.y + pomy, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, clampuVrednost, sliderHolder.localPosition.z);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string hpom;
			hpom=RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the same object under the pointer at press and release, and a release
			// within 0.15 s; longer holds count only as drags.
			if(rez2dKamera==hpom){
				if(Time.time-vremeKlika<0.15f)
					KlikNa2DObjekat(hpom);
			}

			// Resets the animation of the object remembered at press time.
			AnimacijaDugmeta(rez2dKamera,1);

		}




	}

	/// <summary>
	/// "DugmeN" names a filled slot N and opens the overwrite dialog, while "EmptyDugmeN" saves
	/// straight into slot N.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xAboutDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}

        else if (imeObjekta == "Dugme1")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(1);
            }
            else if (imeObjekta == "Dugme2")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(2);
            }
            else if (imeObjekta == "Dugme3")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(3);
            }
            else if (imeObjekta == "Dugme4")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(4);
            }
            else if (imeObjekta == "Dugme5")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(5);
            }
            else if (imeObjekta == "Dugme6")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(6);
            }
            else if (imeObjekta == "Dugme7")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(7);
            }
            else if (imeObjekta == "Dugme8")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(8);
            }
            else if (imeObjekta == "Dugme9")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(9);
            }
            else if (imeObjekta == "Dugme10")
            {
                Debug.Log(imeObjekta);
            OverWriteProgress(10);
            }
            else if (imeObjekta == "EmptyDugme1")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(1);
            }
            else if (imeObjekta == "EmptyDugme2")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(2);
            }
            else if (imeObjekta == "EmptyDugme3")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(3);
            }
            else if (imeObjekta == "EmptyDugme4")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(4);
            }
            else if (imeObjekta == "EmptyDugme5")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(5);
            }
            else if (imeObjekta == "EmptyDugme6")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(6);
            }
            else if (imeObjekta == "EmptyDugme7")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(7);
            }
            else if (imeObjekta == "EmptyDugme8")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(8);
            }
            else if (imeObjekta == "EmptyDugme9")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(9);
            }
            else if (imeObjekta == "EmptyDugme10")
            {
                Debug.Log(imeObjekta);
                SnimiProgress(10);
            }

	
	}

    private void OverWriteProgress(int arg)
    {
        // kojiSlot is kept until OverWrajtuj reads it.
        kojiSlot=arg;
        OverWriteDijalog.SetActive(true);
    }


    /// <summary>
    /// Saves into the slot chosen in OverWriteProgress without changing the stored slot count.
    /// </summary>
    public void OverWrajtuj()
    {
        // The static vremeCuvanja is set before the Save message is sent.
        vremeCuvanja = VratiFormatiranoVreme();
        if (GameObject.Find("SaveGame") != null)
            GameObject.Find("SaveGame").SendMessage("Save", kojiSlot);
    }

    private void SnimiProgress(int arg)
    {
        kojiSlot=arg;
        vremeCuvanja = VratiFormatiranoVreme();
        // The empty button for slot N appears only when N-1 slots exist, so storing N raises the
        // count by one. For example, with a count of 3, EmptyDugme4 sets it to 4.
        PlayerPrefs.SetInt("brojSacuvanihProgresa", kojiSlot);
        if (GameObject.Find("SaveGame") != null)
            GameObject.Find("SaveGame").SendMessage("Save", kojiSlot);
    }

    /// <summary>
    /// Repeats the OnEnable slot setup so the screen can be rebuilt after a save.
    /// </summary>
    public void OsveziEkran()
    {
        int a = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        for (int i = 0; i <= a; i++)
        {
            PodesiSlotove(i);
        }
    }


	string vratiImeUredjaja()
	{
		return SystemInfo.deviceName;
	}

	string vratiLevel()
	{
		return LevelKontroler.level.ToString();
	}

	string vratiBrojKoina()
	{
		return CoinsKontroler.brojKoina.ToString();
	}
	/// <summary>
	/// Builds the month name, the day with its English suffix, the year, " @ ", and then the long
	/// time string in the current culture's format.
	/// </summary>
	string VratiFormatiranoVreme()
	{
		string ishod=string.Empty;
		// Month runs from 1 to 12, so one is subtracted to index meseci.
		ishod += meseci[System.DateTime.Now.Month-1];
		ishod += " ";
		int pom = System.DateTime.Now.Day;
		ishod += pom.ToString();
		// Days 11 to 13 are checked first so they get "th". Day 12 gives "12th", while day 22
		// falls to the %10==2 case and gives "22nd".
		if (pom >= 11 && pom <= 13)
		{
			ishod += "th, ";
		}else if ((pom % 10) == 1)
		{
			ishod += "st, ";
		}else if((pom%10)==2)
		{
			ishod += "nd, ";
		}else if((pom%10)==3)
		{
			ishod += "rd, ";
		}else
		{
			ishod += "th, ";
		}
	
		ishod += System.DateTime.Now.Year.ToString();
		ishod += " @ ";
		ishod += System.DateTime.Now.ToLongTimeString();

		return ishod;
	}
	void AnimacijaDugmeta(string arg,int on)
	{
		
		// When on is 0 the pressed name is stored and the animation starts. Any other value clears
		// the animation on the stored name, whatever arg is.
		if (on == 0)
        {
            pom = arg;
			if((GameObject.Find(pom)!=null) && ((GameObject.Find(pom)).GetComponent<Animator>()!=null))
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else 
        {
            
			if((GameObject.Find(pom)!=null) && ((GameObject.Find(pom)).GetComponent<Animator>()!=null))
			(GameObject.Find(pom)).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The screen point is shifted 4.71 along z before building the ray, which is then cast up
		// to 30 units.
		Ray imPreko=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);

		if (Physics.Raycast(imPreko, out hit, 30))
		{
			// While Komunikacija.Chartboost is set, every raycast reports no hit, so no presses or
			// clicks register.
			if(Komunikacija.Chartboost)
				return string.Empty;
			return hit.transform.name;


			
		}


		return string.Empty;

	}

}
