/*
 * Drives one shower-scene animator through its BrojAnimacije integer and pairs some animations
 * with delayed sounds. Start activates and adopts either the small or the large animator. Every
 * action first turns off ObjekatZaSlusanje, then queues PustiOdgovarajuciAnim, which writes the
 * idle value before the requested number. UkljuciSlusanje turns the listening object back on
 * unless ShareEkran is active or tusiranjeSoba.VratiDaLiJensapunjan() returns true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaAnimacijaTusiranje : MonoBehaviour {

	private Animator animatorPasTusiranje;
	public Animator animatorMaliTusiranje;
	public Animator animatorVelikiTusiranje;
	public KontrolaZvuka kojiZvuk;
	public GameObject ShareEkran;
	public TusiranjeSoba tusiranjeSoba;
	public GameObject ObjekatZaSlusanje;
	private bool blokirajSlusanje;

	public GameObject kapljiceEfekat;

	void Awake(){

	}

	void Start () {

		// A missing key defaults to 6, which picks the large animator; values below 4 pick the
		// small one, e.g. 3 gives small and 4 gives large.
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(velicinaPande < 4){
			animatorPasTusiranje = animatorMaliTusiranje;
			animatorMaliTusiranje.gameObject.SetActive(true);
		} else {
			animatorPasTusiranje = animatorVelikiTusiranje;
			animatorVelikiTusiranje.gameObject.SetActive(true);
		}
	}

	public void UgasiSlusanje(string nesto){
		ObjekatZaSlusanje.SetActive(false);
	}

	public void UkljuciSlusanje(){
		
		if(ShareEkran.activeInHierarchy || tusiranjeSoba.VratiDaLiJensapunjan()){
		} else {
			ObjekatZaSlusanje.SetActive(true);
		}
	}

	/// <summary>
	/// Sets blokirajSlusanje and stops a coroutine started by the name Cekaj, stopping it again
	/// 0.05 s later when arg is non-zero; OdblokirajSlusanje clears the flag 0.2 s after each call.
	/// </summary>
	public void ZaustaviCekanje(int arg){

		blokirajSlusanje = true;
		StopCoroutine("Cekaj");

		if(arg != 0){
			StartCoroutine("ZaustaviAnimacijeCekanja");
		}
		
		StartCoroutine("OdblokirajSlusanje");

	}

	IEnumerator ZaustaviAnimacijeCekanja(){
		yield return new WaitForSeconds(.05f);
		StopCoroutine("Cekaj");
	}

	IEnumerator OdblokirajSlusanje(){
		yield return new WaitForSeconds(.2f);
		blokirajSlusanje = false;
	}

	public void PustiIdle(string odakle){
		
		// animatorPasTusiranje is assigned only in Start, so earlier calls return at once.
		if(animatorPasTusiranje == null){
			return;
		}
		
		UgasiSlusanje("fff");
		
			// Flags are tested in a fixed order and the first true one wins, e.g. with gladanJe
			// and umoranJe both set the value is 23, not 21.
			if(KontrolaEnergija.gladanJe){
			
				animatorPasTusiranje.SetInteger("BrojAnimacije",23);
			
			} else if(KontrolaEnergija.bolestanJe){
			
				animatorPasTusiranje.SetInteger("BrojAnimacije",34);
			
			} else if(KontrolaEnergija.umoranJe){
			
				animatorPasTusiranje.SetInteger("BrojAnimacije",21);
			
			} else if(KontrolaEnergija.smorenJe){
			
				animatorPasTusiranje.SetInteger("BrojAnimacije",20);
			
			} else {
			
				animatorPasTusiranje.SetInteger("BrojAnimacije",0);
			
		}
	}

	public void PustiOdgovarajuciExtendedIdle(){
	
		UgasiSlusanje("fff");
		
		if(KontrolaEnergija.gladanJe){
			
			StartCoroutine(PustiZvukSaKasnjenjem(10,0.63f));
			
			StartCoroutine("PustiOdgovarajuciAnim",24);
		
		}  else if(KontrolaEnergija.bolestanJe){
			
			StartCoroutine("PustiOdgovarajuciAnim",28);
			StartCoroutine(PustiZvukSaKasnjenjem(9,.001f));
			
		} else if(KontrolaEnergija.umoranJe){
			
			StartCoroutine("PustiOdgovarajuciAnim",22);	
			StartCoroutine(PustiZvukSaKasnjenjem(8,.001f));
			
		} else if(KontrolaEnergija.smorenJe){
			
			
		} else {
			
			StartCoroutine("PustiOdgovarajuciAnim",18);
			StartCoroutine(PustiZvukSaKasnjenjem(7,.001f));
		}
	}
	
	/// <summary>
	/// Both delays count from this call, not from the animation change a few frames later: drops
	/// appear at 1.5 s and sound 4 plays at 1.8 s.
	/// </summary>
	public void PustiAnimRadujeSeZbogPranja(){
		UgasiSlusanje("fff");
		StartCoroutine("PustiOdgovarajuciAnim",72);
		StartCoroutine(PustiZvukSaKasnjenjem(4,1.8f));
		
		Invoke("UpaliEfekatKapljice",1.5f);
	}

	void UpaliEfekatKapljice(){

		kapljiceEfekat.SetActive(true);

	}
	
	IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time){
		
		yield return new WaitForSeconds(time);
		
		kojiZvuk.PustiZvuk(zvuk);
	}
	
	public void KlikNaLevoUvo(){
		
		UgasiSlusanje("fff");
		
		StartCoroutine("PustiOdgovarajuciAnim",7);
	}
	
	public void KlikNaDesnoUvo(){
		
		UgasiSlusanje("fff");
		
		StartCoroutine("PustiOdgovarajuciAnim",6);
	}
	
	public void KlikNaStomak(){
		
		UgasiSlusanje("fff");
		
		StartCoroutine("PustiOdgovarajuciAnim",33);
		StartCoroutine(PustiZvukSaKasnjenjem(6,1.1f));
	}
	
	public void KlikNaGlavu(){
		
		UgasiSlusanje("fff");
		
		StartCoroutine("PustiOdgovarajuciAnim",1);
		StartCoroutine(PustiZvukSaKasnjenjem(5,.1f));
	}
	
	
	public void TusiraSe(){
		
		UgasiSlusanje("fff");
		StartCoroutine("PustiOdgovarajuciAnim",41);
	}
	
	public void SapunjaSe(){
		
		UgasiSlusanje("fff");
		StartCoroutine("PustiOdgovarajuciAnim",40);
	}
	
	public void PokreniPracenjeGlavom(){
		UgasiSlusanje("fff");
		StartCoroutine("PustiOdgovarajuciAnim",71);
	}
	
	public void StelujPracenjeGlavom(float xDistance, float yDistance){
		
		animatorPasTusiranje.SetFloat("PozicijaGlaveVodoravno",xDistance);
		animatorPasTusiranje.SetFloat("PozicijaGlaveUspravno",yDistance);
	}
	
	
	
	
	
	/// <summary>
	/// Writes the idle value, then waits two more frame ends before writing brAnim, so the idle
	/// value is set before the new number replaces it.
	/// </summary>
	IEnumerator PustiOdgovarajuciAnim(int brAnim){
		Debug.Log ("Ulaz 1");
		
		yield return new WaitForEndOfFrame();
		PustiIdle("bilosta");
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForEndOfFrame();
		
		animatorPasTusiranje.SetInteger("BrojAnimacije",brAnim);	
		
	}
}
