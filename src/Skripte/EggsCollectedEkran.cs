/*
 * Shows the reward screen for the egg chosen by the static tipJajeta. Outfit eggs (1, 2, 5, 6, 8)
 * reveal outfitReward with a localized name, and the rest reveal coinsReward with a fixed amount.
 * OnEnable fills the texts, loads the egg texture and starts two timed coroutines. Clicks and
 * Escape close the screen only after UpaliSve has set mozeKlik. Update turns mouse presses on the
 * HUD camera into button clicks, and the Z and X keys cycle the saved language to preview the
 * outfit strings.
 */
using UnityEngine;
using System.Collections;

public class EggsCollectedEkran : MonoBehaviour {

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;

	Komunikacija kom;
	string rez2dKamera = string.Empty;
	string pom = string.Empty;

	/// <summary>
	/// Read on each OnEnable, so it must be set before the screen object is activated.
	/// </summary>
	public static int tipJajeta=7;

	public Material jajeGlavnoMat;

	public GameObject coinsReward;
	public GameObject outfitReward;
	public TextMesh coinsText;
	public TextMesh coinsText2;
	public TextMesh outfitText;
	public TextMesh outfitText2;

	public DressUpLocalization dressLocalization;

	public GameObject efekat1;
	public GameObject efekat2;

	bool mozeKlik;


	/// <summary>
	/// Holds 26 language names, which are stored under the PlayerPrefs key "jezik". brojPom indexes
	/// this array and wraps at both ends.
	/// </summary>
	string[] ImenaLok =	{	"Engleski",
							"Francuski",
							"Spanski",
							"Ruski",
							"Portugalski",
							"Nemacki",
							"Arapski",
							"Holandski",
							"Turski",
							"Danski", // 10
							"Italijanski",
							"Vijetnamski",
							"Malezijski",
							"Indonezanski",
							"Tajlandski",
							"Poljski",
							"Srpski",
							"Hrvatski",
							"Kineski",
							"Norveski", // 20
							"Svedski",
							"Japanski",
							"Ceski",
							"Koreanski",
							"Madjarski",
							"Rumunski"
	};

	int brojPom;

	// Use this for initialization
	void Start () {

	}

	void OnEnable()
	{

		if (GameObject.Find ("LocalizationController") != null) {
			GameObject.Find ("LocalizationController").GetComponent<Localization>().SrediFontNaMesh(outfitText);
			GameObject.Find ("LocalizationController").GetComponent<Localization>().SrediFontNaMesh(outfitText2);
		}

		coinsReward.SetActive (false);
		outfitReward.SetActive (false);

		// The texts are filled while both rewards are hidden. They become visible only after the
		// 4.3 s delay in UpaliSve.
		PodesiReward ();


		Resources.UnloadUnusedAssets ();

		// The resource path is the folder plus the egg number; for example, type 7 loads
		// "EsterEggslicice/7".
		jajeGlavnoMat.mainTexture= Resources.Load ("EsterEggslicice/" + tipJajeta.ToString ()) as Texture2D;

		StartCoroutine ("UpaliSve");
		StartCoroutine ("UpaliEfekte");
	}

	/// <summary>
	/// efekat1 turns on after 1 s and is swapped for efekat2 at 4.3 s in total, the same moment
	/// UpaliSve shows the reward.
	/// </summary>
	IEnumerator UpaliEfekte()
	{
		yield return new WaitForSeconds (1f);

		efekat1.SetActive (true);

		yield return new WaitForSeconds (3.3f);

		efekat1.SetActive (false);
		efekat2.SetActive (true);
	}


	IEnumerator UpaliSve()
	{
		yield return new WaitForSeconds (4.3f);

		UpaliReward ();

		mozeKlik = true;
	}


	/// <summary>
	/// Shows the five outfit strings 324 to 328 one second apart, so a language change from Z or X
	/// can be checked on each of them.
	/// </summary>
	IEnumerator TestLokalizacija()
	{
		yield return new WaitForSeconds (1);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (324);

		yield return new WaitForSeconds (1);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (325);

		yield return new WaitForSeconds (1);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (326);

		yield return new WaitForSeconds (1);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (327);

		yield return new WaitForSeconds (1);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (328);

	}

	void PodesiReward ()
	{
	

		// Types outside 1 to 9 set no text, leaving whatever the meshes already held. With the
		// default type 7, the coins text reads "+1000".
		if (tipJajeta == 1) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera(324);
		} else if (tipJajeta == 2) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera(328);
		} else if (tipJajeta == 3) {
			coinsText.text = "+600";
		} else if (tipJajeta == 4) {
			coinsText.text = "+700";
		} else if (tipJajeta == 5) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera(325);
		} else if (tipJajeta == 6) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera(326);
		} else if (tipJajeta == 7) {
			coinsText.text = "+1000";
		} else if (tipJajeta == 8) {
			outfitText.text =  dressLocalization.VratiMiTekstBezEntera(327);
		} else if (tipJajeta == 9) {
			coinsText.text = "+500";
		}


		// The second meshes always mirror the first, including any text that this call left
		// unchanged.
		coinsText2.text = coinsText.text;
		outfitText2.text = outfitText.text;
	}






	void UpaliReward ()
	{
	
		if (tipJajeta == 1 || tipJajeta == 2 || tipJajeta == 5 || tipJajeta == 6 || tipJajeta == 8) {
		
			outfitReward.SetActive (true);
		}
		else
		{
		
			coinsReward.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;

			if (brojPom > ImenaLok.Length - 1)
				brojPom = 0;

			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
		
			StartCoroutine("TestLokalizacija");
		} else
		if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;

			if (brojPom <0)
				brojPom = ImenaLok.Length - 1;
			
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			StartCoroutine("TestLokalizacija");
		}
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
	
			// While Komunikacija.Chartboost is set, Escape only asks the object named Komunikacija
			// to run SkloniChartboost and does not close this screen.
			if (Komunikacija.Chartboost) {

				if ( GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (mozeKlik) {
				// In level 20 the screen is closed by deactivating this object instead of
				// returning to the previous room. KlikNa2DObjekat repeats the same rule.
				if (Application.loadedLevel == 20)
					gameObject.SetActive (false);
					else
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera, 0);

		}
		else if (Input.GetMouseButtonUp (0)) {
			
			string rez2dKameraUp = RaycastFunct2DCamera (Input.mousePosition);

			// A click counts only if press and release hit objects with the same name, so moving
			// off a button before release cancels it.
			if (rez2dKamera == rez2dKameraUp) {
				
				KlikNa2DObjekat (rez2dKameraUp);
			}

			AnimacijaDugmeta(rez2dKamera, 1);
		}

	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);
		Debug.Log (imeObjekta);


		if (imeObjekta == "xDugmeCollected")
		{
			if (mozeKlik) {
				if (Application.loadedLevel == 20)
					gameObject.SetActive (false);
				else
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}
		else if (imeObjekta == "GoToDressUp")
		{
			if (mozeKlik) {

				// In levels 3 and 23 this button returns to the previous room for every egg type.
				if ( Application.loadedLevel == 3 || Application.loadedLevel == 23)
				{
					kontrolaProtoka.UpaliPrethodnuSobu ();
					return;
				}



				if (tipJajeta == 1 || tipJajeta == 2 || tipJajeta == 5 || tipJajeta == 6 || tipJajeta == 8)
					kontrolaProtoka.UpaliDressUpSobu ();
				else{
					if (Application.loadedLevel == 20)
						gameObject.SetActive (false);
					else
					kontrolaProtoka.UpaliPrethodnuSobu ();
				}
					
					}
		}
	}

	/// <summary>
	/// Sets the Animator bool "dugmePritisnuto" to true on press (on is 0) and to false on release,
	/// on the object found by the name held in pom.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{

		if (on == 0) {
			if (GameObject.Find (pom) != null)
				if (GameObject.Find (pom).GetComponent<Animator> () != null)
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);

		}else
		{
			if (GameObject.Find (pom) != null)
				if (GameObject.Find (pom).GetComponent<Animator> () != null)
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;

		// Casts at most 30 units from the HUD camera. It returns an empty name when nothing is hit
		// or while Komunikacija.Chartboost is set, so no button name matches in KlikNa2DObjekat.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
		
			if (Komunikacija.Chartboost) {
				return string.Empty;
			}
			else
				return hit.transform.name;
		}
		return string.Empty;
	}
}
