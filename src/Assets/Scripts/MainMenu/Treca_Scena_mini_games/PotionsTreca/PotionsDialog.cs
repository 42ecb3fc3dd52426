using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Potion dialog. Each PotionDugme button checks coins against its price. It then either applies
/// the potion and closes dialogs, or opens the not-enough-coins dialog and leaves this one open.
/// </summary>
public class PotionsDialog : MonoBehaviour {

	
	public AudioSource prviZvuk;
	public AudioSource drugiZvuk;
	public Camera HudCamera;//NA samo kamera za izvlacenje kor tacke za objekat
	string rez2dKamera;//vraca objekat na koji smo dotakli
    public KontrolaZvuka kojiZvuk;

	//statovi koji uticu na izlaz
   public KontrolaDijaloga kontrolaDijaloga;
   
   public CoinsKontroler kontrolerNovcica;
   public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
   public KontrolaEnergija energije;


	string pom = "";

    /// <summary>
    /// Prices are indexed by button number: PotionDugme0 to PotionDugme2 cost 100 and PotionDugme3
    /// costs 3000. A new potion button needs a matching entry here.
    /// </summary>
    private int[] CenePotiona = new int[] {100, 100, 100, 3000};
    
    // Use this for initialization
    void Start ()
	{

    }
    
   IEnumerator PustiZvuke()
   {
		// WaitForSeconds runs on scaled time. The sounds play about 0.7 s and 1.45 s after
		// enabling, and not at all while timeScale is 0.
		yield return new WaitForSeconds(0.7f);
		if (prviZvuk != null)
		{ 
		  	  prviZvuk.Play();
		}
		yield return new WaitForSeconds(0.75f);
		if (drugiZvuk != null)
		{ 
		  	  drugiZvuk.Play();
		}
    }
    
    
	void OnEnable()
	{
		// The coroutine is started by name, so renaming PustiZvuke means changing this string too.
		StartCoroutine("PustiZvuke");
		KontrolaDijaloga.aktivanDijalog = true;
		// With no saved VelicinaPande the default 6 is used and the child is hidden. A saved value
		// of 3 or less shows it.
		int velPande = PlayerPrefs.GetInt("VelicinaPande", 6);//zato sto svakako bi pukao program ako mu stisnes iz nekog razloga velicinu=1
		if(velPande > 3)
		{
			// Fixed hierarchy path: child 1 of child 5 of child 0. Reordering children in the
			// prefab changes which object is toggled.
			transform.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
		}
		else
		{
			transform.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
		}
	}
	
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		
	}


		










	// Update is called once per frame
	void Update () 
	{
		
	
		if(Input.GetKeyUp(KeyCode.Escape))
		{
            if (Komunikacija.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                { GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); }
            }
            else
            {
                kontrolaDijaloga.UgasiDijaloge();
            }
        }
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
		    rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);//samo ide rayo i vraca string
		    AnimacijaDugmeta(rez2dKamera,0);
		}//END if(Input.GetMouseButton(0) 	
       	else if (Input.GetMouseButtonUp(0))
       	{
       		string rezm = RaycastFunct2DCamera(Input.mousePosition);
       		// The release must hit the same object as the press, so dragging off a potion button
       		// buys nothing.
       		if( rez2dKamera ==  rezm)
       		{
       			KlikNa2DObjekat(rezm);
       		}//END  if( rez2dKamera ==  rezm)
       		AnimacijaDugmeta(rez2dKamera,1);
       	}//END 	else if (Input.GetMouseButtonUp(0))
	}//END Update () 
	
	
	void KlikNa2DObjekat(string imeObjekta)//proverava na koji dodir je kliknuto
	{

       // Unlike the other dialogs, the click sound plays only when a listed button was hit. An
       // empty name does nothing.
       if( imeObjekta == "xDugmePotions")//6
       {
           kojiZvuk.PustiZvuk(0);
           kontrolaDijaloga.UgasiDijaloge();
       }
       else if( imeObjekta == "PotionDugme0")
       {
           kojiZvuk.PustiZvuk(0);
           if (kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[0]))
           {
               energije.PopioPotionHealth();
               kontrolaDijaloga.UgasiDijaloge();       
           }
           else
           {
               // Sound 28 plays after sound 0, and this dialog is not closed.
               kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
               kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();

           }
       }
       else if( imeObjekta == "PotionDugme1")
       {
           kojiZvuk.PustiZvuk(0);
            if (kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[1]))
            {
               
               //energije ote je skriptak
               energije.PopioPotionEnergijaSpavanje();

                // Only an active 4MiniGamesEkran is found. The message is sent before dialogs are
                // closed.
                if (GameObject.Find("4MiniGamesEkran"))
                {
                    GameObject.Find("4MiniGamesEkran").SendMessage("UpaliMiniIgruPoslePotion");
                }
                
                kontrolaDijaloga.UgasiDijaloge();      
           }
           else
           {
               kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
               kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();

           }
       }
       else if( imeObjekta == "PotionDugme2")
       {
           kojiZvuk.PustiZvuk(0);
           if (kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[2]))
           {
               
               energije.PopioPotionHungry();//energije je scriptak
               
               kontrolaDijaloga.UgasiDijaloge();       
           }
           else
           {
               kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
               kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();

           }

       }
       else if( imeObjekta == "PotionDugme3")
       {
           kojiZvuk.PustiZvuk(0);
           if (kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[3]))
           {
               
               //energije je skriptak
               energije.PopioPotionSize();
               
               kontrolaDijaloga.UgasiDijaloge();        
           }
           else
           {
               kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
               kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();

           }

       }
      
      
      
    }//end KlikNa2DObjekat(string imeObjekta)
     
    
	
	/// <summary>
	/// With on 0 it stores the name in pom and sets dugmePritisnuto. Any other value clears the
	/// flag on the stored object.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		    {
		        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		    }//END 	if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
       }//END if(on == 0)
       else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		    {
		        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		    }//END 	if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
       }//END else if if(on == 0)
	}//END AnimacijaDugmeta(		
	
	string RaycastFunct2DCamera(Vector3 tach)//iz tacke na ekranu ispucava ray kroz kameru za 2Dobjekato i vraca ime objekta
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*(4.71f));

		// Returns an empty string on a miss within 30 units or while the Chartboost flag is set.
		// That empty name matches no potion button.
		if (Physics.Raycast (ray, out hit, 30f) && Komunikacija.Chartboost == false)
		{

            return hit.transform.name;
		    

		}//END    if (Physics.Raycast (ray, out hit, 30f))
		else 
		{
			return "";//ne treba 
		}//END  if (Physics.Raycast (ray, out hit,100))
		
	}//END void RaycastFunctCamera2D()
	
}//END public class PotionsDialog : MonoBehaviour {
