/*
 * Runs a reward dialog. On opening, it plays a sound chosen by reward type and loaded scene and
 * marks a dialog as active. It closes through KontrolaDijaloga on Escape or a tap. Closing resets
 * Time.timeScale to 1 and clears the active flag, and taps pair a press with its release by
 * raycast name.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardDijalog : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

	public KontrolaDijaloga kontrolaDijaloga;
	public bool coinsReward=true;
	string pom = string.Empty;


	void Start () 
	{
		
	}
	

	void OnEnable()
	{
		// Coin rewards play sound 6 in scene 21, sound 5 in scene 12 and sound 32 elsewhere; other
		// rewards play sound 26.
		if (coinsReward) {
			if (Application.loadedLevel == 21)
				kojiZvuk.PustiZvuk(6);
			else if(Application.loadedLevel == 12)
				kojiZvuk.PustiZvuk(5);
			else
				kojiZvuk.PustiZvuk(32);
		} else {
			kojiZvuk.PustiZvuk(26);
			Debug.Log ("test");
		}


		KontrolaDijaloga.aktivanDijalog = true;
	}


	void OnDisable()
	{
		Time.timeScale= 1;
		KontrolaDijaloga.aktivanDijalog=false;
	}


	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			
			// While Chartboost is showing, Escape asks Komunikacija to dismiss it instead of
			// closing the dialog.
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge ();
			}
		}


		
		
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


	/// <summary>
	/// Any matched click closes the dialogs, including a press and release that both miss, since
	/// two empty names match. Only the two named buttons also play the click sound.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta == "xDugmeRewardDijalog")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge ();
		}
		else if(imeObjekta == "OKDugme")
		{
			
			kojiZvuk.PustiZvuk (0);
			kontrolaDijaloga.UgasiDijaloge ();
			
		}
		else
			kontrolaDijaloga.UgasiDijaloge ();	
	}

	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			
			
		}
	}
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{ 
		RaycastHit hit; 
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f); 
		if(Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost) 
		{ 
			return hit.transform.name; 
		} 
		return string.Empty; 
	} 

}
