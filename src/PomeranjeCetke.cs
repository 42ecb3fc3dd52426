/*
 * Handles dragging for objects whose names contain CetkaSenka. A press on one starts a drag, and
 * each frame the object follows the pointer and feeds two animator parameters. Release puts the
 * object back and clears the TexturePainter flags. A press and release on the same arrow object
 * instead shifts the row through PodesiCetke.
 */
using UnityEngine;


public class PomeranjeCetke : MonoBehaviour {
	public Animator zechicaAnimator;

	Transform cetkaTransform;
	public TexturePainter painter;
	string rez3dKamera="";
	Vector3 PozicijaMisPocetna; Vector3 PozicijaMisKrajnja;

	bool poceoCetka = false;
	Vector3 pocetnaPozCetka;
	Transform cetkaJedna;
	bool prethodnoLevo = true;
	public PodesiCetke podesiCetke;
	// Use this for initialization
	void Start () {
		
	}


	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			if (rez3dKamera.Contains ("CetkaSenka")) {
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

			// Projects the pointer to 2.41 units in front of the camera. For the animator, point.x
			// 0.004 gives 0.6 and point.y -0.14 gives 0.5. Both values are clamped to -1..1.
			Vector3 point = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));   //2.41
			cetkaJedna.position = point;
			float pozicijaX = Mathf.Clamp (point.x * 150, -1f, 1f);
			float pozicijaY = Mathf.Clamp (point.y*50+7.5f, -1f, 1.0f);
			zechicaAnimator.SetFloat ("pozicijaXSenka", pozicijaX);
			zechicaAnimator.SetFloat ("pozicijaYSenka", pozicijaY);

			// The tilt follows x and reaches the 90 degree limit at x 0.225 or beyond.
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
		if (imeObjekta == "StrelicaSenkaDesno") {
			podesiCetke.PomeriSveDesno();
		} else if (imeObjekta == "StrelicaSenkaLevo") {
			podesiCetke.PomeriSveLevo();
		}
	}
	
	

	void PoceoJeHranu ()
	{
		Debug.Log ("PoceoJeHranu");
	
		// The object is looked up again by its hit name, so that name must be unique in the scene.
		// Its collider stays off until ZavrshioJeHranu.
		cetkaJedna = GameObject.Find (rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;
		// The text after the first 10 characters ("CetkaSenka" is 10 long) must be an integer, or
		// int.Parse throws. For example, CetkaSenka15 gives 15, which sets tribalAktivno instead
		// of farbanjeAktivno.
		int rb = int.Parse (rez3dKamera.Substring (10));
		if (rb < 14)
			TexturePainter.farbanjeAktivno = true;
		else
			TexturePainter.tribalAktivno = true;
	}
	void ZavrshioJeHranu ()
	{
		TexturePainter.tribalAktivno = false;
		TexturePainter.farbanjeAktivno = false;
		// Restores the saved position, a fixed 23.4 degree tilt and the collider, and returns the
		// animator to 0 and -1.
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation=Quaternion.Euler(0, 0, 23.4f);
		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;

		zechicaAnimator.SetFloat ("pozicijaXSenka", 0f);
		zechicaAnimator.SetFloat ("pozicijaYSenka", -1f);
	}




	string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hitInfo;

		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if ((Physics.Raycast (ray, out hitInfo, 30f)) && !Komunikacija.Chartboost) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
	
	
}
