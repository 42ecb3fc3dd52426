/*
 * Runs the vrsteSminke menu. One set is shown at a time, and taps on 3D buttons are found by
 * raycasting on press and on release. A screenshot button starts a coroutine that saves a numbered
 * PNG, loads it back as a texture and switches to the share screen. The press and release
 * animations both target the name kept in pom, and a click fires only when press and release hit
 * the same object. The painter is asked to save on Escape and on the xDugme button.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class KontrolaMenijaSminkanje : MonoBehaviour
{

	public GameObject Loader;
	public TexturePainter painter;
	public GameObject[] vrsteSminke;
	string rez3dKamera = "";
	public GameObject[] aktivnoObelezi;
	public KontrolaZvuka zvuci;
	public Transform pozicijaZecice;

	//delovi za share
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject UgasiObjekat;
	public GameObject shareSlikeEkran;



	/// <summary>
	/// Lets only one ScreenShot coroutine run at a time. It is set back to true only near the end
	/// of that coroutine.
	/// </summary>
	bool mozeSlika = true;
	string putanja = string.Empty;

	void OnEnable ()
	{
		pozicijaZecice.localPosition = new Vector3 (0f, 0f, 0f);
		pozicijaZecice.localScale = new Vector3 (1f, 1f, 1f);

	}

	void Start ()
	{
		UpaliVrstu (3);
	}

	void UpaliVrstu (int vrsta)
	{
		// vrsteSminke and aktivnoObelezi are indexed in parallel, so aktivnoObelezi needs at least
		// as many entries. An index outside the array hides every set.
		for (int i = 0; i < vrsteSminke.Length; i++) {
			if (i == vrsta) {
				vrsteSminke [i].SetActive (true);
				aktivnoObelezi [i].SetActive (true);
			} else {
				vrsteSminke [i].SetActive (false);
				aktivnoObelezi [i].SetActive (false);
			}
		}
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			painter.SacuvajNaKraju ();		}


		if (Input.GetMouseButtonDown (0)) {

			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez3dKamera, 0);
		}


		if (Input.GetMouseButtonUp (0)) {
			string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
			
			// Releases the animation on the object pressed at mouse-down, even if the pointer has
			// moved off it.
			AnimacijaDugmeta (rez3dKamera,1);
			if (rez3dKamera == rez3dKameraUp) {
				KlikNa3DObjekat (rez3dKamera);
			}
		} 
	}

	void KlikNa3DObjekat (string imeObjekta)
	{
		if (imeObjekta == "PuderDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (3);
		} else if (imeObjekta == "SenkaDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (0);
		} else if (imeObjekta == "RumeniloDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (1);
		} else if (imeObjekta == "RuzDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (2);
		} else if (imeObjekta == "xDugme") {
			zvuci.PustiZvuk (0);
			painter.SacuvajNaKraju();
		} else if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvuk (7);
			Slikaj ();

		}
	}

	public void Slikaj ()
	{
		if (mozeSlika) { //ide slikanje
			mozeSlika = false;
			StartCoroutine ("ScreenShot");
		} 
	}

	IEnumerator ScreenShot ()
	{

		
		yield return new WaitForEndOfFrame ();
		
		// The next file number comes from PlayerPrefs key "brojka" (0 when absent). It is
		// incremented, then pushed past any file that already exists. For example, a stored 4 with
		// Photo05 present gives 6, which is saved back.
		int brojka;
		if (PlayerPrefs.HasKey ("brojka"))
			brojka = PlayerPrefs.GetInt ("brojka");
		else {
			brojka = 0;
			
		}
		brojka++;
		// UgasiObjekat stays inactive during the capture and is turned back on once the file
		// exists.
		UgasiObjekat.SetActive (false);
		while (File.Exists (Application.persistentDataPath + "/EmmaTheCat" + "/Photo0" + brojka.ToString () + ".png")) {
			brojka++;
		}
		PlayerPrefs.SetInt ("brojka", brojka);
		
		
		putanja = Application.persistentDataPath + "/EmmaTheCat" + "/Photo0" + brojka.ToString () + ".png";
		
		Debug.Log (putanja);
		
		yield return new WaitForFixedUpdate ();
		Resources.UnloadUnusedAssets ();
		if (Screen.width < 800)
			Application.CaptureScreenshot ("/EmmaTheCat" + "/Photo0" + brojka.ToString () + ".png",1);
		else
			Application.CaptureScreenshot ("/EmmaTheCat" + "/Photo0" + brojka.ToString () + ".png",1);
		
		
		// Checks every two frames until the file exists at the persistentDataPath location. If it
		// never appears, the coroutine keeps waiting and mozeSlika stays false, so Slikaj does
		// nothing.
		while (!File.Exists (putanja)) {
			yield return null;
			yield return null;
			
		}
		
		
		yield return new WaitForSeconds (0.3f);
		string put = string.Empty;
		put = Application.persistentDataPath + "/EmmaTheCat" + "/Photo0" + brojka.ToString () + ".png";
		
		
		// When an object named Komunikacija exists, it receives the saved path through its
		// OsveziGaleriju message.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
		}
		
		UgasiObjekat.SetActive(true);
		
		Texture2D tex = null;
		if (File.Exists (put)) {
			byte[] fileData = File.ReadAllBytes (put);
			// LoadImage replaces the 2x2 placeholder size with the PNG's own size. For example,
			// 1920x1080 gives a ratio of about 1.78, so slika is scaled to about 10.67 by 6. The
			// same ratio is stored in the static ScreenShotKontroler.odnosShareSlika.
			tex = new Texture2D (2, 2, TextureFormat.ARGB32, false);
			
			tex.LoadImage (fileData);
			int sirina = tex.width;
			int visina = tex.height;
			float odnos = (float)sirina / (float)visina;
			ScreenShotKontroler.odnosShareSlika=odnos;
			Debug.Log("odnos : "+odnos);
			slika.transform.localScale = new Vector3 (6 * odnos, 6, 0.1f);
			
			SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		shareSlikeEkran.SetActive (true);
		// Deactivating the grandparent comes last, after the share screen is active.
		transform.parent.parent.gameObject.SetActive (false);
	}

	string pom = "";
	/// <summary>
	/// An on value of 0 sets the pressed flag and remembers arg in pom. Any other value clears the
	/// flag on whatever pom holds.
	/// </summary>
	void AnimacijaDugmeta (string arg ,int on){
		if(on == 0){
			pom = arg;
			if (GameObject.Find (pom) != null)
				if(GameObject.Find (pom).GetComponent<Animator> () != null)
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}else {
			if (GameObject.Find (pom) != null)
				if(GameObject.Find (pom).GetComponent<Animator> () != null)
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
		
	}



	string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hitInfo;

		// Casts up to 30 units from the main camera and returns the hit object's name. It returns
		// an empty string on a miss or while the static flag on Komunikacija is true, which blocks
		// every tap in this menu.
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if ((Physics.Raycast (ray, out hitInfo, 30f)) && !Komunikacija.Chartboost) {
			return hitInfo.transform.name;
		}

		return string.Empty;
	}


}
