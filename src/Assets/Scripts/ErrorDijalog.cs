/*
 * Closes an error dialog and turns the loader object back on, either on Escape or when a mouse
 * press and release on the HUD camera both hit the object named "xDugmeError" or "OkDugme". While
 * the mouse is held, the pressed object's Animator has "dugmePritisnuto" set to true; release sets
 * it back to false.
 */
using UnityEngine;

public class ErrorDijalog : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public GameObject loader;
	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			loader.SetActive (true);
			this.gameObject.SetActive (false);
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0))
		{  // gledaj raycastove jel nije isti kao pri pressu
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rez2dKamera2) { // AKO JESTE STAVI ZA OBJEKAT  - OMOGUCI DA SE MOZE PRECI SA TUCEM
				KlikNa2DObjekat (rez2dKamera2);
			}
			// On release the arg is ignored and the name stored in pom at press time is used, so
			// the button that was pressed is reset even if the pointer has moved off it.
			AnimacijaDugmeta (rez2dKamera,1);
		}
	}

	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugmeError") {
			loader.SetActive (true);
			this.gameObject.SetActive (false);
		} else if (imeObjekta == "OkDugme") {
			loader.SetActive (true);
			this.gameObject.SetActive (false);
		}
	}
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Returns an empty string when nothing is hit within 30 units, or while
		// Komunikacija.Chartboost is true, so clicks do nothing in that state.
		if(Physics.Raycast(ray, out hit, 30) == true && Komunikacija.Chartboost == false)
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
