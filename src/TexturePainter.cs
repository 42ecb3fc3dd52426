/*
 * Paints makeup onto the two face textures wherever the pointer hits the face mesh, using a brush
 * whose color, radius and strength are picked by name in UzetaCetka. Painting runs every frame
 * while the button is held and a painting flag is on. SacuvajNaKraju clears the flags, writes both
 * textures as PNGs under persistentDataPath and picks the next scene from "VelicinaPande" and
 * usaoUSminkanjeIzDnevne before showing the loader. The listening object is shown only when no
 * painting, share screen or short block is active.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class TexturePainter : MonoBehaviour {

	public static bool farbanjeAktivno = false;
	public static bool puderAktivan = false;
	public static bool tribalAktivno = false;
	public static bool usaoUSminkanjeIzDnevne = false;

	// iste teksture kao Komunikacija.tekturaZaSminku i tekturaZaSminkuGlitter (belo = bez sminke)
	public Texture2D teksturaSminke;
	public Texture2D teksturaSminkeGlitter;

	public GameObject Loader;
	public Animator zechicaAnimator;
	public GameObject slushanjeObjekat;
	public GameObject ShareEkran;

	// CetkaSenka00-13 su senke, CetkaSenka14-17 su tribal boje
	public Color[] bojeSenki = new Color[] { new Color(0.55f, 0.35f, 0.65f), new Color(0.30f, 0.45f, 0.80f), new Color(0.25f, 0.65f, 0.45f), new Color(0.85f, 0.55f, 0.25f),
											new Color(0.90f, 0.45f, 0.60f), new Color(0.45f, 0.30f, 0.20f), new Color(0.60f, 0.60f, 0.65f), new Color(0.85f, 0.75f, 0.35f),
											new Color(0.35f, 0.75f, 0.80f), new Color(0.70f, 0.25f, 0.35f), new Color(0.20f, 0.20f, 0.25f), new Color(0.95f, 0.65f, 0.50f),
											new Color(0.50f, 0.55f, 0.25f), new Color(0.65f, 0.50f, 0.85f),
											new Color(0.90f, 0.10f, 0.10f), new Color(0.10f, 0.10f, 0.10f), new Color(0.10f, 0.30f, 0.90f), new Color(1.00f, 0.85f, 0.10f)};
	public Color[] bojeRumenila = new Color[] { new Color(0.95f, 0.55f, 0.60f), new Color(0.98f, 0.45f, 0.45f), new Color(0.90f, 0.50f, 0.70f), new Color(0.95f, 0.60f, 0.45f),
											new Color(0.85f, 0.40f, 0.50f), new Color(1.00f, 0.65f, 0.70f), new Color(0.80f, 0.45f, 0.40f)};
	public Color[] bojeRuzeva = new Color[] { new Color(0.85f, 0.10f, 0.20f), new Color(0.95f, 0.40f, 0.60f), new Color(0.60f, 0.10f, 0.25f), new Color(0.95f, 0.50f, 0.40f),
											new Color(0.70f, 0.30f, 0.55f), new Color(0.55f, 0.25f, 0.20f), new Color(1.00f, 0.20f, 0.50f), new Color(0.90f, 0.60f, 0.55f),
											new Color(0.45f, 0.15f, 0.45f), new Color(0.98f, 0.30f, 0.30f)};
	public Color bojaPudera = new Color(0.98f, 0.85f, 0.75f);

	/// <summary>
	/// Defaults until UzetaCetka picks a brush: white, radius 10 pixels, 25% blend per frame.
	/// </summary>
	Color bojaCetke = Color.white;
	int poluprecnikCetke = 10;
	float jacinaCetke = 0.25f;
	bool blokirajSlusanje;

	void Update () {
		if ((farbanjeAktivno || puderAktivan || tribalAktivno) && Input.GetMouseButton (0)) {
			ObojiPodCetkom ();
		}
	}

	public void UzetaCetka (string imeCetke) {
		UgasiSlusanje ("fff");
		if (imeCetke.StartsWith ("CetkaSenka")) {
			// "CetkaSenka" is 10 chars, so the suffix is the index, e.g. "CetkaSenka07" gives 7. A
			// non-numeric suffix makes int.Parse throw, and a name that matches no branch keeps
			// the previous brush.
			int rb = int.Parse (imeCetke.Substring (10));
			bojaCetke = bojeSenki [rb];
			// Indices below 14 get a wide, soft brush, while 14 and up get a narrow, fully opaque
			// one.
			if (rb < 14) {
				poluprecnikCetke = 10;
				jacinaCetke = 0.25f;
			} else {
				poluprecnikCetke = 6;
				jacinaCetke = 1f;
			}
		} else if (imeCetke.StartsWith ("CetkaRumenilo")) {
			bojaCetke = bojeRumenila [int.Parse (imeCetke.Substring (13))];
			poluprecnikCetke = 24;
			jacinaCetke = 0.08f;
		} else if (imeCetke.StartsWith ("CetkaRuz")) {
			bojaCetke = bojeRuzeva [int.Parse (imeCetke.Substring (8))];
			poluprecnikCetke = 8;
			jacinaCetke = 0.6f;
		} else if (imeCetke == "CetkaPuder") {
			bojaCetke = bojaPudera;
			poluprecnikCetke = 40;
			jacinaCetke = 0.04f;
		} else if (imeCetke == "CetkaSkidanje") {
			bojaCetke = Color.white;
			poluprecnikCetke = 30;
			jacinaCetke = 0.5f;
		}
	}

	// boji lice tamo gde je prst: uv koordinata pogotka u mesh lica
	void ObojiPodCetkom () {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (!Physics.Raycast (ray, out hit, 30f))
			return;
		MeshCollider meshCollider = hit.collider as MeshCollider;
		// RaycastHit.textureCoord is only meaningful for MeshCollider hits, so other colliders are
		// skipped.
		if (meshCollider == null || meshCollider.sharedMesh == null)
			return;

		// The same spot is painted on both textures, so the plain and glitter layers stay aligned.
		ObojiKrug (teksturaSminke, hit.textureCoord);
		ObojiKrug (teksturaSminkeGlitter, hit.textureCoord);
	}

	void ObojiKrug (Texture2D tekstura, Vector2 uv) {
		// UV goes to pixels by truncation, e.g. uv (0.5, 0.25) on 512×512 gives (256, 128).
		int centarX = (int)(uv.x * tekstura.width);
		int centarY = (int)(uv.y * tekstura.height);
		for (int x = centarX - poluprecnikCetke; x <= centarX + poluprecnikCetke; x++) {
			for (int y = centarY - poluprecnikCetke; y <= centarY + poluprecnikCetke; y++) {
				if (x < 0 || y < 0 || x >= tekstura.width || y >= tekstura.height)
					continue;
				// Within the square around the center, only pixels at a distance no greater than
				// the radius are kept; radius 10 scans 21×21 and paints the disc.
				if ((x - centarX) * (x - centarX) + (y - centarY) * (y - centarY) > poluprecnikCetke * poluprecnikCetke)
					continue;
				// Each frame moves a pixel the set fraction toward the brush color, so holding
				// builds up color. For example, white with a 0.25 blend toward (0.55, 0.35, 0.65)
				// becomes (0.8875, 0.8375, 0.9125); the removal brush blends back toward white at
				// 0.5.
				tekstura.SetPixel (x, y, Color.Lerp (tekstura.GetPixel (x, y), bojaCetke, jacinaCetke));
			}
		}
		// Uploads the changes once per circle; SetPixel and GetPixel need readable textures.
		tekstura.Apply ();
	}

	/// <summary>
	/// Clearing the flags first stops Update from painting while saving.
	/// </summary>
	public void SacuvajNaKraju () {
		farbanjeAktivno = false;
		puderAktivan = false;
		tribalAktivno = false;

		if (!Directory.Exists (Application.persistentDataPath + "/EmmaPhotos")) {
			Directory.CreateDirectory (Application.persistentDataPath + "/EmmaPhotos");
		}
		File.WriteAllBytes (Application.persistentDataPath + "/EmmaPhotos/tempPhoto.png", teksturaSminke.EncodeToPNG ());
		File.WriteAllBytes (Application.persistentDataPath + "/EmmaPhotos/tempPhotoGlitter.png", teksturaSminkeGlitter.EncodeToPNG ());

		// "VelicinaPande" defaults to 6. From the living room, values below 4 load scene 24 and
		// others load 2; otherwise values below 4 load 23 and others load 3. The scene is set
		// before the loader is enabled.
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 6);
		if (usaoUSminkanjeIzDnevne) {
			if (velicinaPande < 4) {
				BeetweenScenesManager.sceneToLoad = 24;
			} else {
				BeetweenScenesManager.sceneToLoad = 2;
			}
		} else {
			if (velicinaPande < 4) {
				BeetweenScenesManager.sceneToLoad = 23;
			} else {
				BeetweenScenesManager.sceneToLoad = 3;
			}
		}
		Loader.SetActive (true);
	}

	/// <summary>
	/// The argument is unused.
	/// </summary>
	public void UkljuciSlusanje (string nesto) {
		if (!blokirajSlusanje && !ShareEkran.activeInHierarchy && !farbanjeAktivno && !puderAktivan && !tribalAktivno) {
			slushanjeObjekat.SetActive (true);
		}
	}

	public void UgasiSlusanje (string nesto) {
		slushanjeObjekat.SetActive (false);
	}

	/// <summary>
	/// The argument is unused; this hides the listening object and sets "brojkaDeoGlave" to 0.
	/// </summary>
	public void PustiIdle (string odakle) {
		UgasiSlusanje ("fff");
		zechicaAnimator.SetInteger ("brojkaDeoGlave", 0);
	}

	/// <summary>
	/// Restarting the coroutine by name means each call pushes the unblock 0.2 s after the latest
	/// call.
	/// </summary>
	public void ZaustaviCekanje (int arg) {
		blokirajSlusanje = true;
		StopCoroutine ("OdblokirajSlusanje");
		StartCoroutine ("OdblokirajSlusanje");
	}

	IEnumerator OdblokirajSlusanje () {
		yield return new WaitForSeconds (0.2f);
		blokirajSlusanje = false;
	}
}
