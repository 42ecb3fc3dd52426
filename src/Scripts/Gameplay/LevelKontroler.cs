/*
 * Keeps the player's points and level in the PlayerPrefs keys TrenutniPoeni and TrenutniLevel, and
 * drives the level progress bar and a timed special-offer button. PovecajPoene adds and saves
 * points. Each Update turns the points into a ratio of the level's threshold and eases the bar
 * toward it. Near full, it calls ProveriPoene, which starts PovecaLevelZa and so PovecajLevel. A
 * flag lets ProveriPoene act once, until OmoguciPovecanjeLevela sets it again. The offer's end
 * time is saved as a string, so the countdown can be rebuilt in OnEnable and after the app
 * resumes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class LevelKontroler : MonoBehaviour {

    public TextMesh levelNumberText;
    public TextMesh levelNumberTextIspred;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Image progressFillImage;
    public Image radialFillImage;
    public static bool fullGame;
    int Poeni;
    public static string sizeBaby = "Baby";
    public static string sizeKind = "Toddler";
    public static string sizeKid = "Kid";
    public static string sizeTeen = "Teen";
    public static string sizeStudent = "Student";
    public static string sizeAdult = "Adult";
    public static string levelText = "LEVEL";
    public Transform PandaSkaleRaste;
    public Transform centarKocke;
    float pomlevel;
    float OdnosTemp;
    public static int level = 1;
    Komunikacija kom;
    bool test = false;
    bool zaTestiranje = false;
    public static int maksimalniLevel = 67;
    bool PointsAddedAnimationRunning;
    public TextMesh progressText1;
    public TextMesh progressText2;

    public static bool RasteSad = false;

    public DnevnaSoba dnevnaScript;

    float vremetrajanja = 0f;

    public void PodesiJezikLevelUpInfoEkrana()
    {

        if (level < maksimalniLevel)
        {
           

        }
        
    }

    void Awake()
    {


        // Size starts at 4 when nothing is saved; PovecajLevel raises it.
        if (!PlayerPrefs.HasKey("VelicinaPande"))
        {

            PlayerPrefs.SetInt("VelicinaPande", 4);
        }



        

        Poeni = PlayerPrefs.GetInt("TrenutniPoeni");
        level = PlayerPrefs.GetInt("TrenutniLevel",1);
  
       
    }

    void OnDisable()
    {
       
        vremetrajanja = 0f;
    }


    public Animator levelAnim;

	public TextMesh vreme;
	public TextMesh vreme2;

	float hour;
	float min;
	float sec;

    float brojac;

    bool pokreniBrojac;

    bool pauza;

	bool testSpecialOffer;

	public GameObject specialOfferDugme;

    void Start ()
    {
        pauza = true;
        // kom stays null when no object named Komunikacija exists, so every later use is guarded.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();

        }

        if (kom != null)
        {
            kom.RazneFunkcije("PodesiLevel");

        }

        progressFillImage.fillAmount = 0f;
        dozvoljenoPovecanjeLevela = true;
        levelNumberText.text = levelText + " " + level.ToString();
        levelNumberTextIspred.text = levelText + " " + level.ToString();

    }
	/// <summary>
	/// Fills the radial image in 50 steps. Each WaitForSeconds resumes on a later frame, so the
	/// fill takes at least 50 frames. PointsAddedAnimationRunning keeps PovecajPoene from starting
	/// a second copy.
	/// </summary>
	IEnumerator PointsAddedAnimation()
	{
		
		

			levelAnim.SetBool ("AnimacijaAktivna", true);
			PointsAddedAnimationRunning = true;

			float fillAmount;
            for (int i = 0; i < 50; i++)
            {
                fillAmount = (i + 1) / 50f;
                radialFillImage.fillAmount = fillAmount;
                yield return new WaitForSeconds(0.0005f);
            }


			levelAnim.SetBool ("AnimacijaAktivna", false);
            radialFillImage.fillAmount = 1f;
            PointsAddedAnimationRunning = false;




		


	}



    /// <summary>
    /// Points needed to finish each level, indexed by level - 1, with 75 entries. For example,
    /// level 1 needs 50 and level 8 needs 250.
    /// </summary>
    float[] MaxPoeniLevel = new float[] {
        50f, 100f, 150f, 200f, 200f, 200f, 200f, 250f, 300f, 300f,
        300f, 350f, 400f, 400f, 400f, 400f, 400f, 500f, 500f, 500f,
        550f, 550f, 550f, 550f, 600f, 600f, 600f, 600f, 600f, 600f,
        600f, 600f, 600f, 600f, 650f, 650f, 650f, 700f, 700f, 700f,
        700f, 700f, 700f, 700f, 700f, 700f, 700f, 700f, 750f, 750f,
        750f, 750f, 800f, 800f, 800f, 800f, 800f, 850f, 850f, 850f,
        900f, 900f, 900f, 900f, 900f, 900f, 1000f, 1000f, 1000f, 1000f,
        1000f, 1100f, 1100f, 1100f, 1100f
    };
  

    public void PovecajPoene(int broj)
    {
        radialFillImage.fillAmount = 1f;

        if (!PointsAddedAnimationRunning)
        {
            StartCoroutine("PointsAddedAnimation");
        }


        // Points are only stored here; the level-up check happens in Update.
        Poeni += broj;


        PlayerPrefs.SetInt("TrenutniPoeni", Poeni);





    }




    void ProveriPoene()
    {

        // Update calls this on every frame while the eased bar is at 0.99 or more, so the flag is
        // cleared first to act only once. It is set again through OmoguciPovecanjeLevela,
        // PovecajLevelEksterno or Start.
        if (dozvoljenoPovecanjeLevela)
        {
            dozvoljenoPovecanjeLevela = false;
            if (GameObject.Find("GooglePlay") != null)
            {
                GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().AutoSave();

            }
            float timme = 0f;
            if (level <= maksimalniLevel)
            {
                if (Poeni >= MaxPoeniLevel[level - 1])
                {
                    // timme is 0, so the level-up runs when the coroutine resumes after its first
                    // yield.
                    StartCoroutine("PovecaLevelZa", timme);

                }

            }
            else
            {
                if (Poeni >= 1100)
                {
                    StartCoroutine("PovecaLevelZa", timme);

                }
            }




            // The bar is emptied whether or not the threshold was met.
            progressFillImage.fillAmount = 0f;

        }

    }

    public void OsveziTekstove()
    {
        levelNumberText.text = levelText + " " + level.ToString();
        levelNumberTextIspred.text = levelText + " " + level.ToString();



    }

    IEnumerator PovecaLevelZa(float timme)
    {

        yield return new WaitForSeconds(timme);
        pomlevel = 0f;
        PovecajLevel();


    }


    bool dozvoljenoPovecanjeLevela = true;

    bool mozeAnimacija = true;


    public void OmoguciPovecanjeLevela()
    {

        dozvoljenoPovecanjeLevela = true;
    }

    public void PovecajLevel()
    {
        // Points above the threshold are dropped, so the new level starts at 0.
        Poeni = 0;

        level = level + 1;
        levelNumberText.text = levelText + " " + level.ToString();
        levelNumberTextIspred.text = levelText + " " + level.ToString();

        // The analytics event fires for every level below 80 and then for each 50th level.
        if (level < 80 || level % 50 == 0)
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Dosao Na Nivo " + level.ToString());

            }




        PlayerPrefs.SetInt("TrenutniLevel", level);
        PlayerPrefs.SetInt("TrenutniPoeni", 0);
        if (kom != null)
            kom.RazneFunkcije("PodesiLevel");
        OdnosTemp = 0f;

        progressFillImage.fillAmount = OdnosTemp;


        if (level <=maksimalniLevel)
        {
            progressText1.text = Poeni.ToString() + "/" + MaxPoeniLevel[level - 1].ToString();
            progressText2.text = Poeni.ToString() + "/" + MaxPoeniLevel[level - 1].ToString();
        }
        else
        {
            progressText1.text = Poeni.ToString() + "/" + 1100.ToString();
            progressText2.text = Poeni.ToString() + "/" + 1100.ToString();
        }






        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",1);


		Debug.Log ("velicinaPande: " + velicinaPande);

        if (dnevnaScript != null)
        {
            dnevnaScript.PrekiniMazenjeZbogLevelUp();
        }

// The panda grows when the levels since the last saved shrink (key default -1) leave remainder 1
// mod 5 and exceed 1, while the size is below 6. With no key, level 5 gives 5 - (-1) = 6 and
// grows, while level 6 gives 7 and does not. So growth falls on levels 5, 10, 15 and so on.
int gdeJePanda = PlayerPrefs.GetInt("prethodnoSmanjenaNaLevel", -1);
		if ((level - gdeJePanda) % 5 == 1 && (level - gdeJePanda) > 1 && velicinaPande<6) {
			RasteSad = true;
			velicinaPande += 1;
			PlayerPrefs.SetInt ("VelicinaPande", velicinaPande);

			kontrolaProtoka.UpaliLevelUpRaste ();
		} else {

			if (level <= maksimalniLevel) {
				RasteSad = false;
				kontrolaProtoka.UpaliLevelUp ();
			} else {
				RasteSad = false;
				kontrolaProtoka.UpaliLevelUpNovi ();

			}
		}






		// Every fifth level arms the offer, unless it is already armed or either purchase key
		// exists. ProveriSpecialOffer then opens a new window unless a saved end time still lies
		// ahead.
		if (level % 5 == 0 && !PlayerPrefs.HasKey ("UpaliSpecialOffer") && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial")) {
			PlayerPrefs.SetString ("UpaliSpecialOffer", "sss");
			ProveriSpecialOffer ();

		}




    }


    public void PovecajLevelEksterno()
    {
        OmoguciPovecanjeLevela();
        PovecajLevel();
    }


    void Update()
    {

		// Releasing Y forces a level-up by the same path as PovecajLevelEksterno.
		if (Input.GetKeyUp(KeyCode.Y))
        {



            OmoguciPovecanjeLevela();

            PovecajLevel();

        }

		if (pokreniBrojac) {
			brojac = brojac - Time.deltaTime;


			// The ceiling keeps the display from reaching zero early: 59.2 s left shows 01:00.
			// From one hour up the text shows hours:minutes (3700 s → 01:01); below that it shows
			// minutes:seconds.
			int intTime = Mathf.CeilToInt(brojac);
			hour = intTime / 3600;
			min = (intTime / 60) % 60;
			sec = intTime % 60;
			if (hour >= 1) {
				vreme.text = string.Format ("{0:00}:{1:00}",   hour, min);
				vreme2.text = string.Format ("{0:00}:{1:00}",   hour, min);
			} else {
				vreme.text = string.Format ("{0:00}:{1:00}", min, sec);
				vreme2.text = string.Format ("{0:00}:{1:00}", min, sec);
			}

			if (brojac <= 0) {

					pokreniBrojac = false;


				UgasiSpecialOffer ();

			}

		}



      





        // Integer points over a float threshold give a float ratio: 25 points at level 1 → 25/50 =
        // 0.5. From maksimalniLevel on, the divisor is 1100.
        if (level < maksimalniLevel)
        {
            pomlevel = Poeni / MaxPoeniLevel[level - 1];
        }
        else
        {
            pomlevel = Poeni / 1100f;
        }

        // A cap above 1 lets the eased value, which closes only 5% of the gap each frame, pass
        // 0.99 sooner once the threshold is met.
        pomlevel = Mathf.Clamp(pomlevel, 0, 1.03f);


        OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, 0.05f);

        if (OdnosTemp >= 0.99f)
        {
            ProveriPoene();
        }

        // The fill is written only while the target is ahead by more than 0.001; PovecajLevel and
        // ProveriPoene set it to 0 directly.
        if (pomlevel - OdnosTemp > 0.001f)
        {
            float temp2 = OdnosTemp;
            progressFillImage.fillAmount = temp2;
        }



    }
    void OnEnable()
    {
		ProveriSpecialOffer ();
    }

	void ProveriSpecialOffer()
	{
		if (PlayerPrefs.HasKey("UpaliSpecialOffer"))
		{
			if (ProveriVreme())
			{
				NastaviSpecialOffer();

			}
			else
			{
				UpaliSpecialOffer();

			}
		}
		else
		{

			UgasiSpecialOffer();
		}
	}


	/// <summary>
	/// Returns whether the saved end time is still ahead of now and, if so, loads the remaining
	/// whole seconds into the countdown. With no saved key the default is now, which gives 0 and
	/// false.
	/// </summary>
	bool ProveriVreme()
	{
		DateTime now = DateTime.Now;
		Int64 ticks = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		DateTime pocetak20min = DateTime.FromBinary(ticks);
		TimeSpan trajanje = pocetak20min.Subtract(now);

		int proveraVremena = (int)trajanje.TotalSeconds;

		Debug.Log (" Special Offer ################ "+proveraVremena);

		if (proveraVremena <= 0)
		{
			return false;

		}
		else
		{
			PodesiSpecialOfferBrojac(proveraVremena);
			return true;

		}

	}

	void UpaliSpecialOffer()
	{
		DateTime now;
		int secondi=0;
		// The normal window is 30 minutes (1800 s); testSpecialOffer shortens it to 1 minute.
		if (!testSpecialOffer) {
			now = DateTime.Now;
		 now =now.AddMinutes(30);
		 secondi=1800;
		} else {
			now = DateTime.Now;
			now =now.AddMinutes(1);
			 secondi=60;
		}

		// The end time is stored via DateTime.ToBinary, so ProveriVreme and PodesiPoslePause can
		// rebuild it after a restart or pause.
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", now.ToBinary().ToString());

		PlayerPrefs.SetString("IkadBioSpecialOffer", "sss");


		PodesiSpecialOfferBrojac(secondi);



		      pokreniBrojac=true;
			Komunikacija.prikaziSpecial=true;
			specialOfferDugme.SetActive(true);


	}

	void NastaviSpecialOffer()
	{
		
		pokreniBrojac=true;
		Komunikacija.prikaziSpecial=true;
		specialOfferDugme.SetActive(true);

		
	}

	public void UgasiSpecialOffer()
	{
		Komunikacija.prikaziSpecial=false;

		pokreniBrojac=false;
		specialOfferDugme.SetActive(false);
		// Deleting the arm key makes later ProveriSpecialOffer calls hide the button, but the
		// saved end time stays.
		PlayerPrefs.DeleteKey ("UpaliSpecialOffer");

	}

	void PodesiSpecialOfferBrojac(int trenutnibrojac)
	{
		brojac = trenutnibrojac;
		Debug.Log ("Podesavam Special Offer Broja na "+brojac);



		int intTime = Mathf.CeilToInt((int)trenutnibrojac);
		hour = intTime / 3600;
		min = (intTime / 60) % 60;
		sec = intTime % 60;

		Debug.Log ("Podesavam Special Offer Sati "+hour);

		if (hour >= 1) {
			vreme.text = string.Format ("{0:00}:{1:00}",   hour, min);
			vreme2.text = string.Format ("{0:00}:{1:00}",   hour, min);
		} else {
			vreme.text = string.Format ("{0:00}:{1:00}", min, sec);
			vreme2.text = string.Format ("{0:00}:{1:00}", min, sec);
		}
		




	}



	/// <summary>
	/// On resume the countdown is rebuilt from wall-clock time, so time spent paused is counted. An
	/// expired offer is hidden first, and the ProveriSpecialOffer that follows then finds no arm
	/// key.
	/// </summary>
	void PodesiPoslePause()
	{
		DateTime now = DateTime.Now;
		Int64 ticks = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		DateTime pocetak20min = DateTime.FromBinary(ticks);
		TimeSpan trajanje = pocetak20min.Subtract(now);

		int proveraVremena = (int)trajanje.TotalSeconds;

		Debug.Log (" Special Offer Posle REsume ################ "+proveraVremena);

	

		if (proveraVremena <= 0) {

			UgasiSpecialOffer ();

		} 

		ProveriSpecialOffer ();

	}





	void OnApplicationPause(bool arg)

	{


		// pauza is set in Start, so a resume before Start is ignored; arg false means the app
		// resumed.
		if (pauza) {
			if (arg) {
				



				

			}
			if (!arg) {
				PodesiPoslePause ();
				

			}
		}


		


	}



}
