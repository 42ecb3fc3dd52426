/*
 * Runs when the tutorial ends. Enabling it hides two room objects, adds 100 to the stored
 * brojKoina value, plays sound 35 after 0.2 s and allows clicks after 4 s. The first release after
 * that logs an event. It then picks scene 24 if the stored VelicinaPande (default 6) is below 4,
 * else scene 2, and activates the loader.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour {

	private bool mozeKlik;
	public GameObject spavacaSoba;
	public GameObject zajednickoZaSobe;
	public GameObject lodaer;
	private Komunikacija kom;
	public KontrolaZvuka kojiZvuk;

	void OnEnable() {

		spavacaSoba.SetActive (false);
		zajednickoZaSobe.SetActive (false);

		int koin = PlayerPrefs.GetInt ("brojKoina");

		int noviKoin = koin + 100;

		PlayerPrefs.SetInt ("brojKoina", noviKoin);

		if (kom == null) {
			GameObject komunikacija = GameObject.Find ("Komunikacija");
			if (komunikacija != null) {
				kom = komunikacija.GetComponent<Komunikacija> ();
			}
		}


		StartCoroutine ("PustiZvuk");


		mozeKlik = false;

		Invoke ("OmoguciKlik", 4f);

	}

	IEnumerator PustiZvuk () {

		yield return new WaitForSeconds (0.2f);
		kojiZvuk.PustiZvuk (35);
	}

	void OmoguciKlik() {

		Debug.Log ("sad moze");
		mozeKlik = true;

	}

	void Update () {

		if (Input.GetMouseButtonUp (0) && mozeKlik) {

			kojiZvuk.PustiZvuk (0);

			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Tutorijal: ZavrsioTutorijal");
			}

			int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 6);

			if (velicinaPande < 4) {

				BeetweenScenesManager.sceneToLoad = 24;

			} else {

				BeetweenScenesManager.sceneToLoad = 2;

			}


			lodaer.SetActive (true);

		}

	}

}
