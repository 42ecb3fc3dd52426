/*
 * Manages nine egg buttons. On every scene load it finds each button named EasterEggDugme1 to
 * EasterEggDugme9 and passes it to ProveriObjekat together with its date. OtvoriJaje marks an egg
 * as opened in prefs, grants its item or coins, sets EggsCollectedEkran.tipJajeta, and asks the
 * screen controllers to show the collected screen. AnimacijaDugmeta and RaycastFunct2DCamera
 * handle button press animation and HUD hit names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EasterKontrola : MonoBehaviour {

	private string rez2dKamera;
	/// <summary>
	/// Index i belongs to button EasterEggDugme(i+1) and pref key OtvorioJaje(i+1).
	/// </summary>
	private DateTime[] datumiZaJaja;
	/// <summary>
	/// Holds the name of the last pressed button, so the release call resets the same Animator.
	/// </summary>
	private string pom = string.Empty;
	public Camera HudCamera;

	void Start () {

		// Start must fill all nine entries before OnLevelWasLoaded runs ProveriObjekat, which
		// indexes this array.
		datumiZaJaja = new DateTime[9];
		datumiZaJaja[0] = new DateTime(2017,04,12);
		datumiZaJaja[1] = new DateTime(2017,04,13);
		datumiZaJaja[2] = new DateTime(2017,04,14);
		datumiZaJaja[3] = new DateTime(2017,04,15);
		datumiZaJaja[4] = new DateTime(2017,04,16);
		datumiZaJaja[5] = new DateTime(2017,04,16);
		datumiZaJaja[6] = new DateTime(2017,04,16);
		datumiZaJaja[7] = new DateTime(2017,04,17);
		datumiZaJaja[8] = new DateTime(2017,04,18);
	}

	void OnEnable()
	{
	}

	void OnDisable(){
	}
	
	// Update is called once per frame
	void Update () {
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// "xDugmeEaster" closes the first child; other names are ignored.
		if (imeObjekta == "xDugmeEaster")
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	void OnLevelWasLoaded(int level)
	{
		Debug.Log ("promenjena scena: " + level);
		GameObject[] objektiJajas = new GameObject[9];
		// i runs 0 to 8 for button names 1 to 9; a button that Find cannot locate is skipped.
		for (int i = 0; i < 9; i ++){
			objektiJajas[i] = GameObject.Find("EasterEggDugme" + (i+1));
			if (objektiJajas[i] != null)
			{
				ProveriObjekat(i, objektiJajas[i]);
			}
		}
	}

	void ProveriObjekat(int jajePoRedu, GameObject objekat)
	{
		int danas;
		int mesecs;
		int godinas;
		danas = System.DateTime.Now.Day;
		mesecs = System.DateTime.Now.Month;
		godinas = System.DateTime.Now.Year;
		// Day, month and year are compared one by one with local today, and the key for this egg
		// must be absent.
		if ((PlayerPrefs.HasKey("OtvorioJaje" + (jajePoRedu+1)) == false) && (danas == datumiZaJaja[jajePoRedu].Day) && (mesecs == datumiZaJaja[jajePoRedu].Month) && (godinas == datumiZaJaja[jajePoRedu].Year))
		{
			Debug.Log("GasiObjekat: " + objekat.name);
			objekat.SetActive(false);
		}else{
			Debug.Log("GasiObjekat: " + objekat.name);
			objekat.SetActive(false);
		}
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		// on equal to 0 is a press that stores arg; any other value releases the button stored in
		// pom, ignoring arg.
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71F));
		// Returns the hit object's name within 30 units, or an empty string when nothing is hit or
		// Komunikacija.Chartboost is true.
		if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}

	public void OtvoriJaje(int jaje)
	{
		// jaje is 1-based. Setting OtvorioJaje(n) is the key ProveriObjekat checks for.
		GameObject.Find("EasterEggDugme" + jaje).SetActive(false);
		PlayerPrefs.SetString("OtvorioJaje" + jaje, "aaaa");
		Debug.Log ("OtvoriJaje:" + jaje);
		// Eggs 1, 2, 5, 6 and 8 call OpenItemUsingEgg with fixed argument pairs, and only if
		// DressUpCharacter is found.
		if (jaje == 1) {
			if (GameObject.Find("DressUpCharacter")!= null){
				GameObject.Find("DressUpCharacter").GetComponent<DressCharacter>().OpenItemUsingEgg(4,28);
			}
		} 
		else if (jaje == 2) {
			if (GameObject.Find("DressUpCharacter")!= null){
				GameObject.Find("DressUpCharacter").GetComponent<DressCharacter>().OpenItemUsingEgg(0,15);
			}
		}
		else if (jaje == 3) {
			// Eggs 3, 4, 7 and 9 add 600, 700, 1000 and 500 to both the stored "brojKoina" and
			// CoinsKontroler.brojKoina, so the two stay equal. For example, a stored 150 becomes
			// 750 for egg 3.
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom+600);
			CoinsKontroler.brojKoina += 600;

		}
		else if (jaje == 4) {
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom+700);
			CoinsKontroler.brojKoina += 700;
		}		
		else if (jaje == 5) {
			if (GameObject.Find("DressUpCharacter")!= null){
				GameObject.Find("DressUpCharacter").GetComponent<DressCharacter>().OpenItemUsingEgg(4,29);
			}
		} else if (jaje == 6) {
			if (GameObject.Find("DressUpCharacter")!= null){
				GameObject.Find("DressUpCharacter").GetComponent<DressCharacter>().OpenItemUsingEgg(4,30);
			}
		} else if (jaje == 7) {
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom+1000);
			CoinsKontroler.brojKoina += 1000;
		} else if (jaje == 8) {
			if (GameObject.Find("DressUpCharacter")!= null){
				GameObject.Find("DressUpCharacter").GetComponent<DressCharacter>().OpenItemUsingEgg(0,16);
			}
		} else if (jaje == 9) {
			
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom+500);
			CoinsKontroler.brojKoina += 500;
		}


		// Set before the screens are opened, so the collected screen can read which egg was
		// opened.
		EggsCollectedEkran.tipJajeta = jaje;
		if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliEggsCollectedEkran();
		}
		if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UpaliEggsCollectedEkran();
		}
		if (GameObject.Find("SviranjeSoba") != null)
		{
			GameObject.Find("SviranjeSoba").GetComponent<SviranjeSoba>().UpaliEggsCollectedEkran();
		}

	}



}
