/*
 * Potion fridge screen where the player spends coins on four potions. Start writes the fixed
 * prices into two sets of labels. OnEnable loads the owned counts from the PlayerPrefsX key
 * "kolicinaNamirnicaPotions" and OnDisable writes them back, so new purchases are stored only when
 * the screen is disabled. A tap on an object named Hrana followed by an index checks coins. If
 * there are enough, it drops a potion prefab into holderZaKupljenuHranu and raises the count; if
 * not, it sets shopIzFrizidera and opens the not-enough-coins dialog.
 */
using UnityEngine;

public class Frizider7Potions : MonoBehaviour {
	public KontrolaProtokaKrozEkrane kontrolaSvihEkrana;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	private Komunikacija kom;
	public Transform holderZaKupljenuHranu;
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	
	public	CoinsKontroler KontrolerNovcica;
	public KontrolaZvuka kojiZvuk; 
	

	
	public GameObject notCoinsDijalog;
	/// <summary>
	/// Static flag set when the coin shop or the not-enough dialog is opened from here.
	/// NotEnoughCoinsDijalog clears it when closed without going to the shop.
	/// </summary>
	public static bool shopIzFrizidera;
	
	public TextMesh[] ceneProizvoda;
	public TextMesh[] ceneProizvodaIza;
	/// <summary>
	/// Prices by potion index 0 to 3. Start needs ceneProizvoda and ceneProizvodaIza to hold at
	/// least four entries each.
	/// </summary>
	private int[] ceneHranePotions =new int[4]{100,200,100,3000};

	private int[] kolicinaNamirnicaPotions = new int[4];
	private string pom = "";
	
	// Use this for initialization
	void Start () {
		for(int i=0;i<ceneHranePotions.Length;i++)
		{
			ceneProizvoda[i].text = ceneHranePotions[i].ToString();
			ceneProizvodaIza[i].text = ceneHranePotions[i].ToString();
		}
		
		// kom stays null when no Komunikacija object exists, and KupioHranu then skips event
		// logging.
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}
	
	
	
	Transform prosli;
	int pomCount;
	void OnEnable()
	{
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);


		// A stored size of 1 hides the baby potion and its shelf. Any other value shows them,
		// including the default 6 used when nothing is saved.
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(velicinaPande == 1)
		{
			SkloniBabyPotion();
		}
		else
		{
			PrikaziBabyPotion();
		}

	}


	public GameObject potionBaby;
	public GameObject policaBaby;

	private void SkloniBabyPotion()
	{
		potionBaby.SetActive(false);
		policaBaby.SetActive(false);
	}

	private void PrikaziBabyPotion()
	{
		potionBaby.SetActive(true);
		policaBaby.SetActive(true);
	}


	void OnDisable()
	{
		
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
	}
	
	
	void KupioHranu(int kojaHrana)
	{
		// Only the in-memory array changes here; OnDisable saves it.
		kolicinaNamirnicaPotions[kojaHrana] ++ ;
		
		switch(kojaHrana)
		{
			case 0: 
				
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("Kupio HealthPotion");
				}
				break;
			case 1: 
				
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("Kupio HungryPotion");
				}
				break;	
			case 2: 
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("Kupio EnergyPotion");
				}
				break;	
			case 3: 
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("Kupio SizePotion");
				}
				break;	
			default: Debug.Log("Greska "); break;
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		// Both non-Chartboost branches return to the previous room and do nothing while
		// notCoinsDijalog is active. The first one also clears SpavacaSoba.FriziderIzSpavaceSobe.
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
			if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
			{
				SpavacaSoba.FriziderIzSpavaceSobe=false;
				kontrolaSvihEkrana.UpaliPrethodnuSobu();
				
			}
			else if(!notCoinsDijalog.activeInHierarchy )
			{
				kontrolaSvihEkrana.UpaliPrethodnuSobu();
			}
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition) ;
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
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
		Debug.Log("klik na "+imeObjekta);
		
		
		if(imeObjekta=="xDugme")
		{
			
		kojiZvuk.PustiZvuk(0);
			if(SpavacaSoba.FriziderIzSpavaceSobe && !notCoinsDijalog.activeInHierarchy)
			{
				SpavacaSoba.FriziderIzSpavaceSobe=false;
				kontrolaSvihEkrana.UpaliPrethodnuSobu();
				
			}
			else if(!notCoinsDijalog.activeInHierarchy )
			{
				kontrolaSvihEkrana.UpaliPrethodnuSobu();
			}
		}
		else if (imeObjekta.Contains("Hrana"))
		{
			
			// Everything after the first five characters is parsed as the index, so "Hrana2" buys
			// potion 2 for 200 coins. Non-digits there make int.Parse throw, and an index above 3
			// falls outside the price array.
			int kojaHrana = int.Parse(imeObjekta.Substring(5));
			
			KupiHranu(kojaHrana);
		}
		
		else if(imeObjekta=="CoinsHolderDugme")
		{
			kojiZvuk.PustiZvuk(0);
			shopIzFrizidera=true;
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();

		}
		
	}
	
	
	void KupiHranu(int kojaHrana)
	{
		// The item appears and its count rises only when the coin check passes. Sound 34 plays on
		// success and sound 28 on failure.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHranePotions[kojaHrana]))
		{
			
			kojiZvuk.ZaustaviSveZvuke();
			kojiZvuk.PustiZvuk(34);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}
		else
		{
			kojiZvuk.PustiZvuk(28);
			
			Debug.Log("prikazi not enought coins");
			shopIzFrizidera=true;
			
	
			kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
		}
	}
	
	void InstancirajHranu(int kojaHrana)
	{
		// The prefab and its spawn point share the potion index, so hraneKojePadaju and
		// hraneZaPozicije need an entry for every index from 0 to 3.
		GameObject jaPrefab = Instantiate(hraneKojePadaju[kojaHrana], hraneZaPozicije[kojaHrana].position,Quaternion.identity) as GameObject;
		jaPrefab.transform.parent = holderZaKupljenuHranu;
		jaPrefab.transform.SetAsFirstSibling();
		prosli = jaPrefab.transform;
		Debug.Log("bacena");
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	
	
	
	
	
	
	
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
