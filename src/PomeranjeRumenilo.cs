/*
 * Handles dragging for objects whose names contain CetkaRumenilo. While dragging, the object
 * follows the pointer, tilts with x and drives one animator parameter, and
 * TexturePainter.farbanjeAktivno stays set. Release restores the object. A press and release on
 * the same arrow object shifts the row through PodesiCetke.
 */
using UnityEngine;


public class PomeranjeRumenilo : MonoBehaviour {
	public Animator zechicaAnimator;

	Transform cetkaTransform;
	
	string rez3dKamera="";
	Vector3 PozicijaMisPocetna; Vector3 PozicijaMisKrajnja;

	bool poceoCetka = false;
	Vector3 pocetnaPozCetka;
	Transform cetkaJedna;
	public TexturePainter painter;
	bool prethodnoLevo=true;
	public PodesiCetke podesiCetke;

	void Start(){
		
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			if (rez3dKamera.Contains ("CetkaRumenilo")) {
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu ();
				// poceoCetka is what makes the per-frame follow code run and makes release end the
				// drag instead of checking arrows.
				poceoCetka = true;
				if (PozicijaMisPocetna.x < 0)
					prethodnoLevo = false;
				else
					prethodnoLevo = true;
			}
		}

		if (poceoCetka) {
			
			Vector3 point = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));   //2.41
			cetkaJedna.position = point;
	
			// This is an unclamped linear map: x 0 gives 0.5, x 0.01 gives 0.7, and x -0.025 gives
			// 0.
			zechicaAnimator.SetFloat ("pozicijaXRumenilo", point.x * 20+0.5f);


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
			} else if(newRes==rez3dKamera) {
				KlikNa3DObjekat (newRes);
			}
		}

	}

	void KlikNa3DObjekat (string imeObjekta)
	{
		if (imeObjekta == "StrelicaRumeniloDesno") {
			podesiCetke.PomeriSveDesno();
		} else if (imeObjekta == "StrelicaRumeniloLevo") {
			podesiCetke.PomeriSveLevo();
		}
	}
	



	void PoceoJeHranu ()
	{
		Debug.Log ("PoceoJeHranu");

		// The object is found by its hit name, so that name must be unique. Its collider is
		// disabled until release.
		cetkaJedna = GameObject.Find (rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		TexturePainter.farbanjeAktivno = true;
	
	}
	void ZavrshioJeHranu ()
	{
		TexturePainter.farbanjeAktivno = false;
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation=Quaternion.Euler(0, 0, 23.4f);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;
		
		// 0.5 is what the drag mapping gives at x 0.
		zechicaAnimator.SetFloat ("pozicijaXRumenilo", 0.5f);

	}
	





	string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hitInfo;

		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		// Returns the hit name within 30 units, or an empty string on a miss or while the static
		// Komunikacija flag is true.
		if ((Physics.Raycast (ray, out hitInfo, 30f)) && !Komunikacija.Chartboost) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
	
	
}
