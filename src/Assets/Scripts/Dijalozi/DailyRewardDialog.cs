/*
 * Shows the five-day daily reward panel and pays the current day's coins. Each time the object is
 * enabled, PodesiDaily marks the days before Komunikacija.brojDanaDaily as passed, that day as
 * current and later days as upcoming. OnEnable then adds that day's reward to the saved
 * "brojKoina" preference and to CoinsKontroler.brojKoina, and holds
 * KontrolaDijaloga.aktivanDijalog up until the object is disabled. Update turns Escape and taps on
 * xDugmeDaily into a full dialog shutdown through KontrolaDijaloga.
 */
using UnityEngine;

public class DailyRewardDialog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk; 
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	private string pom = "";


	[Header("Dani")]
	public GameObject[] trenutni;
	public GameObject[] predjeni;
	public GameObject[] nepredjeni;

	public TextMesh day2prvi,day2Drugi;
	public TextMesh day3prvi,day3Drugi;
	public TextMesh day4prvi,day4Drugi;
	public TextMesh day5prvi;

	/// <summary>
	/// Coins paid per day index 0 to 4. Komunikacija.brojDanaDaily indexes this array directly, so
	/// a value outside 0..4 throws in OnEnable.
	/// </summary>
	public int[] nagradePoDanu = {20,50,100,200,500};
	
	void Start()
	{
		PodesiDaily(Komunikacija.brojDanaDaily);
	}

	private void PodesiDaily(int dan)
	{
		//ovo ispravljanje zato sto ne uzima editor i menja brojeve u 1
		if(day2prvi.text.Contains("1")	)
		{
			// Each "1" in a label becomes that slot's day number, so "Day 1" on the second slot
			// reads "Day 2". Once no "1" is left, later calls skip the label.
			day2prvi.text = day2prvi.text.Replace("1","2");		
		}
		if(day2Drugi.text.Contains("1")	)
		{
			day2Drugi.text = day2Drugi.text.Replace("1","2");		
		}
		if(day3prvi.text.Contains("1")	)
		{
			day3prvi.text = day3prvi.text.Replace("1","3");		
		}
		if(day3Drugi.text.Contains("1")	)
		{
			day3Drugi.text = day3Drugi.text.Replace("1","3");		
		}
		if(day4prvi.text.Contains("1")	)
		{
			day4prvi.text = day4prvi.text.Replace("1","4");		
		}
		if(day4Drugi.text.Contains("1")	)
		{
			day4Drugi.text = day4Drugi.text.Replace("1","4");		
		}
		if(day5prvi.text.Contains("1")	)
		{
			day5prvi.text = day5prvi.text.Replace("1","5");		
		}

		// Trace with dan = 2: days 0 and 1 show predjeni, day 2 shows trenutni, and days 3 and 4
		// show nepredjeni. Exactly one of the three objects is active per day, and all three
		// arrays need at least five entries.
		for(int i=0;i<5;i++)
		{
			if(i==dan)
			{
				trenutni[i].SetActive(true);
				predjeni[i].SetActive(false);
				nepredjeni[i].SetActive(false);
			}
			else if(i<dan)
			{
				trenutni[i].SetActive(false);
				predjeni[i].SetActive(true);
				nepredjeni[i].SetActive(false);
			}
			else
			{
				trenutni[i].SetActive(false);
				predjeni[i].SetActive(false);
				nepredjeni[i].SetActive(true);
			}
		}
	}


	/// <summary>
	/// On the first activation OnEnable runs before Start, so PodesiDaily runs twice then. The coin
	/// grant runs on every enable; with brojDanaDaily = 2 it adds 100 coins.
	/// </summary>
	void OnEnable()
	{
		PodesiDaily(Komunikacija.brojDanaDaily);
		int	kolicinaKoinaPom = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt ("brojKoina",kolicinaKoinaPom +nagradePoDanu[Komunikacija.brojDanaDaily]) ;
		CoinsKontroler.brojKoina +=nagradePoDanu[Komunikacija.brojDanaDaily];
		KontrolaDijaloga.aktivanDijalog = true;
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}


			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge();
			}

		}



		// A tap counts only when the press and the release raycast to the same object name. The
		// pressed name is kept in rez2dKamera between frames.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition) ;
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			// This local pom is separate from the field pom, which AnimacijaDugmeta uses to
			// remember the pressed button.
			string pom = RaycastFunct2DCamera(Input.mousePosition) ;
			
			if(rez2dKamera==pom)
			{
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}




	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugmeDaily")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
	}




	/// <summary>
	/// With on = 0 it stores the name and sets the Animator bool dugmePritisnuto. Any other value
	/// clears that bool on the stored object, so the button that was pressed is reset even if the
	/// pointer moved off it.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{ 
		if(on ==0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}	
	}




	/// <summary>
	/// Returns the name of the first collider hit within 30 units of HudCamera. It returns an empty
	/// string on a miss or whenever Komunikacija.Chartboost is set, which blocks every tap.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost) 
		{
			return hit.transform.name;		
		}		
		return "";		
	}



}
