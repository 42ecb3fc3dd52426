/*
 * Shows a special-offer purchase screen with two prices read from Komunikacija's static fields,
 * and cycles the character through costume and accessory combinations. OnEnable asks Komunikacija
 * to check prices, starts the styling cycle and makes the buy button blink. OnDisable stops the
 * cycle. Each frame, Update maps Escape to navigation back and pairs a mouse press with its
 * release through a HUD-camera raycast, so a button acts only when both land on the same object.
 * Static flags on other screens decide where leaving this screen returns to.
 */
using UnityEngine;
using System.Collections;

public class SpecialOfferDijalog : MonoBehaviour {
	public Camera HudCamera;
	public TextMesh cenaTrenutna, cenaSaPopustom;
	string rez2dKamera = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Komunikacija kom;
	public GameObject BuyDugme,efekat;
	
	//SPECIAL
	public GameObject[] costumesOut;
	public GameObject[] costumesHairs;
	public GameObject[] OutFit,Naocare,Kape;
	/// <summary>
	/// Step of the styling cycle, from 0 to 6; MenjajStajlinege advances it and wraps it back to 0.
	/// </summary>
	int brojac = 0;
	string cenaSpec1 = "$4.99";
	string cenaSpec2 = "$7.99";
	string pom = string.Empty;

	void OnEnable()
	{
		efekat.SetActive (false);

		if(GameObject.Find ("Komunikacija") != null)
			GameObject.Find ("Komunikacija").SendMessage("ProveriCene","sss");

		if(GameObject.Find ("Komunikacija") != null)
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();

		// The first styling step runs after 0.5 seconds, then one step every 1.5 seconds until
		// OnDisable cancels it.
		InvokeRepeating ("MenjajStajlinege", 0.5f, 1.5f);
		// Prices are set now and again 0.2 seconds later, so a value Komunikacija changes in that
		// interval still appears.
		StartCoroutine("PostaviCene");
		cenaTrenutna.text = Komunikacija.CenaFullGame;
		cenaSaPopustom.text = Komunikacija.CenaSpecialOffer;

		if(BuyDugme.GetComponent<Animator>() != null)
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
	}
	
	IEnumerator PostaviCene()
	{
		yield return new WaitForSeconds(0.2f);

		cenaTrenutna.text = Komunikacija.CenaFullGame;
		cenaSaPopustom.text = Komunikacija.CenaSpecialOffer;

	}

	/// <summary>
	/// Shows full costume kostim alone: every outfit, pair of glasses and hat is hidden, then every
	/// costume, then the chosen costume and its hair. costumesHairs must be at least as long as
	/// costumesOut, because one loop indexes both.
	/// </summary>
	void UpaliKostim(int kostim)
	{

		for(int i=0;i<OutFit.Length;i++)
			OutFit[i].SetActive(false);
		
		for(int i=0;i<Naocare.Length;i++)
			Naocare[i].SetActive(false);
		
		for(int i=0;i<Kape.Length;i++)
			Kape[i].SetActive(false);
		
		for(int i=0;i<costumesOut.Length;i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		costumesOut[kostim].SetActive(true);
		costumesHairs[kostim].SetActive(true);
	}
	
	/// <summary>
	/// UpaliOutfit, UpaliKapu and UpaliNaocare share one pattern: hide all full costumes, hide only
	/// their own category, then show the given index, where -1 leaves that category empty. They
	/// leave other categories untouched, so one step can combine them.
	/// </summary>
	void UpaliOutfit(int outfit)
	{
		
		for(int i=0;i<costumesOut.Length;i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0;i<OutFit.Length;i++)
			OutFit[i].SetActive(false);
		
		//No outfit
		if (outfit != -1) 
		{
			OutFit [outfit].SetActive (true);
		}
		
		
	}
	
	void UpaliKapu(int kapa)
	{
		for(int i=0;i<costumesOut.Length;i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0;i<Kape.Length;i++)
			Kape[i].SetActive(false);
		
		//No hat
		if (kapa != -1) 
		{
			Kape [kapa].SetActive (true);
		}
		
		
	}
	
	void UpaliNaocare(int naocare)
	{
		for(int i=0;i<costumesOut.Length;i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0;i<Naocare.Length;i++)
			Naocare[i].SetActive(false);
		
		//No glases
		if (naocare != -1) 
		{
			Naocare [naocare].SetActive (true);
		}
		
		
	}


	/// <summary>
	/// Runs one step of the cycle: steps 0 to 2 show the three full costumes, and steps 3 to 6
	/// combine outfits with hats and glasses. At step 6 brojac is set to -1, so the increment below
	/// brings it back to 0. Glasses are not touched at step 6, so they stay hidden from step 5. The
	/// effect object is switched off at the start of every step and back on at the end.
	/// </summary>
	void MenjajStajlinege()
	{
		efekat.SetActive (false);

		if (brojac == 0) 
		{
			UpaliKostim(0);
		}
		
		else if(brojac == 1)
			{
				UpaliKostim(1);
			}
		else if(brojac == 2)
			{
				UpaliKostim(2);
			}

		else if(brojac == 3)
			{
				UpaliOutfit(0);

				UpaliKapu(1);
				UpaliNaocare(0);

			}

		else if(brojac == 4)
			{
				UpaliOutfit(1);
				UpaliKapu(0);
				UpaliNaocare(1);

			}
		else if(brojac == 5)
			{

				UpaliOutfit(2);
				UpaliKapu(-1);
				UpaliNaocare(-1);

			}

		else if(brojac == 6)
			{
				UpaliOutfit(3);
				UpaliKapu(2);
				brojac = -1;
			}
		

		brojac++;

		efekat.SetActive (true);
	}

	void UgasiSveOutFitove()
	{
		for(int i=0;i<OutFit.Length;i++)
			OutFit[i].SetActive(false);

		for(int i=0;i<Naocare.Length;i++)
			Naocare[i].SetActive(false);

		for(int i=0;i<Kape.Length;i++)
			Kape[i].SetActive(false);
	}

	void OnDisable()
	{
		CancelInvoke ("MenjajStajlinege");
		efekat.SetActive (false);
	}

	void Update ()
	{
	
		// Escape returns to the coin shop if the screen was opened from it, clearing that flag;
		// otherwise it returns to the previous room.
		if (Input.GetKeyUp(KeyCode.Escape)) 
			{

			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		
		
		
		// The press stores the name of the object under the pointer. The release raycasts again
		// and clicks only if the name matches, while the release animation always targets the
		// pressed object.
		if (Input.GetMouseButtonDown(0) == true)  
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} 
		else if (Input.GetMouseButtonUp (0) == true) 
		{
			string pom2 = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera == pom2)
				KlikNa2DObjekat(pom2);
			AnimacijaDugmeta(rez2dKamera, 1);
			
		}
		
		
	}
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		// The full-game button leaves the screen. The origin flags are checked in order (shop,
		// living-room decor, dress-up), and the first one set is cleared. Only the shop flag leads
		// anywhere but the previous room.
		if(imeObjekta == "xDugmeBuyFullGame")
		{
			kojiZvuk.PustiZvuk(0);

			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne)
			{
				DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else if(DressUpSoba.buyFullGameIzDressUp)
			{
				DressUpSoba.buyFullGameIzDressUp= false;
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else
				kontrolaProtoka.UpaliPrethodnuSobu();
		}
		

		else if(imeObjekta == "BuySpecialDugme")
		{
			kojiZvuk.PustiZvuk(0);
			// Buys the special offer while Komunikacija.prikaziSpecial is set, otherwise the full
			// game; nothing happens if Komunikacija was not found in OnEnable.
			if(Komunikacija.prikaziSpecial)
			{
				if(kom != null)
					kom.InAppKupovina("InAppSpecialOffer");
			}
			else
			{
				if(kom != null)
					kom.InAppKupovina("InAppFullGame");
			}
		}
		
	}
	
	/// <summary>
	/// An onn of 0 is a press and stores the name in pom; any other value is a release and acts on
	/// pom, not arg. For the special buy button, blinking stops while it is held and resumes on
	/// release.
	/// </summary>
	void AnimacijaDugmeta(string arg, int onn)
	{
		Debug.Log ("AnimacijaDugmeta " + arg + " je: " + onn);
		
		if (onn == 0) 
		{
			pom = arg;

			if(pom == "BuySpecialDugme")
			{
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",false);
			}

			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);

			if(pom == "BuySpecialDugme")
			{
				if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);
			}
		}
	}
	
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD-camera ray. It
	/// returns an empty string on a miss or while Komunikacija.Chartboost is set.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{ 
		RaycastHit hit; 
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f); 
		if(Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) 
			return hit.transform.name; 
		return string.Empty; 
	} 

}
