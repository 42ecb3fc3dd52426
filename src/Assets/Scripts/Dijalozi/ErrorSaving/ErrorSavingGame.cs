/*
 * Closes this dialog when one of its buttons is clicked, using raycasts through HudCamera. Mouse
 * down stores the hit object's name and sets its Animator flag "dugmePritisnuto"; mouse up
 * raycasts again and counts a click only when the same name is hit. The flag is then cleared on
 * the name stored at press time.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk; 

	private string pom = "";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition) ;
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition) ;
			
			// Matching names on press and release let the user cancel a press by dragging off the
			// button.
			if(rez2dKamera==pom)
			{
				KlikNa2DObjekat(pom);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays for any matched click, including objects that are not xDugme or OKDugme.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta=="xDugme")
		{
			this.gameObject.SetActive(false);
		}
		else if(imeObjekta=="OKDugme")
		{
			this.gameObject.SetActive(false);
		}

	}
	
	
	
	
	private void AnimacijaDugmeta(string arg, int on)
	{ 
		if(on ==0)
		{
			// The name is kept in the field so the release call can clear the flag on the same
			// object.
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
	
	
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		// If nothing is hit within 30 units, or Komunikacija.Chartboost is true, the method
		// returns an empty name.
		if(Physics.Raycast(ray,out hit,30) && !Komunikacija.Chartboost) 
		{
			return hit.transform.name;		
		}		
		return "";		
	}
}
