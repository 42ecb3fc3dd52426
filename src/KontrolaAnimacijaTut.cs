/*
 * Drives an Animator through a single integer parameter, with entries picked by index from
 * niz_animacija. PustiAnimacijuBre starts the PustiAnimaciju coroutine, which hands off to
 * PustiPravuAnimaciju. That method writes the parameter, can schedule Cekaj to return to an idle
 * after the clip length, and can start a delayed sound. Cekaj calls PustiIdle with kojiIdle, so
 * the last idle family chosen keeps repeating, and per-family counters rotate its variants. Most
 * public entry points stop Cekaj first, so a pending return to idle cannot overwrite the animation
 * they start.
 */
using UnityEngine;
using System.Collections;

public  class KontrolaAnimacijaTut : MonoBehaviour {


  /// <summary>
  /// One entry per playable animation. brojka_animacije is the value written to the Animator
  /// parameter, and duzina_animacije is how long Cekaj waits before going back to idle.
  /// </summary>
  [System.Serializable]
  public  class Animacija{
  	
    public string ime_animacije;
    public int brojka_animacije;
    public float duzina_animacije;
    public bool ima_zvuk;
    public int broj_zvuka;
    public bool istaAnimacijaVisePuta=true;
    public float kashnjenje_zvuka;
    public bool blokirajKlik=true;
    public bool vraca_se_u_idle=true;

  }


 public Animacija[] niz_animacija;
 public Animator avatarAnimator;
 public KontrolaZvuka pustiZvuk;

  
  private int brojIdleStandardan;
  private int brojIdlePiski;
  private int brojIdleGladan;
  private int brojIdleUmoran;
  private int trenutnaAnimacija;
  private int brojIdlePrljaviZubi;

   private  float kashnjenje;

  public GameObject trideSve;
  private bool idleSpavacaSoba;

 
  /// <summary>
  /// Every animation is selected by writing to this Animator integer parameter.
  /// </summary>
  private string imePromenljiveAnimatora="BrojAnimacije";

  /// <summary>
  /// The idle family that Cekaj resumes. "razno" falls through to the plain IDLE branch of
  /// PustiIdle.
  /// </summary>
  string kojiIdle="razno";
		

		
		void Start () {
				
				Debug.Log ("***** Kontrola Animacije Start ******* ");

		}


		/// <summary>
		/// Cekaj is stopped now and again 0.05 s later, which also catches a Cekaj started in
		/// between.
		/// </summary>
		public void ZaustaviCekanja(){
			StopCoroutine("Cekaj");
			StartCoroutine("ZaustaviOpet");
		}

		 IEnumerator ZaustaviOpet(){
			yield return new WaitForSeconds(0.05f);
			StopCoroutine("Cekaj");
		}

 		 public void PustiAnimacijuBre(int anim){
		    StartCoroutine("PustiAnimaciju",anim);
		}

		 /// <summary>
		 /// Coroutines here are started and stopped by string name. That is why each string-started
		 /// coroutine can pass only one argument.
		 /// </summary>
		 IEnumerator PustiAnimaciju(int anim){
			

			// When the same animation is replayed and repeats are allowed, the parameter is first
			// set to 0 and the coroutine yields. The value then changes instead of being written
			// unchanged.
			if (anim==trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta ){
			 
			 avatarAnimator.SetInteger(imePromenljiveAnimatora,0);
       yield return new WaitForSeconds(0.001f);

			}

			trenutnaAnimacija=anim;

			PustiPravuAnimaciju(anim);
				
	   }


		void PustiPravuAnimaciju(int anim){

			avatarAnimator.SetInteger(imePromenljiveAnimatora,niz_animacija[anim].brojka_animacije);

			
			if(niz_animacija[anim].vraca_se_u_idle){
				StopCoroutine("Cekaj");
				StartCoroutine("Cekaj",niz_animacija[anim].duzina_animacije);
			}
			
			// Any delayed sound still pending from the previous animation is cancelled, even if
			// the new animation has no sound.
			StopCoroutine("PustiZvukSaKashnjenjem");
			if(niz_animacija[anim].ima_zvuk){
				
					// The delay goes through the kashnjenje field because a coroutine started by
					// name takes just the sound number.
					kashnjenje=niz_animacija[anim].kashnjenje_zvuka;
					StartCoroutine("PustiZvukSaKashnjenjem",niz_animacija[anim].broj_zvuka);
					}

		 }

			
		 IEnumerator Cekaj(float duzina){
			Debug.Log ("*********** ceka ******  "+duzina);
			yield return new WaitForSeconds(duzina);
			// While idleSpavacaSoba is set, the return to idle is skipped and the sleep idle keeps
			// playing.
			if(!idleSpavacaSoba){
				PustiIdle(kojiIdle);
			}
			
		}


		IEnumerator PustiZvukSaKashnjenjem(int zvuk){
				
				yield return new WaitForSeconds(kashnjenje);
				kashnjenje=0;
				// The sound plays only if trideSve is active in the hierarchy when the delay ends.
				if(trideSve.activeInHierarchy){
				pustiZvuk.PustiZvuk(zvuk);
				}
				
				
		}


		public void PustiIdle(string odakle){

			// This branch only resets the hungry counter. It plays nothing and leaves kojiIdle
			// unchanged.
			if(odakle=="PrekinuoTus"){
				brojIdleGladan=0;

			}
			else if(odakle=="PiskiMuSe"){
			     kojiIdle="PiskiMuSe";
				// Counter trace: 0 and 1 play EXTENDED_2, and 2 plays EXENDED_3_PISI, resets to 0
				// and then increments to 1. After the first round the special clip plays every
				// second call.
				if(brojIdlePiski==2){
					StopCoroutine("Cekaj");
					PustiAnimacijuBre((int)Panda_Extended.EXENDED_3_PISI);
					brojIdlePiski=0;
				}
				else{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre((int)Panda_Extended.EXTENDED_2);
				}
				brojIdlePiski=brojIdlePiski + 1;
			}
			else if(odakle=="GladanPanda"){
			  kojiIdle="GladanPanda";
			// The petting loop is stopped before any hungry idle plays.
			ZavrshioGolicanje();	
				
			  // Counter trace: 0, 1 and 3 play GLADANEXT. 2 plays GLADANEXTEXT, and 4 plays
			  // GLADANEXTEXT2 and wraps to 1. The scene object is told "24" or "25" before each
			  // extra clip.
			  if(brojIdleGladan==2){
					
					StopCoroutine("Cekaj");
					GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi","24");
					PustiAnimacijuBre((int)Panda_Extended.GLADANEXTEXT);
		        }
		        else if(brojIdleGladan==4){
		        	brojIdleGladan=0;
					StopCoroutine("Cekaj");
					GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi","25");
					PustiAnimacijuBre((int)Panda_Extended.GLADANEXTEXT2);
				}
				else{
					
					StopCoroutine("Cekaj");
					PustiAnimacijuBre((int)Panda_Extended.GLADANEXT);
				}
				brojIdleGladan=brojIdleGladan + 1;
			
			}else if(odakle=="UmoranPanda"){
			kojiIdle="UmoranPanda";	
				
			   if(brojIdleUmoran==2){
					StopCoroutine("Cekaj");
					// Every third call in this family plays niz_animacija index 16 and resets the
					// counter.
					PustiAnimacijuBre(16);
					brojIdleUmoran=0;
				}
				else{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre((int)Panda_Extended.UMORANEXTENDED);
				}
				brojIdleUmoran=brojIdleUmoran + 1;
			}else{
				kojiIdle="razno";
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.IDLE);
				brojIdleStandardan=brojIdleStandardan+1 ;
			
			}
		}



	public void helloAnim(){
				StopCoroutine("Cekaj");
					PustiAnimacijuBre((int)Panda_Extended.HELLO);
					brojIdleStandardan=0;
					

				}

	
	/// <summary>
	/// After 5 s this starts a loop: PustiMazenjeEx1 plays index 4, MazenjeExtended1 plays MAZENJE
	/// 2 s later and schedules PustiMazenjeEx1 3 s after that. The loop runs until
	/// ZavrshioGolicanje cancels both.
	/// </summary>
	public void PoceoGolicanje(){
		StopCoroutine("Cekaj");
		
		PustiAnimacijuBre((int)Panda_Extended.GLADAN);
		Invoke("PustiMazenjeEx1",5);
		
	}

	
	private void PustiMazenjeEx1(){
		// Clears any other pending call, so the Invoke loop never runs two copies at once.
		CancelInvoke ("PustiMazenjeEx1");
		PustiAnimacijuBre(4);
		StartCoroutine("MazenjeExtended1");
	}

	IEnumerator MazenjeExtended1(){
		yield return new WaitForSeconds(2);
		PustiAnimacijuBre((int)Panda_Extended.MAZENJE);
		Invoke("PustiMazenjeEx1",3);
	}

	public void ZavrshioGolicanje(){
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		
		brojIdleStandardan=0;
		
		// Stops sound 8 on KontrolaZvuka as the petting ends.
		pustiZvuk.ZaustaviJedanZvuk(8);

		}

	

		public void JedeKrace(){
			StopCoroutine("Cekaj");
			PustiAnimacijuBre((int)Panda_Extended.kraceHranaToEnd);
			brojIdleStandardan=0;

		}


		public void Pisanje(){
						StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.PISI);
				brojIdleStandardan=0;

		}


		public void OlaksaoSe(){
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.OPRIOZUBE);
				brojIdleStandardan=0;
				brojIdlePrljaviZubi=3;
				
		}


		/// <summary>
		/// The flag makes Cekaj skip its return to idle. NaspavaoSe, SpavaLoop and PripremaSpavanja
		/// clear it again.
		/// </summary>
		public void IdleSpavacaSoba(){
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.SPAVA_IDLE);
				brojIdleStandardan=0;
				idleSpavacaSoba=true;
		}

		public void NaspavaoSe(){
			idleSpavacaSoba=false;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.SKINESE);
				brojIdleStandardan=0;
				
		}

		public void SpavaLoop(){
			idleSpavacaSoba=false;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.SPAVA_LOOP);
				brojIdleStandardan=0;

		}

		public void PripremaSpavanja(){
			idleSpavacaSoba=false;
				StopCoroutine("Cekaj");
				PustiAnimacijuBre((int)Panda_Extended.SPAVA_BARODNI);
				brojIdleStandardan=0;

		}



}
