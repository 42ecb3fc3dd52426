/*
 * A try-these popup that hides its own object on Escape or when xDugmeTryThese is clicked. Clicks
 * are detected by a press and a release that hit the same HUD object. It has no enable or disable
 * handlers and does not touch the shared dialog flag.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;

	string pom = string.Empty;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2DObjectName=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez2DObjectName)
			{
				
				KlikNa2DObjekat(rez2DObjectName);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape is checked after the click handling, so a click and Escape in the same frame
			// both run before the object is hidden.
			this.gameObject.SetActive(false);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{

		// Every other name, including the empty string from a miss, is ignored with no sound.
		if(imeObjekta=="xDugmeTryThese")
		{
			this.gameObject.SetActive(false);
		}
	}
	void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);		
		} else {
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);		
		}
	}
	private string  RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit  trafenObjekat;
		Ray pucanj = HudCamera.ScreenPointToRay(tach + Vector3.forward * (float)4.71);
		if (Physics.Raycast(pucanj, out trafenObjekat, (float)30.0) && !Komunikacija.Chartboost)			
			return trafenObjekat.transform.name;
		
		return string.Empty;
	}
}
