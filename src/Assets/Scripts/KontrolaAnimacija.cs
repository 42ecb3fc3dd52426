/*
 * Drives a character's Animator by writing one integer parameter, taken from a table of configured
 * entries, and handles each entry's delayed sound and automatic return to idle. Public entry
 * points (clicks, care actions, level-up, sleep, selfie) usually stop the pending "Cekaj"
 * coroutine and pass a table index to PustiAnimacijuBre. PustiAnimaciju re-triggers a repeated
 * entry, and PustiPravuAnimaciju sets the click block, schedules the sound and, for entries that
 * return to idle, starts Cekaj. When Cekaj ends it calls PustiIdle, which picks the next idle from
 * the static state flags on KontrolaEnergija, the room flags and per-state call counters, and
 * decides whether to show the listening object or a bubble. Coroutines are started and stopped by
 * name, so StopCoroutine("Cekaj") only stops runs on this component that were started with the
 * string overload.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KontrolaAnimacija : MonoBehaviour {

	/// <summary>
	/// One entry of niz_animacija. Callers address it by array index, the number passed to
	/// PustiAnimacijuBre, while brojka_animacije is the value actually written to the Animator
	/// parameter.
	/// </summary>
	[System.Serializable]
	public class Animacija
	{
		public string ime_animacije;

		public int brojka_animacije;

		/// <summary>
		/// Seconds Cekaj waits before calling PustiIdle; only used when vraca_se_u_idle is true.
		/// </summary>
		public float duzina_animacije;

		public bool ima_zvuk;

		public int broj_zvuka;

		/// <summary>
		/// Seconds between the animation start and its sound.
		/// </summary>
		public float kashnjenje_zvuka;

		/// <summary>
		/// When this entry is requested while it is already current, the parameter is first set to
		/// 0 for two frames so the Animator sees the value change again.
		/// </summary>
		public bool istaAnimacijaVisePuta = true;
	
		/// <summary>
		/// Copied into the static zabranaKlika when the entry starts; Cekaj clears it once
		/// duzina_animacije has passed.
		/// </summary>
		public bool blokirajKlik = true;

		public bool vraca_se_u_idle = true;
	}
	public bool dnevnaSoba;
	public bool kuhinjaSoba;
	public bool kupatiloSoba;
	public bool spavacaSoba;

	/// <summary>
	/// Per-state counters of PustiIdle calls; each state plays its special animation when its
	/// counter hits a set value, then the counter restarts.
	/// </summary>
	private int brojIdleBolestan;
	private int brojIdleStandardan;
	private int brojIdlePiski;
	private int brojIdleGladan;
	private int brojIdleUmoran;
	/// <summary>
	/// Shared by all states to alternate the listening object and bubbles on every second (or
	/// third) idle call.
	/// </summary>
	private int brojIdleSlusanje;
	private string imePromenljiveAnimatora = "BrojAnimacije";

	public Animacija[] niz_animacija;
	public Animator avatarAnimatorKuce;
	public KontrolaZvuka pustiZvuk;
	public KontrolaBubbles bubblesKontrola;
	public Animator PropelerKapaAnim;
	/// <summary>
	/// Index of the last requested entry; starts at 0 and is compared in PustiAnimaciju and
	/// OnApplicationPause.
	/// </summary>
	private int trenutnaAnimacija;
	private int brojIdlePrljaviZubi;
	/// <summary>
	/// Static, so every instance and other scripts read the same click block; the click handlers do
	/// nothing while it is true.
	/// </summary>
	public static bool zabranaKlika;
	public static bool RadujeSeZbogPromeneDekora;
	public static bool PromenioOutfit;
	public static bool BioUManikir;
	/// <summary>
	/// Suppresses the listening object and bubbles inside PustiIdle; PustiIdle sets it back to
	/// false at its end, so a block lasts until the next idle choice.
	/// </summary>
	bool blokirajSlusanje;
	public GameObject viljuska;
	public GameObject noz;
	public GameObject toplomer;
	public GameObject pistolj;
	public GameObject meda; 
	public GameObject poklonKutija;
	/// <summary>
	/// Carries the sound delay into PustiZvukSaKashnjenjem, because the string form of
	/// StartCoroutine passes only one argument.
	/// </summary>
	private float kashnjenje;
	public GameObject objekatZaSlushanje;
	public GameObject nebulaEfekat;
	public GameObject glavnaKamera;
	public GameObject hudKamera;
	public GameObject kokteli;
	public GameObject plato;
	public bool samoObicanIdle;
	public GameObject trideSve;
	/// <summary>
	/// Head clicks since the last fall or the 5-second reset in VratiBrojUdarca.
	/// </summary>
	private int brojUdaracaGlava;
	/// <summary>
	/// Toggles 0/1 so falls alternate between entries 2 and 3.
	/// </summary>
	private int glava;
	private int pocetniIndexAnim = 56;
	private bool pustiPrviAnimZaGutanje = true;
	/// <summary>
	/// Counts allowed head clicks; every fourth one barks instead of hitting.
	/// </summary>
	private int ukupanBrojUdaracaUGlavu;

	private Komunikacija kom;
	public GameObject senkaNormalna;
	public GameObject senkaPada;
	private float vremePocetkaMazenja;
	private bool pocetoJeGolicanje;
	/// <summary>
	/// Cycles 0, 1, 2 to rotate the three love animations.
	/// </summary>
	private int indexAnimLubavna;
	private int stomak;
	private int levaRuka;
	private int desnaRuka;
	private int PrvaAnimacijaIgranje = 52;
	private int brojAnim;
	private int brojAnimIgranje;

	static KontrolaAnimacija()
	{
	}
	
	// Use this for initialization
	void Start () {
		// kom stays null when no such object exists; every logging call below checks for that.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		zabranaKlika = false;

	
	}

	/// <summary>
	/// Hides all hand props before any animation; callers that need a prop (PrikaziPoklon,
	/// UhvatiMeduKadaSePriblizi, FunnyHeadPunch) activate it after this call so it is not hidden
	/// again.
	/// </summary>
	public void PustiAnimacijuBre(int anim){
		if (viljuska != null) viljuska.SetActive (false);
		if (noz != null) noz.SetActive (false);
		if (toplomer != null) toplomer.SetActive (false);
		if (poklonKutija != null) poklonKutija.SetActive (false);
		if (pistolj != null) pistolj.SetActive (false);
		if (meda != null) meda.SetActive (false);
		StartCoroutine ("PustiAnimaciju",anim);

	}

	IEnumerator PustiAnimaciju(int anim)
	{
		// Example: requesting 6 while 6 is current and marked repeatable writes 0, waits two
		// end-of-frames, then writes 6's value; without the gap the parameter would not change.
		if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta) {
			avatarAnimatorKuce.SetInteger(imePromenljiveAnimatora, 0);
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
		}

		trenutnaAnimacija = anim;
		PustiPravuAnimaciju (anim);
	}

	void PustiPravuAnimaciju(int anim){

		// The click block follows the entry being started, so an idle entry with blokirajKlik
		// false reopens clicks.
		zabranaKlika = niz_animacija[anim].blokirajKlik;
    
		avatarAnimatorKuce.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

		if (niz_animacija[anim].vraca_se_u_idle) {
			// Started by name so the many StopCoroutine("Cekaj") calls can cancel the pending
			// return to idle when a new action begins.
			StartCoroutine ("Cekaj", niz_animacija [anim].duzina_animacije);
		}

		// Cancels a delayed sound from the previous entry so only the latest entry's sound plays.
		StopCoroutine("PustiZvukSaKashnjenjem");

		if(niz_animacija[anim].ima_zvuk)
		{
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem",niz_animacija[anim].broj_zvuka);
		}
		
	}

	void ResetujIdleBrojace()
	{
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
	}

	public void UgasiSlushanje()
	{
		objekatZaSlushanje.SetActive(false);
	}

	public void BlokirajSlusanjeZbogZvuka()
	{	
		blokirajSlusanje = true;
		ResetujIdleBrojace ();
	}

	public void AnimacijaHipnoza() 
	{
		PustiAnimacijuBre (76);
		StartCoroutine ("Hipnoza");
	}

	/// <summary>
	/// Timeline after entry 76 starts: at 2 s the HUD camera is hidden and the main camera's
	/// MoveHipnotised flag is set, at 3 s the nebula effect appears, at 7 s both are restored.
	/// </summary>
	IEnumerator Hipnoza()
	{	
		yield return new WaitForSeconds (2.0f);
		if (hudKamera != null) hudKamera.SetActive (false);
		glavnaKamera.GetComponent<MoveHipnotised> ().moveToEyes = true;

		yield return new WaitForSeconds (1.0f);
		nebulaEfekat.SetActive (true);
		yield return new WaitForSeconds (4);

		if (hudKamera != null) hudKamera.SetActive (true);
		nebulaEfekat.SetActive (false);
		glavnaKamera.SetActive (true);
	}

	public void AnimacijaKokteli(int potion)
	{	
		// Outside the bedroom the cocktail sequence restarts from the beginning; in the bedroom
		// only an idle is chosen.
		if (spavacaSoba == false) {
			ZaustaviCekanje (1);
			StopCoroutine ("Kokteli");
			StartCoroutine ("Kokteli", potion);
		} else {
			PustiIdle ("popioPotionSpavaca");
		}
	}

	/// <summary>
	/// One frame, then entry 77; 0.66 s later the glass (typed by potion) and tray appear, and 6 s
	/// after that they are hidden and an idle is chosen.
	/// </summary>
	IEnumerator Kokteli(int potion)
	{	
		yield return new WaitForEndOfFrame();
		PustiAnimacijuBre(77);
		yield return new WaitForSeconds (0.66f);
		kokteli.SetActive(true);
		kokteli.GetComponent<SetTypeOfGlass> ().SetType (potion);
		plato.SetActive (true);
		yield return new WaitForSeconds (6f);
		plato.SetActive (false);
		kokteli.SetActive (false);
		PustiIdle ("kokteli");
	}

	/// <summary>
	/// Blocks listening for 0.2 s through OdblokirajSlusanje; a nonzero arg also stops Cekaj again
	/// 0.05 s later, catching a run started in between.
	/// </summary>
	public void ZaustaviCekanje(int arg)
	{
		blokirajSlusanje = true;
		StopCoroutine ("Cekaj");
		if (arg != 0){
			StartCoroutine ("ZaustaviAnimacijeCekanja");
		}
		StartCoroutine ("OdblokirajSlusanje");
	}

	IEnumerator ZaustaviAnimacijeCekanja()
	{
		yield return new WaitForSeconds (0.05f);
		StopCoroutine ("Cekaj");
	}

	IEnumerator OdblokirajSlusanje()
	{
		yield return new WaitForSeconds (0.2f);
		blokirajSlusanje = false;
	}

	IEnumerator Cekaj(float duzina)
	{
		yield return new WaitForSeconds (duzina);
		// Cleared before PustiIdle so the idle entry then sets the block from its own
		// blokirajKlik.
		zabranaKlika = false;
		PustiIdle ("cekaj");
	}

	IEnumerator PustiZvukSaKashnjenjem(int zvuk)
	{	
		yield return new WaitForSeconds(kashnjenje);

		// Reset after use so a later start without a configured delay does not inherit this one.
		kashnjenje = 0;
		// The sound plays only while trideSve is active in the hierarchy.
		if(trideSve.activeInHierarchy)
		pustiZvuk.PustiZvuk(zvuk);
	}

	/// <summary>
	/// Order of checks: samoObicanIdle forces entry 0; otherwise sick, needs to pee, hungry, dirty
	/// teeth, tired, bored (bedroom only), then full energy. Outside the bedroom each state has its
	/// own entries; in the bedroom every state plays 57 and full energy plays 56, and the counters
	/// only pick bubbles and props.
	/// </summary>
	public void PustiIdle(string odakle)
	{
		Debug.Log ("PustiIdle: " + odakle);

		if (samoObicanIdle) {
			PustiAnimacijuBre (0);
			return;
		}

		if (viljuska != null) viljuska.SetActive (false);
		if (noz != null) noz.SetActive (false);
		if (toplomer != null) toplomer.SetActive (false);
		if (poklonKutija != null) poklonKutija.SetActive (false);
		if (objekatZaSlushanje != null) objekatZaSlushanje.SetActive (false);

		// These callers restart all idle cycles before choosing.
		if (odakle == "PrekinuoTus" || odakle == "zavrsioMazenje" || odakle =="PratioGlavom" || odakle == "PratioIgracku") {
			ResetujIdleBrojace ();
		}
		else if (odakle == "gasenjeDijaloga") {
			// A dialog closing shows no listening object or bubble on this call.
			blokirajSlusanje = true;
		}
        
		if(spavacaSoba == false)
		{
			if(KontrolaEnergija.bolestanJe)
			{	
				objekatZaSlushanje.SetActive (false);
				// Example: the counter goes 0, 1, 2 playing 34 with the thermometer; at 3 entry 28
				// plays and the counter resets to 0, then is raised to 1, so afterwards 28 comes
				// every third call.
				if(brojIdleBolestan >= 3)
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(28);
					brojIdleBolestan = 0;
				}
				else
				{	Debug.Log("Bolestan je Idle ");
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(34);
					brojIdleSlusanje++;
					// Even values of brojIdleSlusanje show bubble 7; odd ones may show the
					// listening object if the mic is permitted, the avatar is awake, the scene is
					// active and the caller is not a listening or recording path.
					if (brojIdleSlusanje % 2 == 0 && trideSve.activeInHierarchy && !blokirajSlusanje) {
						bubblesKontrola.UpaliBubble (7);
					} else if (Komunikacija.CheckMicPermision () && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
					if (toplomer != null) toplomer.SetActive (true);
				}
				brojIdleBolestan++;
				Debug.Log("zove idle bolestan "+brojIdleBolestan);
			}
			else if(KontrolaEnergija.pishkiMuSe)
			{	
				objekatZaSlushanje.SetActive (false);
				// Counter 2 plays 27; at 4 sound 2 stops, bubble 11 shows, 26 plays and the
				// counter restarts at 1; other values play 26.
				if(brojIdlePiski == 2)
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(27);
				}
				else if(brojIdlePiski == 4)
				{
					pustiZvuk.ZaustaviJedanZvuk(2);

					if(trideSve.activeInHierarchy)
						bubblesKontrola.UpaliBubble (11);

					StopCoroutine("Cekaj");
					PustiAnimacijuBre(26);
					brojIdlePiski = 0;
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(26);
				}
				brojIdlePiski++;
			}
			else if(KontrolaEnergija.gladanJe)
			{
				objekatZaSlushanje.SetActive (false);
				// Counter 2 configures the named extension object with "24" and plays 24; at 4 it
				// uses "25", plays 25 with fork and knife and restarts; otherwise 23 with
				// listening on even calls.
				if(brojIdleGladan == 2)
				{	
					StopCoroutine("Cekaj");
					GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi","24");
					PustiAnimacijuBre(24);
				}
				else if(brojIdleGladan == 4)
				{
					GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi","25");
					brojIdleGladan = 0;
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(25);
					if (viljuska != null) viljuska.SetActive (true);
					if (noz != null) noz.SetActive (true);
				}
				else
				{	
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(23);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
				}
				brojIdleGladan++;
				Debug.Log("zove idle gladan "+brojIdleGladan);
			}
			else if(KontrolaEnergija.prljaviZubi)
			{
				objekatZaSlushanje.SetActive (false);

				Debug.Log("zove idle prljavi zubi " +brojIdlePrljaviZubi);
				// Plays idle 0 until the counter reaches 5, then 48 with bubble 5; after the first
				// cycle that is every fifth call.
				if(brojIdlePrljaviZubi == 5)
				{
					

					StopCoroutine("Cekaj");
					PustiAnimacijuBre(48);
					brojIdlePrljaviZubi = 0;
					if (trideSve.activeInHierarchy && !blokirajSlusanje) 
						bubblesKontrola.UpaliBubble (5);
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(0);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
				}
				brojIdlePrljaviZubi++;
			}
			else if(KontrolaEnergija.umoranJe)
			{
				objekatZaSlushanje.SetActive (false);
				Debug.Log("zove idle umoran "+brojIdleUmoran);
				// 22 when the counter reaches 4, otherwise 21.
				if(brojIdleUmoran == 4)
				{	
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(22);
					Debug.Log("zove idle umoran 1");
					brojIdleUmoran = 0;
				}
				else
				{	
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(21);
					Debug.Log("zove idle umoran 2");
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
				}
				brojIdleUmoran++;
			}
			else
			{
				// A room change plays 19 without touching the standard counter.
				if(odakle == "promenaSobe")
				{
					objekatZaSlushanje.SetActive (false);
					Debug.Log("zove idle ako je energija puna pri promene sobe");
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(19);
				}
				else
				{
					objekatZaSlushanje.SetActive (false);
					Debug.Log("brojIdleStandardan: " + brojIdleStandardan);
					// Example: counter 0 and 1 play 0 (listening not gated on parity), 2 shows new
					// bubbles and jumps to 3, then 4, 4..9 play 0, and 10 plays 18 and restarts at
					// 1.
					if(brojIdleStandardan == 10)
					{
						brojIdleStandardan = 0;
						StopCoroutine("Cekaj");
						PustiAnimacijuBre(18);
					} else if(brojIdleStandardan == 2)
					{
						bubblesKontrola.PrikaziNoveBezOstalih();
						PustiAnimacijuBre(0);
						brojIdleStandardan = 3;
					}
					else
					{
						StopCoroutine("Cekaj");
						PustiAnimacijuBre(0);
						if(Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
							objekatZaSlushanje.SetActive(true);
					}
					brojIdleStandardan++;
					Debug.Log("zove idle brojIdleSlusanje " + brojIdleSlusanje + blokirajSlusanje);
				}
			}
		}else
		{
			// Bedroom variant: same counters and thresholds as above, but every state plays 57.
			if(KontrolaEnergija.bolestanJe)
			{
				objekatZaSlushanje.SetActive (false);
				if(brojIdleBolestan >= 3)
				{	
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleBolestan = 0;
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && trideSve.activeInHierarchy && !blokirajSlusanje) {
						bubblesKontrola.UpaliBubble (7);
					} else if (Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
					if (toplomer != null) toplomer.SetActive (true);
				}
				brojIdleBolestan++;
			}
			else if(KontrolaEnergija.pishkiMuSe)
			{
				objekatZaSlushanje.SetActive (false);
				// At 2 bubble 11 shows without the scene or block check; at 4 sound 2 stops and
				// the counter restarts.
				if(brojIdlePiski == 2)
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					bubblesKontrola.UpaliBubble (11);
				}
				else if(brojIdlePiski == 4)
				{
					pustiZvuk.ZaustaviJedanZvuk(2);
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdlePiski = 0;
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
				}
				brojIdlePiski++;
			}
			else if(KontrolaEnergija.gladanJe)
			{        
				objekatZaSlushanje.SetActive (false);
				// At 2 bubble 0 (if not blocked); at 4 fork and knife appear and the counter
				// restarts.
				if(brojIdleGladan == 2)
				{
					if(trideSve.activeInHierarchy && !blokirajSlusanje)
						bubblesKontrola.UpaliBubble(0);

					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
				}
				else if(brojIdleGladan == 4)
				{
					brojIdleGladan = 0;
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					if (viljuska != null) viljuska.SetActive (true);
					if (noz != null)noz.SetActive (true);
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && Komunikacija.CheckMicPermision() && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea)
						objekatZaSlushanje.SetActive (true);
				}
				brojIdleGladan++;
			}
			else if(KontrolaEnergija.prljaviZubi)
			{
				objekatZaSlushanje.SetActive (false);
				// Threshold 3 here instead of 5; bubble 5 and a restart.
				if(brojIdlePrljaviZubi == 3)
				{        
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdlePrljaviZubi = 0;
					if (trideSve.activeInHierarchy && !blokirajSlusanje) 
						bubblesKontrola.UpaliBubble (5);
				}
				else
				{   
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
						objekatZaSlushanje.SetActive (true);
				}
				brojIdlePrljaviZubi++;
			}
			else if(KontrolaEnergija.umoranJe)
			{
				objekatZaSlushanje.SetActive (false);
				// Threshold 2, only resets the counter.
				if(brojIdleUmoran == 2)
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleUmoran = 0;
				}
				else
				{
					StopCoroutine("Cekaj");
					PustiAnimacijuBre(57);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
						objekatZaSlushanje.SetActive (true);
				}
				brojIdleUmoran++;
			}
			else if(KontrolaEnergija.smorenJe)
			{	
				objekatZaSlushanje.SetActive (false);
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(57);
				brojIdleSlusanje++;
				if (brojIdleSlusanje % 3 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
						objekatZaSlushanje.SetActive (true);
				if (brojIdleSlusanje % 5 == 0 && trideSve.activeInHierarchy && !blokirajSlusanje && dnevnaSoba) {
					bubblesKontrola.UpaliBubble (9);
				} 
			}
				else if (odakle == "promenaSobe") {
					objekatZaSlushanje.SetActive (false);
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (56);
				} else {
					// Same counter cycle as the full-energy branch outside the bedroom, with 56 in
					// place of 0 and 18.
					objekatZaSlushanje.SetActive (false);
					if ( brojIdleStandardan == 10) {
						brojIdleStandardan = 0;
						StopCoroutine ("Cekaj");
						PustiAnimacijuBre (56);
					} else if ( brojIdleStandardan == 2 ) {
						bubblesKontrola.PrikaziNoveBezOstalih ();
						PustiAnimacijuBre (56);
						brojIdleStandardan = 3;
					} else {
						StopCoroutine ("Cekaj");
						PustiAnimacijuBre (56);
						if( !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord"  && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
							objekatZaSlushanje.SetActive (true);
					}
					brojIdleStandardan++;
				}
		}
		// Ends any listening block set before or during this call.
		blokirajSlusanje = false;
	}

	public void KlikNaGlavu()
	{
		// Listening and idle counters are reset even when the click itself is then refused.
		objekatZaSlushanje.SetActive (false);
		ResetujIdleBrojace ();
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Animacije:emma_udarac_u_glavu");
		}
		if (zabranaKlika == false) {
			
			ukupanBrojUdaracaUGlavu++;
			// Example with no 5-second gap: clicks 1 and 2 play 1, click 3 reaches
			// brojUdaracaGlava 3 and falls, click 4 barks and restarts the total.
			if (ukupanBrojUdaracaUGlavu % 4 == 0) {
				ukupanBrojUdaracaUGlavu = 0;
				Lajanje ();
			}
			else {
				Debug.Log ("KlikNaGlavu");
				brojIdleStandardan = 0;

				StopCoroutine ("Cekaj");
				brojUdaracaGlava++;

				if (brojUdaracaGlava > 2) {
					brojUdaracaGlava = 0;
					PadanjePesleUdaracaUGlavu ();	
				}  else {
					PustiAnimacijuBre (1);
				}
				// Each click restarts the 5-second timer, so only a pause of 5 s resets the hit
				// count; the total used for barking is not reset by it.
				CancelInvoke ("VratiBrojUdarca");
				Invoke ("VratiBrojUdarca", 5.0f);
			}
		}
	}

	void OnApplicationPause(bool arg)
	{	
		// False means the app resumed; the idle is skipped while the level-up entries 62 and 72 or
		// the sleep loop 45 are current, or the avatar sleeps.
		if(arg == false)
		{
			StopCoroutine("Cekaj");
			objekatZaSlushanje.SetActive (false);
			if(trenutnaAnimacija != 62 && trenutnaAnimacija != 72 && trenutnaAnimacija != 45 && !SpavacaSoba.spavaAvatar)
				PustiIdle("naResume");
		}
	}

	/// <summary>
	/// Plays the hit, then entry arg 0.5 s later; VratiBrojUdarca stops it by name.
	/// </summary>
	IEnumerator UdaracUGlavuDveAnim (int arg)
	{	
		PustiAnimacijuBre(1);
		yield return new WaitForSeconds(0.5f);
		PustiAnimacijuBre(arg);
	}

	void VratiBrojUdarca ()
	{
		StopCoroutine("UdaracUGlavuDveAnim");
		Debug.Log ("vraca broj udaraca na 0");
		brojUdaracaGlava = 0;
	}

	/// <summary>
	/// Kitchen and bedroom replay the hit (1); every other case alternates falls 2 and 3 through
	/// glava.
	/// </summary>
	public void PadanjePesleUdaracaUGlavu()
	{
		StopCoroutine ("Cekaj");
		objekatZaSlushanje.SetActive (false);
		if (kuhinjaSoba == true) {
			PustiAnimacijuBre (1);
		}
		else if (kupatiloSoba == true) {
			if(glava == 0)
			{
				glava++;
				PustiAnimacijuBre (2);
			}else if(glava == 1)
			{
				glava = 0;
				PustiAnimacijuBre (3);
			}
		}
		else if (spavacaSoba == true) {
			PustiAnimacijuBre (1);
		} else if (Komunikacija.test) {
			if(glava == 0)
			{
				glava++;
				PustiAnimacijuBre (2);
			}else if(glava == 1)
			{
				glava = 0;
				PustiAnimacijuBre (3);
			}
		}
		else {
			if(glava == 0)
			{
				glava++;
				Debug.Log("pusti onesvesti se2");
				PustiAnimacijuBre (2);
			}else if(glava == 1)
			{
				glava = 0;
				Debug.Log("pusti onesvesti se2");
				PustiAnimacijuBre (3);
			}
		}
	}

	/// <summary>
	/// Sets the static video flag that keeps the listening object hidden until ZavrshioGolicanje
	/// clears it. Entry 16 loops; 5 s later PustiMazenjeEx1 plays 17, MazenjeExtended1 returns to
	/// 16 after 1.74 s and schedules 17 again.
	/// </summary>
	public void PoceoGolicanje()
	{
		Komunikacija.blokirajSlusanjeZbogVidea = true;
		Debug.Log ("-----pocetoJeGolicanje true");
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Animacije:emma_mazenje_po_stomaku");
		}
		vremePocetkaMazenja = Time.time;
		StopCoroutine ("Cekaj");
		Debug.Log ("PoceoGolicanje");
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 5.0f);
	}

	public void OtkaziExtended()
	{
		// Cancels only the pending Invoke of the 17 step.
		CancelInvoke ("PustiMazenjeEx1");
	}

	void PustiMazenjeEx1()
	{
		StopCoroutine ("Cekaj");
		Debug.Log ("Mazenje Extended");
		CancelInvoke ("PustiMazenjeEx1");
		PustiAnimacijuBre (17);
		StartCoroutine ("MazenjeExtended1");
	}

	IEnumerator MazenjeExtended1()
	{
		StopCoroutine ("Cekaj");

		yield return new WaitForSeconds (1.74f);
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 5.0f);
	}

	/// <summary>
	/// Stops every part of the tickle loop, clears all counters and hides listening before choosing
	/// the ending.
	/// </summary>
	public void ZavrshioGolicanje(bool dugacko)
	{
		Komunikacija.blokirajSlusanjeZbogVidea = false;
		Debug.Log ("-----pocetoJeGolicanje");
		StopCoroutine ("Cekaj");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		brojIdleStandardan = 0;

		pustiZvuk.ZaustaviJedanZvuk(8);

		brojIdleBolestan = 0;
		brojIdleSlusanje= 0;
		brojIdleGladan= 0;
		brojIdlePiski= 0;
		brojIdlePrljaviZubi= 0;
		brojIdleStandardan= 0;
		brojIdleUmoran= 0;
		BlokirajSlusanjeZbogZvuka ();
		UgasiSlushanje ();
		if (dugacko == true) {
			// Random.Range with ints returns 0..99, so 13 and 14 each have half the chance.
			if (Random.Range (0, 100) < 50) {
				PustiAnimacijuBre (13);
			} else {
				PustiAnimacijuBre (14);
			}
		} else {
			PustiIdle ("zavrsioMazenje");
		}
	}

	/// <summary>
	/// Not random: calls ILoveYou, Kiss and PraviSrce in turn, then wraps.
	/// </summary>
	public void PustiRandomLjubavnuAnimaciju(){
		if (indexAnimLubavna == 0) {
			ILoveYou ();
		} else if (indexAnimLubavna == 1) {
			Kiss ();
		} else if (indexAnimLubavna == 2) {
			PraviSrce ();
		}
		indexAnimLubavna = (indexAnimLubavna + 1) % 3;
	}

	public void KlikNaStomak()
	{
		if(zabranaKlika == false)
		{

			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_udarac_u_stomak");
			}
			Debug.Log ("KlikNaStomak");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			if (Komunikacija.test) {
				PustiAnimacijuBre (33);
			}
			else {
				PustiAnimacijuBre (33);
			}
		}
	}
		

	public void PrikaziGrebanje()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (69);

	}
	public void PrikaziPoklon()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (6);
		if (poklonKutija != null)
			poklonKutija.SetActive (true);
	}

	/// <summary>
	/// After 2.1 s, and only if entry 6 is still current, asks the Komunikacija object to show an
	/// ad with "ostalo" and plays 7.
	/// </summary>
	IEnumerator PoklonAnimacija()
	{
		yield return new WaitForSeconds (2.1f);

		if(trenutnaAnimacija == 6)
		{
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "ostalo");
			}
			PustiAnimacijuBre (7);
		}
	}

	public void KlikNaLevoUvo()
	{	
		if(zabranaKlika == false)
		{Debug.Log ("KilikNaLevoUvo");
		brojIdleStandardan = 0;
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (7);}
	}

	public void KlikNaDesnoUvo()
	{		if(zabranaKlika == false)
		{
			Debug.Log ("KlikNaDesnoUvo");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (6);
		}
	}

	/// <summary>
	/// Random.Range(0,1000) yields 0..999, so values below 500 make true half the time.
	/// </summary>
	bool VratiRandomTrueIliFalse()
	{	
		int x = Random.Range(0,1000);

		if(x < 500)
			return true;
		else
			return false;
	}

	public void KlikNaLevuNogu()
	{
		if(zabranaKlika == false){ 
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_tap_po_nozi");
			}
			Debug.Log ("KlikNaLevuNogu");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			// Half the time 12, otherwise 54.
			if (VratiRandomTrueIliFalse())
			{
				PustiAnimacijuBre (12);
			}else
			{
				PustiAnimacijuBre (54);
			}
		}
	}

	public void KlikNaDesnuNogu()
	{
		if(zabranaKlika == false)
		{
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_tap_po_nozi");
			}
			Debug.Log ("KlikNaDesnuNogu");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			if (VratiRandomTrueIliFalse())
			{
				PustiAnimacijuBre (10);
			}else
			{	
				PustiAnimacijuBre (54);
			}
		}
	}

	/// <summary>
	/// Care actions below share one pattern: cancel the pending idle, play a fixed entry and
	/// restart the full-energy idle cycle from 0.
	/// </summary>
	public void NeceViseDajede()
	{
		Debug.Log ("NeceViseDajede");
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (36);
		brojIdleStandardan = 0;
	}

	public void JedeKrace()
	{
		Debug.Log ("JedeKrace");
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (38);
		brojIdleStandardan = 0;
	}

	public void Pisanje()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (29);
		brojIdleStandardan = 0;
	}

	public void OlaksaoSe()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (32);
		brojIdleStandardan = 0;
	}

	public void Kaki()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (39);
		brojIdleStandardan = 0;
	}

	public void KlikNaDesnuNoguDokKaki()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (30);
		brojIdleStandardan = 0;
	}

	public void KlikNaLevuNoguDokKaki()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (31);
		brojIdleStandardan = 0;
	}

	public void TrljaSapunom()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (40);
		brojIdleStandardan = 0;
	}

	public void TusiraSe()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (41);
		brojIdleStandardan = 0;
	}

	public void KadSeOkupa()
	{
		StopCoroutine ("Cekaj");
		// The "PrekinuoTus" source resets the counters before the choice; the resets after it undo
		// the increment that choice made.
		PustiIdle("PrekinuoTus");
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdleBolestan = 0;
	}

	public void UhvatiMeduKadaSePriblizi()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (42);
		brojIdleStandardan = 0;
		if(meda != null)
			meda.SetActive (true);
	}

	public void SkaciNaTopPoziciji()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (65);
		brojIdleStandardan = 0;
	}

	public void ZavrsioSkokNaTopPoziciji()
	{
		StopCoroutine ("Cekaj");
	}

	public void NaspavaoSe()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (43);
		brojIdleStandardan = 0;
	}

	public void NijeSeNaspavao()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (44);
		brojIdleStandardan = 0;
	}

	public void SpavaLoop()
	{
		bubblesKontrola.PrikaziNoveBezOstalihSpavanje();
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (45);
		brojIdleStandardan = 0;
	}

	public void PripremaSpavanja()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (46);
		brojIdleStandardan = 0;
	}

	public void PrekidSpavanja()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (47);
		brojIdleStandardan = 0;
	}

	public void PustiMiddleAnim()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (55);
		brojIdleStandardan = 0;
	}

	public void LevelUpAnim()
	{
		StopCoroutine ("Cekaj");
		// Outside the bedroom, the presence of the PlayerPrefs key alternates 62 and 72 and
		// persists between sessions: no key stores it and plays 62, a key deletes it and plays 72.
		if (!spavacaSoba) {
			if(PlayerPrefs.HasKey("PustiPrvuLevelUpAnim"))
			{
				PlayerPrefs.DeleteKey("PustiPrvuLevelUpAnim");
				PustiAnimacijuBre(72);
			} else
			{
				PlayerPrefs.SetString ("PustiPrvuLevelUpAnim", "aaa");
				PustiAnimacijuBre (62);
			}
		}
		else
			PustiIdle ("spavacaLevelUp");
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		// Set after the animation call, so it mutes listening on the next PustiIdle, normally the
		// one Cekaj triggers.
		blokirajSlusanje = true;
	}

	public void MenjaStajling()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (63);
		brojIdleStandardan = 0;
	}

	public void SamGasiSvetlo()
	{
	}

	public void RadujeSeZbogManikira()
	{		
		// Shares entry 65 with SkaciNaTopPoziciji; in the bedroom only an idle is chosen.
		if (!spavacaSoba) {
			Debug.Log ("RadujeSeZbogManikira");
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (65);
			brojIdleStandardan = 0;
			blokirajSlusanje = true;
		} else {
			PustiIdle ("aaaa");
		}
	}

	public void RadujeSeZbogPromeneDekoraAnim()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (68);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
	}

	public void PromenioOutfitAnim()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (59);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
	}

	public void ILoveYou()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (13);
		brojIdleStandardan = 0;
	}

	public void Kiss()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (14);
		brojIdleStandardan = 0;
	}

	public void PraviSrce()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (73);
		brojIdleStandardan = 0;
	}

	public void Lajanje()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (8);
		brojIdleStandardan = 0;
	}

	public void HvatanjeMede()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (49);
		brojIdleStandardan = 0;
	}

	public void ReakcijaNakonGutanja()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (58);
		brojIdleStandardan = 0;
	}

	public void ReakcijaNakonZvakanja()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (58);
		brojIdleStandardan = 0;
	}

		public void KlikNaRepLevo()
		{
			StopCoroutine ("Cekaj");
			// Half the time 5, otherwise 74, as in KlikNaRepDesno.
			if (VratiRandomTrueIliFalse ()) {
				PustiAnimacijuBre (5);
			} else {
				PustiAnimacijuBre (74);
			}
			brojIdleStandardan = 0;
		}

		public void SpecijalkaRep()
		{
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (74);
			brojIdleStandardan = 0;
		}

	public void KlikNaRepDesno()
	{	StopCoroutine ("Cekaj");
			if (VratiRandomTrueIliFalse ()) {
				PustiAnimacijuBre (5);
			} else {
				PustiAnimacijuBre (74);
			}
			brojIdleStandardan = 0;
	}
		
		
	public void TakeASelfie()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (9);
		brojIdleStandardan = 0;
	}

	public void ZakociUSelfieMod()
	{	Debug.Log("Pozvao zakoci u selfie mod");
		// Puts the Animator into playback mode, then asks the named room object through
		// SendMessage to start the selfie camera.
		avatarAnimatorKuce.StartPlayback();
		Debug.Log("Pozvao funkciju stop playback animatora");
		GameObject.Find("0.DnevnaSoba2D").SendMessage("StartSelfieCam");
	}

	public void VratiSeIzSelfieModa()
	{
		StartCoroutine ("CekajPaPustiIdlePosleSelfieModa");
	}

	/// <summary>
	/// Leaves playback mode, waits 2 s, then chooses an idle.
	/// </summary>
	IEnumerator CekajPaPustiIdlePosleSelfieModa()
	{
		avatarAnimatorKuce.StopPlayback();

		yield return new WaitForSeconds (2);

		PustiIdle ("Vraca se iz selfieModa");
	}

	public void PaliMeduNakonHvatanja()
	{
	}

	/// <summary>
	/// Shares entry 69 with PrikaziGrebanje but also shows the gun prop after PustiAnimacijuBre has
	/// hidden it.
	/// </summary>
	public void FunnyHeadPunch()
	{	
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (69);
		brojIdleStandardan = 0;
		if (pistolj != null) {
			pistolj.SetActive (true);
		}
	}

	public void PokreniLoopGilickanjePercetom()
	{
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (70);
		brojIdleStandardan = 0;
	}

	public void PropelerKapaAnimacija()
	{
		// Triples the cap animator's speed; VratiBrzinu restores 1 after 2 s, and each call starts
		// its own restore.
		PropelerKapaAnim.speed = 3;
		StartCoroutine ("VratiBrzinu");
	}

	IEnumerator VratiBrzinu()
	{	
		yield return new WaitForSeconds (2);

		PropelerKapaAnim.speed = 1;
	}
}
