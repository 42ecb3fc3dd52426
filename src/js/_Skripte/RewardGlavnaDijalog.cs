/*
 * Runs a reward dialog that plays sound 24 and marks a dialog as active when enabled, and closes
 * by deactivating its own GameObject. Disabling resets Time.timeScale to 1 and clears the active
 * flag. Escape dismisses Chartboost if it is showing and otherwise closes the dialog.
 */
using UnityEngine;

public class RewardGlavnaDijalog : MonoBehaviour {

	
	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	
	
	
	string pom = string.Empty;
	
	
	void Start () 
	{
		
	}
	
	
	void OnEnable()
	{
		
		KontrolaDijaloga.aktivanDijalog = true;
		kojiZvuk.PustiZvuk(24);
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
			
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			}
			else
			{
				gameObject.SetActive(false);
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
	/// The click sound plays for every matched press and release, even on empty space; only
	/// xDugmeRewardIgre hides the dialog.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta == "xDugmeRewardIgre")
		{
			gameObject.SetActive(false);
			
		}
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
	
	
	/// <summary>
	/// Only hits within 30 units count, and none while Komunikacija.Chartboost is set, so an empty
	/// name comes back in that case.
	/// </summary>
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
