/*
 * Shows speech-bubble objects from two sets: bubbles, and bubblesNovi, which is used when a native
 * ad is reported fully loaded. Each show call first makes the animation controller stop and block
 * listening, then hides the other bubbles in its set. The PrikaziNove methods do nothing while the
 * controllers found in Start have active children, and their counters skip one call in four.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class KontrolaBubbles : MonoBehaviour {

	public GameObject[] bubbles;
	public KontrolaAnimacija animacije;

	public GameObject[] bubblesNovi;

	int brojacZaNativeAd;
	int brojacZaNativeAdSpavanje;

	public KontrolaFullScreenEkrana ekrani;
	public KontrolaDijaloga dijalozi;




	public void UpaliBubble(int arg) {

		animacije.BlokirajSlusanjeZbogZvuka();

		animacije.UgasiSlushanje();

		// Only the first set is hidden here, so bubblesNovi keep their current state.
		for (int i=0; i<bubbles.Length; i++) {
			bubbles[i].SetActive(false);
		}

		if ((arg == 3)||(arg == 9)) {
			// Random.Range on ints excludes 100, so values 51 to 99 pass: 49 calls in 100 try the
			// ad bubble. If PrikaziNove shows nothing, no bubble is left visible.
			if (UnityEngine.Random.Range(0,100)>50) {
				PrikaziNove(arg);
			}
			else {
				bubbles[arg].SetActive(true);
			}
		}
		else {			
			bubbles[arg].SetActive(true);
		}
	}

	public void UgasiSveBubbles() {
		for (int i=0; i<bubbles.Length; i++) {
			bubbles[i].SetActive(false);
		}

		for (int i=0; i<bubblesNovi.Length; i++) {
			bubblesNovi[i].SetActive(false);
		}

	}

	// prvo gasim Invoke za metodu koja se zove,
	// pa tek onda palim novi Invoke
	public void ProbajNativePonovo() {
		// Cancelling first keeps at most one retry pending, so repeated calls restart the
		// 10-second wait instead of stacking.
		CancelInvoke("ProbajNative");

		Invoke("ProbajNative", 10);
	}

	void ProbajNative() {
		if (SpavacaSoba.spavaAvatar) { 
			PrikaziNoveBezOstalihSpavanje();
		}
	}


	public void UpaliBubbleNovi(int arg) {

		animacije.BlokirajSlusanjeZbogZvuka();

		animacije.UgasiSlushanje();


		for (int i=0; i<bubblesNovi.Length; i++) {
			bubblesNovi[i].SetActive(false);
		}


		bubblesNovi[arg].SetActive(true);
	}


	// Use this for initialization
	void Start () {
		NadjiEkrane();

	}



	void NadjiEkrane() {

		// Both controllers are looked up by object name and replace any inspector value. The
		// PrikaziNove methods use them, so they must not run before Start.
		ekrani = GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>();
		dijalozi = GameObject.Find("KontrolaDijaloga").GetComponent<KontrolaDijaloga>();

	}


	public void PrikaziNove(int odakle) {


		if (ekrani.DecaSuUpaljena()) {
			// Returning here also skips the counter increment, so only calls that pass both checks
			// advance it.
			return;
		}

		if (dijalozi.DecaSuUpaljena()) {
			return;
		}


		Debug.Log("PrikaziNove: "+odakle);

		if (Komunikacija.instance.unifiedNativeAdFullyLoadedBubble) {
			// The counter starts at 0, so calls 0, 4, 8 are skipped and calls 1–3 and 5–7 show the
			// bubble. PrikaziNoveBezOstalih shares this counter.
			if (brojacZaNativeAd%4!=0) {
				if (!PlayerPrefs.HasKey("BlokirajReklame")) {
					UpaliBubbleNovi(3);
				}
			}
		}


		brojacZaNativeAd++;

	}

	public void PrikaziNoveBezOstalih() {


		if (ekrani.DecaSuUpaljena()) {
			return;
		}

		if (dijalozi.DecaSuUpaljena()) {
			return;
		}


		Debug.Log("PrikaziNoveBezOstalih: ");

		if (Komunikacija.instance.unifiedNativeAdFullyLoadedBubble) {
			if (brojacZaNativeAd%4!=0) {
				if (!PlayerPrefs.HasKey("BlokirajReklame")) {
					UpaliBubbleNovi(3);
				}
			}
		}


		brojacZaNativeAd++;

	}

	public void PrikaziNoveBezOstalihSpavanje() {
		
		
		if (ekrani.DecaSuUpaljena()) {
			return;
		}
		
		if (dijalozi.DecaSuUpaljena()) {
			return;
		}
		
		
		Debug.Log("PrikaziNoveBezOstalih: ");
		
		if (Komunikacija.instance.unifiedNativeAdFullyLoadedBubble) {
			// This uses its own counter, so sleeping calls follow a separate one-in-four skip.
			if (brojacZaNativeAdSpavanje%4!=0) {
				if (!PlayerPrefs.HasKey("BlokirajReklame")) {
					UpaliBubbleNovi(7);
				}
			}
		}
		
		
		brojacZaNativeAdSpavanje++;
		
	}


	// jer je major bug, da ako nema novih igara koje se predlazu, Unity javlja gresku, prvo hoce da trazi ovaj GimObject!
	string ProveriBubbleZaEksterneIgre() {
		// Checks the apps in a fixed order and returns a tag for the first one not installed.
		// Without a Komunikacija object it returns a fixed default.
		if (GameObject.Find("Komunikacija") != null) {
			if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mashathedog.myvirtualpet")) {
				return "masha";
			}
			else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.emmathecat.fruitmania")) {
				return "emmablast";
			}
			else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.oscarthecat.myvirtualpet")) {
				return "oscar";
			}
			else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.myvirtualpetgames.mytalkingdog2")) {
				return "dog2";
			}
			else if (!GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.mytalkingladydog.virtualpet")) {
				return "ladydog";
			}
			else {
				return "nema";
			}
  		}
		else {
			return "oscar";
		}
	}

}
