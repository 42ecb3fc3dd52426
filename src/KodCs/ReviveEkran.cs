/*
 * Handles input on a screen that hides the HUD and marks a dialog as shown while it is enabled.
 * Escape either asks the KomunikacijaZmija object to hide Chartboost or opens the end screen. A
 * tap on NoDugme or YesDugme counts only when the same HUD object is under the pointer at both
 * press and release.
 */
using UnityEngine;


public class ReviveEkran : MonoBehaviour {
    
    public Camera HudCamera;

    public GameObject ceoHUD;

    string rez2dKamera = string.Empty;


     void OnEnable() {

         ceoHUD.SetActive(false);
         KontrolaDijalogaZmija.DijalogPrikazan = true;
    }

     void OnDisable()
     {

         // Disabling clears the flag outright, even if another dialog had set it.
         KontrolaDijalogaZmija.DijalogPrikazan = false;
     }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {

            if (KomunikacijaZmija.Chartboost)
            {
                if (GameObject.Find("KomunikacijaZmija") != null)
                {

                    GameObject.Find("KomunikacijaZmija").SendMessage("SkloniChartboost");
                }
            }
            else
            {

                //ovde je ako je ekran za revive
                //da se otvori ekran za kraj partije

                if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("UpaliKrajEkran");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The pressed name is kept across frames until release so the two can be compared.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera.Contains("Dugme"))
            {
                AnimateButton(rez2dKamera, true);
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            string vratiRez = RaycastFunct2DCamera(Input.mousePosition);

            // Release animates the button pressed earlier, so it pops back up even if the pointer
            // slid off it.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimateButton(rez2dKamera, false);
            }

            // A tap on empty space gives two empty strings, which match, but an empty name selects
            // no branch in KlikNa2DObjekat.
            if (rez2dKamera == vratiRez)
            {
                KlikNa2DObjekat(vratiRez);
            }

        }


	}


    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "NoDugme")
        {
            if (GameObject.Find("ZvuciSveZmija") != null)
            {
                GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);
            }

            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("UpaliKrajEkran");
            }
       

        }
        else if (imeObjekta == "YesDugme")
        {
            if (GameObject.Find("ZvuciSveZmija") != null) {
                GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                // YesDugme sends PustiVideoReklame with "minigames" to Komunikacija; this script
                // does not revive by itself.
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");

            }
           

        }

    }

    void AnimateButton(string ime, bool pritisnuto)
    {


        if ((ime.Contains("Dugme")) && (GameObject.Find(ime).GetComponent<Animator>() != null))
        {
            GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
        }

    }

    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        // Casts up to 30 units from the HUD camera and reports no hit while
        // Komunikacija.Chartboost is true, so taps are ignored then.
        if (Physics.Raycast(ray, out hit, 30) && ((Komunikacija.Chartboost == false)))
        {

            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }



    }
}
