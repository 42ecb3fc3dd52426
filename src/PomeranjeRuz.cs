/*
 * Drags a brush with the mouse. A press on an object whose name contains CetkaRuz passes that name
 * to the painter, turns on the static TexturePainter.farbanjeAktivno flag, and starts a drag that
 * moves and tilts the brush and sets the pozicijaYRuz animator parameter every frame. Release
 * restores the brush and clears the flag. A press and release on the same other object counts as a
 * click that can shift the brushes through podesiCetke.
 */
using UnityEngine;

public class PomeranjeRuz : MonoBehaviour {
	public Animator zechicaAnimator;
	Transform cetkaTransform;

	string rez3dKamera;
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	bool poceoCetka;
	Vector3 pocetnaPozCetka;
	Transform cetkaJedna;
	public TexturePainter painter;
	bool prethodnoLevo = true;
	string aktivanKarmin = string.Empty;
	public PodesiCetke podesiCetke;

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		//PRITISAK MISA DOLE
		if(Input.GetMouseButtonDown(0)) {
			//pocetak clika
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// Substring match, so any hit name containing CetkaRuz counts as a brush.
			if(rez3dKamera.Contains("CetkaRuz")) {
				aktivanKarmin = rez3dKamera;
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;
				if(PozicijaMisPocetna.x < 0) 
					prethodnoLevo = false;
				else 
					prethodnoLevo = true;
			}
		}

		//POMERANJE MISA GORE DOLE
		if(poceoCetka) {
			Vector3 zelenaForma = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = zelenaForma;
			// Example: world y 0 gives 1.729, and the result is clamped to [-2, 2].
			float pozicijaY = Mathf.Clamp(zelenaForma.y*8.1967f+1.729f, -2, 2);
			zechicaAnimator.SetFloat("pozicijaYRuz", pozicijaY);
			// World x 0.1 tilts the brush 40 degrees; from ±0.225 on it stays at ±90.
			float rotZ = Mathf.Clamp(zelenaForma.x*400, -90, 90);
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, rotZ);

			if(prethodnoLevo) {
				if(zelenaForma.x < 0)
					prethodnoLevo = false;
			}
			else if(zelenaForma.x >= 0)
				prethodnoLevo = true;
		}

		//KADA ODLEPI MIS
		if (Input.GetMouseButtonUp (0)) {
			PozicijaMisKrajnja = Input.mousePosition;
			string rez3dKameraKraj = RaycastFunct3DCamera (Input.mousePosition);
			// A drag always ends on release; only when no drag was active do matching press and
			// release names count as a click.
			if (poceoCetka) {
				poceoCetka = false;
				ZavrshioJeHranu ();
			} else if(rez3dKameraKraj == rez3dKamera)
				KlikNa3DObjekat(rez3dKameraKraj);
		}

	}

	void KlikNa3DObjekat(string imeObjekta) {
		if(imeObjekta == "StrelicaRuzDesno") {
			podesiCetke.PomeriSveDesno();
		}
		if(imeObjekta == "StrelicaRuzLevo") {
			podesiCetke.PomeriSveLevo();
		}
	}

	void PoceoJeHranu() {
		Debug.Log ("PoceoJeHranu");
		cetkaJedna = GameObject.Find (rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		// With its collider off, the dragged brush cannot be hit by the release raycast.
		cetkaJedna.GetComponent <BoxCollider>().enabled = false;
		TexturePainter.farbanjeAktivno = true;	
	}

	void ZavrshioJeHranu() {
		TexturePainter.farbanjeAktivno = false;
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
		cetkaJedna.GetComponent <BoxCollider>().enabled = true;
		zechicaAnimator.SetFloat("pozicijaYRuz", 0);
	}

	//Loguje se string objekta na koji je pogodio raycast
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			// While Komunikacija.Chartboost is set, every hit reports an empty name, so no press
			// starts a drag or a click.
			if (!Komunikacija.Chartboost) 
				return hit.transform.name;
		}
		return string.Empty;
	}

}
