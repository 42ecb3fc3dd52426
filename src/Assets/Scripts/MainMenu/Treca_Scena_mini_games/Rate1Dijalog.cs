using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rating dialog. HappyDugme opens the second rating dialog. X, Sad and Normal close dialogs
/// through kontrolaDijaloga.
/// </summary>
public class Rate1Dijalog : MonoBehaviour {

	public Camera HudCamera;//NA samo kamera za izvlacenje kor tacke za objekat
	string rez2dKamera;//vraca objekat na koji smo dotakli
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

	//statovi koji uticu na izlaz
    public KontrolaDijaloga kontrolaDijaloga;


	string pom = "";

    // Use this for initialization
    void Start ()
	{
		
    }

	void OnEnable()
	{
        // aktivanDijalog is raised only around the UgasiDijaloge call and cleared right after, so
        // it stays false while this dialog is shown.
        KontrolaDijaloga.aktivanDijalog = true;
        kontrolaDijaloga.UgasiDijaloge();
        KontrolaDijaloga.aktivanDijalog = false;

    }


	void OnDisable()
	{
        KontrolaDijaloga.aktivanDijalog = false;
	}





	// Update is called once per frame
	void Update () {



		if(Input.GetKeyUp(KeyCode.Escape))
		{
            // With the Chartboost flag set, Escape goes to Komunikacija and the dialog stays open.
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

		    rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		    AnimacijaDugmeta(rez2dKamera,0);
		}//END if(Input.GetMouseButton(0) 	
       	else if (Input.GetMouseButtonUp(0))
       	{
       		string rezm = RaycastFunct2DCamera(Input.mousePosition);
       		// The release must hit the pressed object. Two misses also match and still play the
       		// click sound.
       		if( rez2dKamera ==  rezm)
       		{
       			KlikNa2DObjekat(rezm);
       		}//END  if( rez2dKamera ==  rezm)
       		AnimacijaDugmeta(rez2dKamera,1);
       	}//END 	else if (Input.GetMouseButtonUp(0))
	}//END Update () 
	
	
	void KlikNa2DObjekat(string imeObjekta)//proverava na koji dodir je kliknuto
	{
        
        // Logs every click name, including the empty string from a miss.
        Debug.Log("imeObjektaRate1: " + imeObjekta);
        kojiZvuk.PustiZvuk(0);
       if( imeObjekta == "xDugme")//6
       {
         
           kontrolaDijaloga.UgasiDijaloge();
       }
       else  if( imeObjekta == "SadDugme")//5
       {
           kontrolaDijaloga.UgasiDijaloge();
       
       }
       else  if( imeObjekta == "NormalDugme")//9
       {
           kontrolaDijaloga.UgasiDijaloge();
       
       }
       else  if( imeObjekta == "HappyDugme")//10
       {
           // This dialog is not closed here; only the second dialog is opened.
           kontrolaProtoka.UpaliRate2Dijalog();
       
       }

    }//end KlikNa2DObjekat(string imeObjekta)
    
    
    
	
	/// <summary>
	/// With on 0 it stores the name in pom and presses that button. Other values release the stored
	/// button and ignore arg.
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
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*(4.71f));//u ispod cemo ih saberati
		// Returns an empty string on a miss within 30 units or while the Chartboost flag is set.
		// Names are compared literally.
		if (Physics.Raycast (ray, out hit, 30f) && Komunikacija.Chartboost == false)
		{
			return hit.transform.name;
		}//END    if (Physics.Raycast (ray, out hit, 30f))
		else 
		{
			return "";//ne treba 
		}//END  if (Physics.Raycast (ray, out hit,100))
		
	}//END void RaycastFunctCamera2D()
	








}//END public class Rate1Dijalog : MonoBehaviour {
