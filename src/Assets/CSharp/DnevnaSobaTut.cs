/*
 * Handles input for the living-room step of the tutorial. Each frame it watches Escape and the
 * left mouse button, and raycasts the press and release points through both the HUD camera and the
 * main camera. A press on the panda's belly or head collider starts petting through the animation
 * and energy controllers, and the release ends it. A press and release on the same HUD button
 * plays its press animation and passes the click to the screen-flow controller. Fields set on
 * press (rez2dKamera, rez3dKamera, pom) are read again on release, so a press must come before its
 * release.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTut : MonoBehaviour
{
	public Transform Panda3DModel;
	public Transform pozicijaUsta;

	public Camera HudCamera;
	public Camera MainCamera;

	public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
	public KontrolaEnergijaTut energije;
	public KontrolaAnimacijaTut animacije;

	public KontrolaZvuka zvuci;
	
	public GameObject AktivnoDugmeZaSobu;



	/// <summary>
	/// When true, both press and release handling in Update are ignored; OnEnable clears it.
	/// </summary>
	private bool OnemoguciKlik;
	/// <summary>
	/// Cleared on every release; the swipe-check coroutines start petting only if it is still true
	/// after their delay.
	/// </summary>
	private bool drziPristisnuto;
    /// <summary>
    /// True between a petting start and its end; on release it decides whether the release ends
    /// petting or counts as a 3D click.
    /// </summary>
    private bool PoceoStomak;
	private bool PoceoSwipePrazno;
    private bool pratiGlavom;

    private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;

    private string rez2dKamera;
    private string rez3dKamera;

	/// <summary>
	/// Screen width captured in Start; one fifth of it is the swipe threshold.
	/// </summary>
	private float Sirina;

	public GameObject BubbleMazenja;

	private float poceoGolicanje;
	private float zavrsioGolicanje;

	private bool pauza;

	private string pom = string.Empty;

	void Start()
	{
		Sirina = Screen.width;
		pauza = true;

		animacije.PustiIdle("dnevnaSobaTut");
	}

	void OnEnable()
	{
		OnemoguciKlik = false;

		RenderSettings.ambientLight = Color.white;

		AktivnoDugmeZaSobu.SetActive(true);
	}

	void OnDisable()
	{
		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)         
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}

	void Update()
	{
		// Escape first dismisses an open Chartboost overlay; only when none is shown and no dialog
		// is open does it skip the tutorial.
		if (Input.GetKeyUp(KeyCode.Escape))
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
				if(!KontrolaDijaloga.aktivanDijalog)
				{
					kontrolaProtokaKrozEkrane.PreskociTutorijal();
				}
			}
		}

		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			// An empty HUD result means no button was hit, so the 3D hit decides; a HUD hit takes
			// priority over the panda behind it.
			if(rez2dKamera == string.Empty)
			{
				// Belly and head start the same petting, and neither does so while the panda is
				// sick.
				if(rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
				{
					PoceoStomakGolicanje();
				}
				else if(rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
				{
					PoceoStomakGolicanje();
				}
			}		
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string pom2 = RaycastFunct2DCamera(Input.mousePosition);
			string pom3 = RaycastFunct3DCamera(Input.mousePosition);

			drziPristisnuto = false;

			// Branches on the press-time HUD result, not the release one, so a press that began on
			// a button is handled as a button release wherever the pointer ends.
			if(rez2dKamera == string.Empty)
			{
				if(PoceoStomak)
				{
					ZavrsiStomakGolicanje();
				}
				else
				{
					// A 3D click counts only if press and release hit the same object.
					if(rez3dKamera == pom3)
					{
						KlikNa3DObjekat(pom3);
					}
				}
			}
			else
			{
				// The click fires only when the release lands on the pressed button, but the
				// pressed animation is reset either way.
				if(rez2dKamera == pom2)
				{
					KlikNa2DObjekat(pom2);
				}

				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	/// <summary>
	/// Waits 0.3 s, then samples the pointer; a move past the swipe threshold ends it, otherwise
	/// petting starts if the button is still held.
	/// </summary>
	IEnumerator ProveriSwipeStomaka()
	{
		yield return new WaitForSeconds(0.3f);		
		
		PozicijaMisKrajnja = Input.mousePosition;
		
        if(IspitivanjeSvajpa())
		{
			yield break;
		}
		
		if (drziPristisnuto) 
		{
			PoceoStomakGolicanje();
		}		
	}

	/// <summary>
	/// Same check as for the belly, with a shorter 0.2 s wait.
	/// </summary>
	IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds(0.2f);		
		
		PozicijaMisKrajnja = Input.mousePosition;
		
        if(IspitivanjeSvajpa())
		{
			yield break;
		}
		
		if (drziPristisnuto) 
		{
			PoceoStomakGolicanje();
		}		
	}

    /// <summary>
    /// Stops the pending living-room bubble coroutine so it cannot appear during petting, then
    /// starts the petting animation, applies the energy effect and hides the petting bubble.
    /// </summary>
    void PoceoStomakGolicanje()
    {
		kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();

		Debug.Log("Poceo stomak ili glava mazenje");
		
        PoceoStomak = true;
		
        animacije.PoceoGolicanje();
		
        energije.Mazenje();
		
		BubbleMazenja.SetActive(false);
    }
	
    void ZavrsiStomakGolicanje()
    {
		Debug.Log("Zavrshio stomak ili glava mazenje");
		
        PoceoStomak = false;
		
        animacije.ZavrshioGolicanje();
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
		if(!KontrolaAnimacija.zabranaKlika)
		{
			if(imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe)
			{
			}
		}
    }
	
    void KlikNa2DObjekat(string imeObjekta)
    {
		zvuci.PustiZvuk(0);

        if(imeObjekta == "KuhinjaSobaDugme")
        {
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
		else if(imeObjekta == "SkipDugme")
		{
			kontrolaProtokaKrozEkrane.PreskociTutorijal();
		}
    }

	void OnApplicationPause(bool arg)
	{
		if(!pauza)
		{
			return;
		}

		if (arg)
		{
		}

		if (!arg)
		{

		}
	}

	/// <summary>
	/// Reports a swipe when the pointer moved more than a fifth of the screen width along either
	/// axis, in either direction. On a 1080-pixel-wide screen the limit is 216 pixels, so a
	/// 200-pixel drag is not a swipe. The vertical test also uses the width.
	/// </summary>
	private bool IspitivanjeSvajpa()
	{
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f)
		{  
			return true;
		}
		
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5f)
		{
			return true;
		}

		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5f)
		{  
			return true;
		}
		
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5f)
		{
			return true;
		}

		return false;
	}

    /// <summary>
    /// With on equal to 0 it stores the button name and sets its pressed flag. Any other value
    /// clears the flag on the name stored at the last press, so a release resets the pressed button
    /// even if the pointer moved off it.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
        {
            pom = arg;

            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the HUD camera ray. It
    /// returns an empty string on a miss or while a Chartboost overlay is showing, which blocks
    /// every click.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same as the HUD version but through the main camera, which is where the panda's colliders
    /// are hit.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }
        
        return string.Empty;
    }
}
