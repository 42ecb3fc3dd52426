/*
 * Uses the same drag flow as PomeranjeCetke, but only for an object named exactly CetkaPuder. A
 * press picks it up and sets TexturePainter.puderAktivan. Each frame the object follows the
 * pointer, tilts with x and updates the animator. Release puts it back and clears the flag. There
 * are no arrow clicks here.
 */
using UnityEngine;


public class PomeranjePuder : MonoBehaviour {
	public Animator zechicaAnimator;
	
	Transform cetkaTransform;
	
	string rez3dKamera="";
	Vector3 PozicijaMisPocetna; Vector3 PozicijaMisKrajnja;
	
	bool poceoCetka = false;
	Vector3 pocetnaPozCetka;
	Transform cetkaJedna;
	public TexturePainter painter;
	bool prethodnoLevo=true;
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			// This is an exact match, unlike the Contains checks in the other drag controllers.
			if (rez3dKamera == "CetkaPuder") {
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu ();
				poceoCetka = true;
				if (PozicijaMisPocetna.x < 0)
					prethodnoLevo = false;
				else
					prethodnoLevo = true;
			}
		}
		
		if (poceoCetka) {
			
			Vector3 point = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = point;
			float pozicijaX = Mathf.Clamp (point.x * 150, -1f, 1f);
			// The vertical value may reach 1.2 here rather than 1. For example, point.y -0.125
			// gives 1.25, which is clamped to 1.2.
			float pozicijaY = Mathf.Clamp (point.y*50+7.5f, -1f, 1.2f);
			zechicaAnimator.SetFloat ("pozicijaXSenka", pozicijaX);
			zechicaAnimator.SetFloat ("pozicijaYSenka", pozicijaY);
			
			float rotiranje=Mathf.Clamp (point.x * 400, -90f, 90f);
			cetkaJedna.transform.rotation=Quaternion.Euler(0, 0, rotiranje);
			
			
			if(prethodnoLevo){
				if(point.x<0){
					prethodnoLevo=false;
				}
			}else{
				if(point.x>=0){
					prethodnoLevo=true;
				}
			}
			
		}
		
		if (Input.GetMouseButtonUp (0)) {
			PozicijaMisKrajnja = Input.mousePosition;
			string newRes = RaycastFunct3DCamera (Input.mousePosition);
			if (poceoCetka) {
				poceoCetka = false;
				ZavrshioJeHranu ();
			}
		}
		
	}
	
	
	void PoceoJeHranu ()
	{
		Debug.Log ("PoceoJePuder");
		// The object is found by its hit name, so that name must be unique. The collider stays off
		// during the drag so the object does not block later raycasts.
		cetkaJedna = GameObject.Find (rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		TexturePainter.puderAktivan = true;
	}
	void ZavrshioJeHranu ()
	{
		Debug.Log ("ZavrsioJePuder");
		TexturePainter.puderAktivan = false;
		cetkaJedna.position = pocetnaPozCetka;
		// Returns the object to its saved position with this fixed rotation, turns its collider
		// back on and resets the animator to 0 and -1.
		cetkaJedna.transform.rotation=Quaternion.Euler(54.74f, 291.17f, 0f);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;
		
		zechicaAnimator.SetFloat ("pozicijaXSenka", 0f);
		zechicaAnimator.SetFloat ("pozicijaYSenka", -1f);
	}
	
	
	
	
	string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hitInfo;
		
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if ((Physics.Raycast (ray, out hitInfo, 30f))&& !Komunikacija.Chartboost) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}

}
