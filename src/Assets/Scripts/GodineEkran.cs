/*
 * Runs a screen where the player picks a birth year and gender before loaderGame is activated.
 * Update treats a left-button press and release as a click only when both raycasts through
 * HudCamera hit the same object. Meanwhile the pressed object's Animator flag is set and then
 * cleared. Clicks dispatch by object name: arrows step SnapujSlider, gender buttons toggle
 * trenutniPol and refresh four indicator objects, and xDugme, OkDugme and Escape save the year and
 * gender. While Komunikacija.Chartboost is true, raycasts return nothing and Escape sends
 * SkloniChartboost instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class GodineEkran : MonoBehaviour {

   
    public Camera HudCamera;
    string rez2dKamera;
    public AudioSource zvuk;

    public GameObject loaderGame;

    public SnapujSlider slider;

    //0-niEnableovanDugme  1-muskiPol 2-zenskiPol 3-iMuskiIZenskiPol
    int trenutniPol = 3;

    /// <summary>
    /// Name of the object pressed on mouse down. The release call clears the same Animator even if
    /// the pointer moved away.
    /// </summary>
    string pom = "";

    public GameObject aktivanMuskiPol, neaktivanMuskiPol, aktivanZenskiPol, neaktivanZenskiPol;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {

            // With Chartboost flagged, Escape only asks Komunikacija to handle it, and neither the
            // year nor the gender is saved.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    // SendMessage defaults to requiring a receiver, so Unity logs an error if no
                    // component has SkloniChartboost.
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                  
                }
            }
            else
            {
                //ovde se u suprotnom samo dema, takodje cu se poslati godine i pol da bi se u varijanti da klike osetljivi svaim i slucajno ne pribeleze godine 50 a da ih nije ni video na ekranu
              
                PodesiGodineIPol();

                loaderGame.SetActive(true);
            }
           
        }

       





        if (Input.GetMouseButtonDown(0)) 
        {
            // Kept for the release check. An empty string means nothing was hit or Chartboost was
            // flagged.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera,0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string mysun = RaycastFunct2DCamera(Input.mousePosition);
            // A press and release over nothing both give "", so KlikNa2DObjekat("") runs and
            // matches no branch.
            if (rez2dKamera == mysun)
            { 
                KlikNa2DObjekat(mysun);
            }
            AnimacijaDugmeta(rez2dKamera,1);
        }
    }
    
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugme")
        {
            zvuk.Play();
            PodesiGodineIPol();

            loaderGame.SetActive(true);

          
        }
        else if (imeObjekta == "OkDugme")
        {
            zvuk.Play();
            PodesiGodineIPol();


            loaderGame.SetActive(true);
        }
        else if (imeObjekta == "StrelicaDoleDugme")
        {
            zvuk.Play();
            slider.KlikStrelicaDole();

           
            
        }
        else if (imeObjekta=="StrelicaGoreDugme")
        {
            zvuk.Play();
            slider.KlikStrelicaGore();

         
        }
        else if (imeObjekta == "DugmeMuskiPol")
        {
            zvuk.Play();
            KlikNaMuskiPol();
        }
        else if (imeObjekta == "DugmeZenskiPol")
        {
            zvuk.Play();
            KlikNaZenskiPol();
        }


    }


    void KlikNaMuskiPol()
    {
        Debug.Log("KlikNaMuskiPol");
        // Clicking the gender already selected returns to 3, both. Any other state selects male,
        // e.g. 3 to 1 to 3, and 2 to 1.
        if (trenutniPol == 1)
            trenutniPol = 3;
        else
            trenutniPol = 1;
        OsveziDugmiceZaPol();

    }
    void KlikNaZenskiPol()
    {
        Debug.Log("KlikNaZenskiPol");

        if (trenutniPol == 2)
            trenutniPol = 3;
        else
            trenutniPol = 2;
        OsveziDugmiceZaPol();
    }
    

    void OsveziDugmiceZaPol()
    {
        // States 3 and 0 both fall to the last branch, showing both genders inactive.
        if(trenutniPol == 1)
        {
            aktivanMuskiPol.SetActive(true);
            neaktivanMuskiPol.SetActive(false);
            aktivanZenskiPol.SetActive(false);
            neaktivanZenskiPol.SetActive(true);
        }else if(trenutniPol == 2)
        {
            aktivanMuskiPol.SetActive(false);
            neaktivanMuskiPol.SetActive(true);
            aktivanZenskiPol.SetActive(true);
            neaktivanZenskiPol.SetActive(false);
        }
        else
        {
            aktivanMuskiPol.SetActive(false);
            neaktivanMuskiPol.SetActive(true);
            aktivanZenskiPol.SetActive(false);
            neaktivanZenskiPol.SetActive(true);
        }

    }



    void PodesiGodineIPol()
    {
        // The year comes from the slider's snap index. It is the last snap target even while the
        // content is still moving.
        int godiste = slider.VratiTrenutnoGodishte();

        Debug.Log("godishte: " + godiste);

        PlayerPrefs.SetInt("GodishteIgraca", godiste);
        // Saving to PlayerPrefs happens regardless. Sending to Komunikacija only happens if that
        // object exists in the scene.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PosaljiGodineIPol(godiste, trenutniPol);
        }
    }


    void AnimacijaDugmeta(string arg, int on)
    {
        // 0 means press: the name is remembered. Any other value clears the flag on the remembered
        // object, not on arg.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

                }
            }
            
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
                
        }
    }



    string RaycastFunct2DCamera(Vector3 tach) //Ray, RaycastHit
    {
        RaycastHit hit;
        // Hits are limited to colliders within 30 units. The Chartboost check makes every raycast
        // report no hit while it is set.
        Ray raycast = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
  


        if (Physics.Raycast(raycast, out hit, 30) && Komunikacija.Chartboost==false)
        {
            return hit.transform.name;
        }
        
        return "";
    }
}
