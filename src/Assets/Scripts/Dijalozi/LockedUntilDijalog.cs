/*
 * Locked-content dialog that sets KontrolaDijaloga.aktivanDijalog while enabled and closes on
 * Escape or xDugme. On BuyNowDugme it asks the coin controller whether novaCena coins are
 * available. If they are, it closes all dialogs; if not, it opens the not-enough-coins dialog
 * through KontrolaProtokaKrozEkrane.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour {

	public CoinsKontroler kontrolaNovcica;
	public Camera HudCamera;
	private string rez2dKamera;
	private int novaCena;
	public TextMesh brojLevela,cena;
	public GameObject DnevnaSobaDecor,KuhinjaSobaDecor,KupatiloSobaDecor,SpavacaSobaDecor,DressUpSoba;
	public KontrolaZvuka kojiZvuk; 
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	private string pom = "";


	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog = true;

		PodesiSe();
	}




	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}


	public void PodesiSe()
	{
		
		
	}

	
	
	// Update is called once per frame
	void Update () {
		// While Komunikacija.Chartboost is set, Escape asks the Komunikacija object to dismiss
		// that overlay instead of closing this dialog. If that object is absent, Escape does
		// nothing.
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
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition) ;
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition) ;
			
			// The click fires only when the press and the release hit the same object name.
			if(rez2dKamera==pom)
			{
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="xDugme")
		{
			kojiZvuk.PustiZvuk(0);

			kontrolaDijaloga.UgasiDijaloge();
		
		}
		else if(imeObjekta=="BuyNowDugme")
		{
			// The result of ProveriDaLiImaDovoljnoKoina picks the branch. Sound 0 plays only on
			// the failing branch, not on a successful purchase.
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena) )
			{
				
				kontrolaDijaloga.UgasiDijaloge();	
			}
			else
			{
				kojiZvuk.PustiZvuk(0);

				Debug.Log("NEMa PARA OTVARAM SHOP");;
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
			}

		}	
		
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
	
	
	
	
	/// <summary>
	/// Returns the hit object's name within 30 units, or an empty string on a miss or while
	/// Komunikacija.Chartboost is set.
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
