/*
 * Runs the take-a-photo screen. On enable it picks a device camera, shows the tutorial on first
 * use and starts StartCamera, which streams a WebCamTexture into a material and then rotates,
 * sizes and mirrors the SlikaPrava quad to fit the screen. Update handles the back key and HUD
 * taps: a press is raycast from HudCamera and animated, and the action runs only if the release
 * hits the same object. While a button is held the static klinkuoNaDugme is set, which the model
 * script reads. Pause, resume and reset go to KontrolaModelaSlikanje; done reports events and
 * calls ScreenShotKontroler.Slikaj.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class SlikanjeSaKameru : MonoBehaviour {

	private string rez=string.Empty;

	string putanja = string.Empty;
	string pom= string.Empty;

	public GameObject Tutorijal;
	public GameObject TutorijalDeo1;
	public GameObject switchCameraDugme;
	/// <summary>
	/// Static so that KontrolaModelaSlikanje can skip touch gestures while a HUD button is held.
	/// </summary>
	public static bool klinkuoNaDugme;
	public GameObject PauseDugme;
	public GameObject UnpauseDugme;
	public Material Slika;
	public Camera HudCamera;
	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	private int red_brojKamere;
	public string deviceName;
	public GameObject SlikaPrava;
	public GameObject stroka;



	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaModelaSlikanje kontrolaModela;

	public ScreenShotKontroler slikajSkripta;

	Komunikacija kom;
	
	void OnEnable(){
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		if (stroka != null) {
			stroka.SetActive(false);		
		}	

		PauseDugme.SetActive (true);
		UnpauseDugme.SetActive (false);

		WebCamDevice[] devices = WebCamTexture.devices;
		
		// With two or more cameras index 1 is opened first; the switch button then toggles between
		// 0 and 1.
		if (devices.Length < 2) {
			red_brojKamere = 0;		
		} else {
			red_brojKamere = 1;
		}


		// Only the key's presence is checked, so the tutorial opens by itself once.
		if (!PlayerPrefs.HasKey ("TutSlikanjeKamerom")) {
			PlayerPrefs.SetString ("TutSlikanjeKamerom", "sss");

			Tutorijal.SetActive (true);
			TutorijalDeo1.SetActive (true);

		} else {
			Tutorijal.SetActive (false);
			TutorijalDeo1.SetActive (false);

		}




		StartCoroutine (StartCamera());
	}

	void OnDisable(){
		if (stroka != null) {
			stroka.SetActive(true);		
		}

		KameraAktivna = false;

		TeksturaKamera.Stop ();

	}

	IEnumerator StartCamera() 
	{
		Resources.UnloadUnusedAssets ();
		// Waits 0.2 s before opening the camera.
		yield return new WaitForSeconds(0.2f);
		
		SlikaPrava.SetActive (false);

		
		WebCamDevice[] devices = WebCamTexture.devices;
		
		
		// Any exception while opening the camera is logged and not rethrown.
		try 
		{
			if (WebCamTexture.devices != null) {
				deviceName = devices[red_brojKamere].name;
			}


			
			if (devices.Length < 2) {
				switchCameraDugme.SetActive(false);
			}


			TeksturaKamera = new WebCamTexture (devices[red_brojKamere].name, Screen.width, Screen.height);

			TeksturaKamera.Play ();
			KameraAktivna = true;
			Slika.mainTexture = TeksturaKamera;
		} 
		catch (System.Exception e) 
		{
			Debug.Log(e.ToString());
		}

		

		// Waits until the texture reports a height of at least 50, so the ratios below use the
		// real frame size.
		while (TeksturaKamera.height < 50) {yield return null; yield return null;}
		
		/* Rotiranje slike sa kamere i promeni velicine u odnosu na ekran */
		bool rotiranaSlika = false;
		float odnosKamere;
		// A 90° or 270° rotation means the frame is sideways, so width and height swap roles in
		// the ratio.
		if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270) 
		{
			rotiranaSlika = true;
			odnosKamere = (float)TeksturaKamera.width / (float)TeksturaKamera.height; 
		}
		else
		{
			rotiranaSlika = false;
			odnosKamere = (float)TeksturaKamera.height / (float)TeksturaKamera.width;
		}
		float odnosEkrana = (float)Screen.height / (float)Screen.width;
		
		
		Debug.Log(" odnosEkrana "+odnosEkrana);
		Debug.Log(" odnosKamere "+odnosKamere);
		
		float pomY=1f;
		float pomX=1f;
		// Example: a 1080×1920 screen gives 1.778, and an unrotated 1280×720 camera gives 0.5625,
		// so pomY = 6.7 and pomX = 6.7*720/1280 ≈ 3.77.
		if (odnosEkrana > odnosKamere) 
		{
			Debug.Log(" odnosEkrana>odnosKamere YFIX");
			/*sirina ekrana je veca od sirine kamere, popunjavanje po sirini
			 * praznine po sirini i po visini
			 */
			pomY = 6.7f;
			
			if (rotiranaSlika)
			{
				pomX = (pomY * TeksturaKamera.width) / TeksturaKamera.height;
				Debug.Log("Rotirana slika "+pomX);
			}
			else 
			{
				pomX = (pomY * TeksturaKamera.height) / TeksturaKamera.width;
				
				Debug.Log("Nije Rotirana slika "+pomX);
			}
		}
		else
		{
			Debug.Log(" odnosEkrana<odnosKamere XFIX");
			/*
			 * duzina ekrana je veca od duzine kamere, popunjavanje po sirini,
			 * praznine od duzine
			 */
			pomX = 6.7f * Screen.height / Screen.width;
			// In this branch width is fixed at 6.7*height/width of the screen, and height follows
			// from the camera's aspect.
			if (rotiranaSlika)
			{
				pomY = (pomX * TeksturaKamera.height) / TeksturaKamera.width;
				Debug.Log("Rotirana slika "+pomY);
			}
			else 
			{
				pomY = (pomX * TeksturaKamera.width) / TeksturaKamera.height;
				Debug.Log("NIJE Rotirana slika "+pomY);
			}
			
		}
		SlikaPrava.SetActive (true);
		
		
		Debug.Log(TeksturaKamera.videoRotationAngle);
		// Both branches turn the quad by the negative sensor angle. Rear camera: an unrotated
		// image flips both axes, while a rotated one flips neither. Front camera: a rotated image
		// flips Y, while an unrotated one flips X.
		if (!devices[red_brojKamere].isFrontFacing) 
		{
			SlikaPrava.transform.localRotation = Quaternion.Euler(SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);
			
			if (rotiranaSlika)
			{
				SlikaPrava.transform.localScale = new Vector3(pomX, pomY, 1);
			}
			else 
			{
				SlikaPrava.transform.localScale = new Vector3(-pomX, -pomY, 1);
			}
			Debug.Log("Zadnja Kamera "+pomX+ " "+-pomY);
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);
		}
		else
		{	Debug.Log("Prednja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler(SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);
			
			if (rotiranaSlika)
			{
				SlikaPrava.transform.localScale = new Vector3(pomX, -pomY, 1);
			}
			else 
			{
				SlikaPrava.transform.localScale = new Vector3(-pomX, pomY, 1);
			}
			Debug.Log("Prednja Kamera "+pomX+ " "+pomY);
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);
		}
		
	}

	private void ZavshiSlikanje(){
		
		// The achievement message is sent only with network access and only if that object exists.
		if (Komunikacija.ImaNet && GameObject.Find("brojacAchivement") != null) {
			GameObject.Find ("brojacAchivement").SendMessage ("SlikaoSeSaPandom");
		}

		if(kom != null){
			kom.LogujFlurryDogadjaj("slikanje_sa_kamerom");
		}
		slikajSkripta.Slikaj();


	}
	
	void Start () {
		
		
		// Creates the "EmmaTheCat" folder under persistentDataPath if it is missing.
		if (!System.IO.Directory.Exists (Application.persistentDataPath + "/EmmaTheCat")) {
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/EmmaTheCat");
		}
		
	}
	
	void Update () { 

		if (Input.GetKeyUp (KeyCode.Escape)) {

			if(!Komunikacija.Chartboost){ // da se ne desi da se vrati nazad iz slikanja ukoliko je app zove
				if (Tutorijal.activeInHierarchy) { // ukoliko je tutorijal aktivan, ugasi tutorijal
					Tutorijal.SetActive (false);
					TutorijalDeo1.SetActive (false);
				}
				else {
					TeksturaKamera.Stop ();

					// Depends on the hierarchy: the second child of the first child must handle
					// ResetujModel.
					transform.GetChild (0).GetChild (1).SendMessage ("ResetujModel");


					kontrolaProtoka.UpaliPrethodnuSobu();
				}



			}
		}

		if(Input.GetMouseButtonDown(0))
		{ /*     Slikanje kamerom      */
			// The name hit on press is kept in rez and compared with the name hit on release.
			rez = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez,0);
			if (rez != string.Empty) {
				klinkuoNaDugme = true;		
			}
			
		}
		
		else if(Input.GetMouseButtonUp(0))
		{/*     Slikanje kamerom      */

			klinkuoNaDugme = false;


			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			
			// Dragging off a button before release cancels its action.
			if(rez ==rez1)
			{ 

				if(rez=="SwitchCameraDugme")
				{
					kojiZvuk.PustiZvuk(0);

					TeksturaKamera.Stop ();

					if (red_brojKamere == 0) {
						red_brojKamere = 1;
					} 
					else {
						red_brojKamere = 0;
					}

					StartCoroutine (StartCamera());
				}
				
				else if (rez == "DonePhotoDugme") {

					kojiZvuk.PustiZvuk(29);
					ZavshiSlikanje();

				}

				else if (rez == "BackDugme") {
					kojiZvuk.PustiZvuk(0);
					TeksturaKamera.Stop ();
					
					
					transform.GetChild (0).GetChild (1).SendMessage ("ResetujModel");
					
					kontrolaProtoka.UpaliPrethodnuSobu();


					
				}
				
				// A new if chain starts here, but each branch tests a different name, so at most
				// one action runs per release.
				if(rez=="HelpDugme")
				{
					kojiZvuk.PustiZvuk(0);
					Tutorijal.SetActive(true);
					TutorijalDeo1.SetActive(true);
					
				}

				else if(rez=="Tutorijal")
				{

					kojiZvuk.PustiZvuk(0);
					
					Tutorijal.SetActive(false);
					TutorijalDeo1.SetActive(false);

					// If the camera did not start yet, it is started when the tutorial closes.
					if(!KameraAktivna)
					{ 
						StartCoroutine(StartCamera());
					}

				}

				else if (rez == "PauseDugme") 
				{
					kojiZvuk.PustiZvuk(0);
					
					PauseDugme.SetActive(false);
					UnpauseDugme.SetActive(true);

					kontrolaModela.ZakociModel();

				}

				else if (rez == "UnpauseDugme") 
				{
					kojiZvuk.PustiZvuk(0);
					
					PauseDugme.SetActive(true);
					UnpauseDugme.SetActive(false);

					kontrolaModela.OtkociModel();

				}

				else if (rez == "ResetDugme") 
				{
					kojiZvuk.PustiZvuk(0);
					kontrolaModela.ResetujModel();
				}

							
			}
			// The release resets the animator saved in pom at press time.
			AnimacijaDugmeta(rez,1);
		}
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}


		} 
		else {
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				
			}
		}
		
		
	}

	/***** Pravljenje raycasta od tacke na ekranu za 2D Kameru*******/
	
	string RaycastFunct2DCamera (Vector3 tach){
		
		RaycastHit hitU;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		
		// Stops at 30 units and returns empty while Komunikacija.Chartboost is set, so no button
		// reacts then.
		if (Physics.Raycast (ray, out hitU, 30f) && !Komunikacija.Chartboost) {
			return hitU.transform.name;
		} else {
			return string.Empty;
		}
	}
}
