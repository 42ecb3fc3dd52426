/*
 * Saves a screenshot into an "EmmaTheCat" folder under persistentDataPath, then loads it back as
 * the texture of a preview shown before sharing. Slikaj starts the capture only when none is
 * already running; mozeSlika blocks repeats until the coroutine finishes. The coroutine picks an
 * unused file number, hides Kamera during capture and waits until the file exists. It then tells a
 * "Komunikacija" object to refresh its gallery, scales the preview to the image's aspect ratio and
 * calls UpaliShare.
 */
using UnityEngine;
using System.Collections;

public class ScreenShotKontroler : MonoBehaviour {
	public GameObject xDugmePranjeZuba;
	public GameObject zajednickoZaSobe;
	public GameObject PranjeZubaSoba;
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject Kamera;
	string putanja;
	bool mozeSlika = true;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// Width divided by height of the last captured image. It is shared statically and stays 4.5
	/// until a capture finishes loading.
	/// </summary>
	public static float odnosShareSlika = 4.5f;

	// Use this for initialization
	void Start () {
	 	if (!System.IO.Directory.Exists(Application.persistentDataPath +"/EmmaTheCat")){
			System.IO.Directory.CreateDirectory(Application.persistentDataPath+ "/EmmaTheCat");
		}
	}
	public void Slikaj(){
		if (mozeSlika) {
			mozeSlika = false;
			StartCoroutine ("ScreenShot");
		}
	}

	IEnumerator ScreenShot() {
		yield return new WaitForEndOfFrame();
		int brojka;
		if (PlayerPrefs.HasKey ("brojka")) {
			brojka = PlayerPrefs.GetInt ("brojka");
		} else {
			brojka = 0;
		}
		brojka++;
		Kamera.SetActive (false);
		// The number starts one past the saved counter and skips any that already have a file. For
		// example, a counter of 4 with Photo05.png present gives 6.
		while (System.IO.File.Exists (Application.persistentDataPath +"/EmmaTheCat/Photo0" + brojka.ToString () + ".png")) {
			brojka++;
		}
		PlayerPrefs.SetInt ("brojka", brojka);
		putanja =Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString () + ".png";
		Debug.Log (putanja);

		yield return new WaitForFixedUpdate ();
		Resources.UnloadUnusedAssets ();
		// extraHightResKorisnik
		if (Screen.width < 800) {
			Application.CaptureScreenshot ("/EmmaTheCat/Photo0"+ brojka.ToString()+".png", 1);
		} else {
			Application.CaptureScreenshot ("/EmmaTheCat/Photo0"+ brojka.ToString()+".png", 1);
		}
		// snimanje na screen
		while (!System.IO.File.Exists (putanja)) {
			yield return null;
			yield return null;
		}
		yield return new WaitForSeconds (0.3f);
		string put = string.Empty;
		put =Application.persistentDataPath + "/EmmaTheCat/Photo0"+ brojka.ToString()+".png";
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
		}

		Kamera.SetActive (true);
		Texture2D tex = null;
		// ucitavanje snimljenog ekrana
		if (System.IO.File.Exists (put)) {
			byte[] fileData = System.IO.File.ReadAllBytes(put);
			tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
			int sirina = tex.width;
			int visina = tex.height;
			// For example, 1920x1080 gives an odnos of about 1.78, and the preview is scaled to
			// about 10.67 by 6.
			float odnos = sirina / (float)visina;
			odnosShareSlika = odnos;
			Debug.Log ("odnos : " + odnos);
			slika.transform.localScale = new Vector3 (6*odnos, 6, 0.1f);

			SlikanaSlika1.mainTexture = tex;
		}
		// This is reset even if the file was never found, so Slikaj works again afterwards.
		mozeSlika = true;
		kontrolaProtoka.UpaliShare ();
	}
}
