/*
 * Lets touches move, scale and turn an avatar while the photo screen is active. A first finger
 * that lands on the object named "3DModelKol" drags the avatar; a second finger then scales the
 * child by the change in finger spacing and turns the avatar about X by the change in the angle
 * between them. Enabling turns on the model collider, hides a shadow object and sets the animator
 * parameter; disabling resumes animation, resets the pose and shows the hidden objects again.
 * Touches are ignored while SlikanjeSaKameru.klinkuoNaDugme is set.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {

	string rez;
	bool JedanDole;
	bool DvaDole;
	
	
	public Transform Avatar;
	public Transform AvatarDete;


	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;


	private Vector3 PocetnaPozicijaAvatara;
	private float PocetnoRastojanje;
	
	private float pocetnaDuzina;
	private float pocetnaVisina;
	private float PocetnaRotacija;
	private float PocetniUgao;
	
	
	/// <summary>
	/// Child scale at the start of a gesture, which the pinch ratio multiplies.
	/// </summary>
	private float PocetniScale = 2f;
	
	
	private bool poceoPomeranje;
	
	
	public Animator avatarAnimator;
	public GameObject modelCollider;
	public KontrolaAnimacija kontrolaAnimacija;
	private Vector3 pocetnaPozAvatara;

	private bool musiceAktivne;
	private GameObject musice;
	private GameObject senka;

	private bool test;
	public Camera MainKamera;

	// Use this for initialization
	void Start () {

		// GameObject.Find only finds active objects, so the reference is kept in order to show the
		// object again in OnDisable.
		if (GameObject.Find ("MusiceRotTusiranjeScena") != null) {
			 musice = GameObject.Find("MusiceRotTusiranjeScena");

			musice.SetActive(false);
						
			musiceAktivne = true;
		}

		 pocetnaPozAvatara = Avatar.localPosition;
		PocetnaRotacija = Avatar.rotation.eulerAngles.x;


	}

	void OnEnable()
	{
		// Stored for the same reason, since once hidden it can no longer be found by name.
		if (GameObject.Find ("SenkaIspodModela") != null) {
			senka = GameObject.Find("SenkaIspodModela");
			
			senka.SetActive(false);
		}					


		modelCollider.SetActive (true);
				

		kontrolaAnimacija.ZaustaviCekanje (1);
		kontrolaAnimacija.UgasiSlushanje ();
		
		// OtkociModel sets the same parameter value when animation resumes.
		avatarAnimator.SetInteger ("BrojAnimacije", 53);
		

	}

	void OnDisable()
	{
		OtkociModel ();
		
		kontrolaAnimacija.PustiIdle ("kamera");


		
		modelCollider.SetActive (false);
				

		ResetujModel ();

		if (musiceAktivne) {
			musice.SetActive(true);
		}
		musiceAktivne = false;
		
		if (senka != null) {
			senka.SetActive(true);
		}
	}

	public void ZakociModel(){
		// With the animator disabled the model keeps its current pose.
		avatarAnimator.enabled = false;
		Debug.Log ("zakoci animaciju");
	}

	public void OtkociModel(){
		avatarAnimator.enabled = true;
		avatarAnimator.SetInteger ("BrojAnimacije", 53);
		Debug.Log ("otkoci animaciju");
	}

	public void ResetujModel(){
		Debug.Log ("vrati pocetnu poziciju i scale modela");
		Avatar.localRotation = Quaternion.Euler (0, 0, 0);

		// The position was captured in Start.
		Avatar.localPosition = pocetnaPozAvatara;
		AvatarDete.localScale = new Vector3 (1, 1, 1);
	
	}


	/// <summary>
	/// Gives the camera-to-model depth along z. For example, camera z -10 and model z 5 give -15,
	/// negated to 15. ScreenToWorldPoint uses it so that touches map onto the model's plane.
	/// </summary>
	private float VratiDaljinuModela(){   		
		float povratna;
		Vector3 posKamere = Camera.main.transform.position;
		povratna = posKamere.z - AvatarDete.position.z;
		return -povratna;
	}
	
		private void Update () {
		int i = 0;
		
		
		while (i < Input.touchCount) {
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began && !SlikanjeSaKameru.klinkuoNaDugme)
			{
				
				if( i == 0)
				{     	rez = RaycastFunct(Input.mousePosition);
					if(rez == "3DModelKol")
					{     Debug.Log ("PrviDole");
						
						PozicijaPrviTouch  = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,VratiDaljinuModela()));
						
						
						Debug.Log ("poztouch: "+PozicijaPrviTouch );
						
						// The drag moves the avatar by the finger's world offset from this
						// starting point.
						PocetnaPozicijaAvatara = Avatar.position;
						
						Debug.Log ("poz: "+Avatar.position);
						
						PocetniScale = AvatarDete.localScale.x;
						
						JedanDole = true;
						poceoPomeranje = true;
					}
				}
				else if(i == 1 && rez == "3DModelKol")
				{
					Debug.Log ("DrugiDole");
					
					
					
					PozicijaDrugiTouch =Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y,VratiDaljinuModela()));

					//Duzina i visina vectora
					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
					pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
					
					// Angle in degrees of the line between the fingers; dx 1 and dy 1 give 45.
					PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina)*180/Mathf.PI;
					
					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
					
					
					PocetniScale = AvatarDete.localScale.x;
					
					PocetnaRotacija = Avatar.rotation.eulerAngles.x;
					
					
					
					
					JedanDole = false;
					DvaDole = true;
				}
			}
			
			
			
			
			i++;
		}
		
		// With no touches the gesture ends, and the current scale becomes the base for the next
		// pinch.
		if (Input.touchCount == 0) {
			PocetniScale = AvatarDete.localScale.x;
			
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		} else if (Input.touchCount == 1) {
			JedanDole = true;
			DvaDole = false;
		} 
		
		if(JedanDole && poceoPomeranje && !SlikanjeSaKameru.klinkuoNaDugme)
		{
			
			Avatar.position = PocetnaPozicijaAvatara + (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,VratiDaljinuModela())) - PozicijaPrviTouch);
			
			
			
		}
		else if(DvaDole && !SlikanjeSaKameru.klinkuoNaDugme)
		{
			

			float novoRastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, VratiDaljinuModela ())), Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (1).position.x, Input.GetTouch (1).position.y, VratiDaljinuModela ())));
			
			// Fingers starting 2 units apart at scale 1 that are now 3 apart give 1.5; the result
			// is clamped to 0.6–2.5.
			float f = (novoRastojanje * PocetniScale) / PocetnoRastojanje;
			f = Mathf.Clamp(f, 0.6f, 2.5f);	
			AvatarDete.localScale = new Vector3 (f, f, f);
			
			
			Vector3 TrenutnaPoz = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,VratiDaljinuModela()));
			Vector3 TrenutnaPoz2 = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y,VratiDaljinuModela()));
			
			// During a pinch the first finger still drags the avatar from its start point.
			Avatar.position = PocetnaPozicijaAvatara +  (TrenutnaPoz - PozicijaPrviTouch);
			
			
			//Duzina i visina vectora
			
			float duzina = TrenutnaPoz2.x - TrenutnaPoz.x;
			float visina = TrenutnaPoz2.y - TrenutnaPoz.y;	
			
			float ugao = Mathf.Atan2(visina, duzina)*180/Mathf.PI;
			
			// X rotation is the start rotation plus the change in finger angle, so 45° to 90° adds
			// 45°; Y and Z are kept.
			Avatar.rotation = Quaternion.Euler(PocetnaRotacija + (ugao - PocetniUgao),Avatar.rotation.eulerAngles.y, Avatar.rotation.eulerAngles.z);
			
		}
		
		
		
	}
	
	
	
	
	/***** Pravljenje raycasta od tacke na ekranu *******/
	
	string RaycastFunct (Vector3 tach){
		
		RaycastHit hitU;
		Ray ray = MainKamera.ScreenPointToRay (tach + Vector3.forward*14.71f); 
		
		// Returns the name of the first object hit within 30 units, or empty when nothing is hit
		// or Komunikacija.Chartboost is set.
		if (Physics.Raycast (ray, out hitU, 30f) && !Komunikacija.Chartboost) {
			return hitU.transform.name;
		} else {
			return string.Empty;
		}
	}
	
	
}
