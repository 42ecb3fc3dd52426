/*
 * Runs the violin room: touches are raycast through the HUD camera, objects named "Nota" plus a
 * number play strings, and named buttons close the room, take a screenshot, flag the shop or open
 * easter eggs. In soba mode it also runs a memory game. A coroutine plays a random sequence while
 * OnemoguciKlik blocks input, ProveriTrenutnuNotu compares each player note against it, and a
 * completed sequence grows by one note and pays coins. Touching notes raises a mixer volume
 * parameter that decays when no finger is down. Arrays indexed by fingerId stop a held finger from
 * retriggering the same note.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.Audio;

public class SviranjeSoba : MonoBehaviour {

	public Animator[] ziceAnimatori;
	public Gradient gradientPar;
	public ParticleSystem parLevo,parDesno;
	public Transform HolderPiano;
	public TipSviranja tipSviranja;
	string rez;
	List<int> listaIntova = new List<int>();
	int brojNota=2;
	float jacinaZvuka = -30.0f;
	bool mozeSlika = true;
	public Camera HudCamera;
	public Animator AvatarAnimMali;
	public Animator AvatarAnimVeliki;
	Animator AvatarAnim;
	public AudioSource[] Note;
	int[] pomNote, pomTouches;
	float duzineNota;
	public AudioMixer mixer;
	string putanja = string.Empty;
	string pom = string.Empty;
	public static bool shopIzSobeSviranje;
	int[] pomZaPrepisivanje;
	public KontrolaZvuka kojiZvuk;
	
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	bool OnemoguciKlik;
	public GameObject[] efektiNote;
	public GameObject eggEkran;
	int trenutnaNota;
	int pustenaNota;
	public GameObject greskaGame,pogodakGame;
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject UgasiObjekat;
	public GameObject shareSlikeEkran;


	///////////////////////////////
	///////////Easter Egg//////////
	public void UpaliEggsCollectedEkran()
	{
		eggEkran.SetActive(true);
	}




	//Funkcije za animatore:
	void OnEnable()
	{
		// A stored size below 4 (default 6) selects the small avatar's animator, and the
		// coroutines below drive whichever one was chosen.
		int velPande = PlayerPrefs.GetInt("VelicinaPande", 6);
		if(velPande < 4)
		{
			AvatarAnim = AvatarAnimMali;
			AvatarAnimMali.gameObject.SetActive(true);
		}else
		{
			AvatarAnim = AvatarAnimVeliki;
			AvatarAnimVeliki.gameObject.SetActive(true);
		}
		
		
		StartCoroutine("UgasiAnimator");
	}
	
	/// <summary>
	/// After 0.3 s the animator is put into playback mode; CekajAnim leaves that mode for 2.2 s
	/// after each note.
	/// </summary>
	IEnumerator UgasiAnimator()
	{
		yield return new WaitForSeconds(0.3f);
		AvatarAnim.StartPlayback();
	}
	
	void OnDisable()
	{
		StopCoroutine("UgasiAnimator");
		if(AvatarAnim!=null)
		{
			AvatarAnim.StopPlayback();
		}
	}
	// Use this for initialization
	void Start () 
	{
		PodesiScale();
		// Ten slots per array, indexed by fingerId: -1 means no note held, -2 no touch in that
		// slot, -3 finger not seen this frame.
		pomNote = new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		for(int i=0;i<10;i++)
		{
			pomNote[i] = -1;
			pomTouches[i] = -2;
			pomZaPrepisivanje[i] = -3;
		}
	}

	/// <summary>
	/// Builds a fresh sequence of brojNota notes in 1..16 (the int upper bound of Random.Range is
	/// exclusive) and plays one every 1.2 s. OnemoguciKlik is set before the first yield, so input
	/// is blocked as soon as the coroutine is started, and trenutnaNota is reset only when playback
	/// ends.
	/// </summary>
	IEnumerator PokazivanjeStaDaSeSvira()
	{
		OnemoguciKlik = true;
		yield return new WaitForSeconds(1.2f);
		listaIntova = new List<int>();
		for(int i=0;i<brojNota;i++)
		{
			int rand = Random.Range(1, 17);
			listaIntova.Add(rand);
			PustiNotu(rand);
			yield return new WaitForSeconds(1.2f);
		}
		trenutnaNota = 0;
		OnemoguciKlik = false;
	}

	/// <summary>
	/// Replays the first brojNota entries of listaIntova with the same timing, without changing the
	/// sequence.
	/// </summary>
	IEnumerator PokazivanjeStaDaSeSviraPonovo()
	{
		OnemoguciKlik = true;
		
		for(int i=0;i<brojNota;i++)
		{
			PustiNotu(listaIntova[i]);
			yield return new WaitForSeconds(1.2f);
		}
		trenutnaNota = 0;
		OnemoguciKlik = false;
	}


	
	void PodesiScale () 
	{
		float visina = Screen.width;
		float sirina = Screen.height;
		
		float trenutniOdnos = visina / sirina;
		float zeljeniOdnos = 0.5625f;
		
		float promenaJelebe = trenutniOdnos / zeljeniOdnos;
		
	}

	/// <summary>
	/// Lowers a source by 0.05 twenty times at 0.04 s steps, taking it from 1.0 to silence in about
	/// 0.8 s. Steps are skipped while that source is the latest one played, so a re-struck string
	/// keeps full volume.
	/// </summary>
	IEnumerator FadeOut(int broj)
	{
		for(int i=0;i<20;i++)
		{
			if(broj != pustenaNota)
			{
				Note[broj].volume-=0.05f;
			}
			
			yield return new WaitForSeconds(0.04f);
		}
	}
	public void PustiNotu(int nota)
	{
		Debug.Log("Nota je: " + nota);
		// Maps note 1..16 to an AudioSource: tmp%4 picks the string and tmp/4 the position counted
		// from the other end. Example: note 6 gives tmp 5, oct 1, str 1, index 1*4+2 = 6. Note 1
		// gives 3 and note 16 gives 12, so Note needs 16 entries and ziceAnimatori 4.
		int tmp = nota - 1;
		int oct = tmp % 4;
		int str = tmp / 4;
		int ind1 = oct*4+(3-str);
		Note[ind1].Stop();
		Note[ind1].volume=1.0f;
		Note[ind1].Play();
		pustenaNota = ind1;
		// Every other source still sounding starts fading, so only the new note stays at full
		// volume.
		for(int i=0;i<Note.Length;i++)
		{
			if(Note[i].isPlaying)
			{
				if(ind1!=i)
				{
					StartCoroutine("FadeOut", i);
				}
			}
		}
		Debug.Log("PustaNotu: " + ind1);
		ziceAnimatori[oct].SetTrigger("OkiniZicu");
		
		// Restarting CekajAnim makes the avatar's 2.2 s live window count from the latest note.
		StopCoroutine("CekajAnim");
		StartCoroutine("CekajAnim");
		parLevo.startColor = gradientPar.Evaluate(Random.Range(0f,1f));
		parDesno.startColor = gradientPar.Evaluate(Random.Range(0f,1f));
		parLevo.Emit(1);
		parDesno.Emit(1);
		// Game logic runs only in soba mode once a sequence exists. Notes played by the demo
		// coroutine only light their effect, while player notes are checked.
		if(tipSviranja == TipSviranja.soba && listaIntova.Count > 0)
		{
			if(OnemoguciKlik)
			{
				ZasvetliNotu(nota);
			}
			else
			{
				ProveriTrenutnuNotu(nota);
			}
		}
	}

	void ZasvetliNotu(int nota)
	{
		efektiNote[nota-1].SetActive(true);
	}

	void ProveriTrenutnuNotu(int nota)
	{
		if(nota == listaIntova[trenutnaNota])
		{
			Debug.Log("SveJeOk: " + trenutnaNota);
			// On the last note, brojNota grows and a new, longer sequence starts, which blocks
			// input at once. The increment of trenutnaNota below is undone when that coroutine
			// resets it to 0.
			if(trenutnaNota == (brojNota-1))
			{
				Debug.Log("Gotova cela sekvenca");
				brojNota++;
				transform.parent.SendMessage("DodajNovcice");
				pogodakGame.SetActive(true);
				
				StartCoroutine("PokazivanjeStaDaSeSvira");
			}
			trenutnaNota++;
		}else
		{
			Debug.Log("GreskaPriSviranju: " + trenutnaNota);
			// A wrong note restarts the game with a new random sequence of the same length.
			greskaGame.SetActive(true);
			StartCoroutine("PokazivanjeStaDaSeSvira");
		}
	}
	
	IEnumerator CekajAnim()
	{
		AvatarAnim.StopPlayback();
		yield return new WaitForSeconds(2.2f);
		AvatarAnim.StartPlayback();
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		//Android BackButton
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			
			// While the Chartboost flag is set, the back key asks the Komunikacija object to
			// handle it; otherwise it calls kontrolaProtokaKrozEkrane.UpaliSobuDnevnu.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else	
			{
				kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			string tajResult = RaycastFunct(Input.mousePosition);
			Debug.Log(tajResult);
		}

		if(Input.GetKeyUp(KeyCode.C))
		{
			kojiZvuk.PustiZvuk(2);
			Slikaj();
		}

		// pomTouches records the fingerId in each touch slot this frame for the cleanup after the
		// loop. Because fingerId indexes the 10-slot arrays, it must stay below 10.
		for(int i=0;i<Input.touchCount;i++)
		{

			Touch temp = Input.GetTouch(i);
			int idPrsta = temp.fingerId;
			pomTouches[i] = idPrsta;
			if(Input.GetTouch(i).phase == TouchPhase.Began && !OnemoguciKlik)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					jacinaZvuka+=2.0f;
					// Note objects are named "Nota" plus a number, so the text after the first
					// four characters is the note, e.g. "Nota12" gives 12.
					int nota = int.Parse(rez.Substring(4));
					pomNote[idPrsta] = nota;
					PustiNotu(nota);
				}else if(rez == "CloseSviranjeDuggme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(0);
					Debug.Log("klik na close");
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
				}else if(rez == "ScreenshotDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(2);
					Slikaj();
				}
				else if(rez == "CoinsHolderDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(0);
					shopIzSobeSviranje = true;
				}
				else if(rez == "PonoviDugme")
				{
					StopCoroutine("PokazivanjeStaDaSeSvira");
					StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
					// Both playback coroutines are stopped first so two never run together. The
					// current sequence is replayed if one exists; otherwise the first one is
					// created.
					StartCoroutine(listaIntova.Count > 0 ? "PokazivanjeStaDaSeSviraPonovo" : "PokazivanjeStaDaSeSvira");
				}else if(rez.Contains("EasterEggDugme"))
				{
					// Skips the 14 characters of "EasterEggDugme", so "EasterEggDugme3" opens egg
					// 3.
					int id = int.Parse(rez.Substring(14));
					if(GameObject.Find("EasterKontrola") != null)
					{
						GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(id);
					}
				}
				
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Stationary && !OnemoguciKlik)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					jacinaZvuka+=2.0f;
					int nota = int.Parse(rez.Substring(4));
					// A held finger replays only when it has slid onto a note different from the
					// one recorded for it.
					if(pomNote[idPrsta] != nota)
					{
						pomNote[idPrsta] = nota;
						PustiNotu(nota);
					}
				}
				
				// Any stationary touch releases the pressed animation of the button remembered in
				// pom, whatever is now under the finger.
				AnimacijaDugmeta(rez,1);
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved && !OnemoguciKlik)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{	
					jacinaZvuka+=2.0f;
				}
			}
			
		}
		if(Input.touchCount == 0)
		{
			jacinaZvuka-=1.0f;
			for(int i=0;i<10;i++)
			{
				pomNote[i] = -1;
				pomTouches[i] = -2;
				pomZaPrepisivanje[i] = -3;
			}
		}

		// Each touch frame over a note adds 2 and each frame with no finger subtracts 1, so the
		// clamp keeps the parameter in -30..0. Example: one finger held on a note lifts it from
		// -30 to 0 in 15 frames.
		jacinaZvuka = Mathf.Clamp(jacinaZvuka, -30.0f, 0.0f);
		mixer.SetFloat ("ViolinaVolume", jacinaZvuka);

		for(int i=Input.touchCount;i<10;i++)
		{
			pomTouches[i] = -2;
		}
		// Marks each fingerId that is down this frame, then forgets the held note of every finger
		// that was not marked.
		for(int i=0;i<10;i++)
		{
			pomZaPrepisivanje[i] = -3;
		}
		for(int i=0;i<Input.touchCount;i++)
		{
			pomZaPrepisivanje[pomTouches[i]] = 11;
		}
		for(int i=0;i<10;i++)
		{
			if(pomZaPrepisivanje[i]<0)
			{
				pomNote[i] = -1;
			}
		}
		if(Input.GetKeyUp(KeyCode.A))
		{
			StopCoroutine("PokazivanjeStaDaSeSvira");
			StartCoroutine("PokazivanjeStaDaSeSvira");
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			StopCoroutine("PokazivanjeStaDaSeSvira");
			StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
			StartCoroutine("PokazivanjeStaDaSeSviraPonovo");
		}
	}

	public void Slikaj()
	{
		// mozeSlika stays false until ScreenShot finishes, so repeated taps start only one
		// capture.
		if(mozeSlika)
		{

			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}
	IEnumerator ScreenShot()
	{	
		yield return new WaitForEndOfFrame();
		int brojka;
		if(PlayerPrefs.HasKey("brojka")){
			brojka = PlayerPrefs.GetInt("brojka");
		}else{
			brojka = 0;
		}
		// The counter in PlayerPrefs is advanced past any file that already exists so an earlier
		// photo is not overwritten. UgasiObjekat is hidden so it stays out of the capture.
		brojka++;
		UgasiObjekat.SetActive(false);
		while(System.IO.File.Exists(Application.persistentDataPath+"/EmmaTheCat/Photo0"+brojka+".png"))
		{
			brojka++;
		}
		PlayerPrefs.SetInt("brojka",brojka);
		putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+brojka+".png";
		Debug.Log(putanja);
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();
		if(Screen.width < 800)
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka+".png", 1);
		}else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka+".png", 1);
		}
		// The file is not assumed to exist right after the capture call, so the coroutine checks
		// every two frames until it appears under persistentDataPath.
		while (!System.IO.File.Exists(putanja))
		{
			yield return null;
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);
		
		string put = string.Empty;
		put = Application.persistentDataPath+"/EmmaTheCat/Photo0"+brojka+".png";
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put);
		}
		UgasiObjekat.SetActive(true);
		Texture2D tex = null;
		
		if (System.IO.File.Exists(put))
		{
			byte[] fileData = System.IO.File.ReadAllBytes(put);
			// LoadImage resizes the 2x2 placeholder to the PNG's size. The width/height ratio
			// scales the preview quad and is shared through ScreenShotKontroler.odnosShareSlika.
			// Example: 1080x1920 gives 0.5625, so the quad becomes 3.375 by 6.
			tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
			tex.LoadImage(fileData);
			int sirina = tex.width;
			int visina = tex.height;
			float odnos = (float)sirina / (float)visina;
			ScreenShotKontroler.odnosShareSlika = odnos;
			Debug.Log("odnos : " + odnos);
			slika.transform.localScale = new Vector3(6f*odnos,6f,0.1f);
			SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		shareSlikeEkran.SetActive(true);
		// The share screen is already on when the parent, and with it this room, is deactivated.
		transform.parent.gameObject.SetActive(false);
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		// Returns the hit object's name, or an empty string when nothing lies within 30 units or
		// the Chartboost flag is set.
		if(Physics.Raycast(ray, out hit, 30.0f)&&!Komunikacija.Chartboost)
		{
			
			return hit.transform.name;
			
		}
		return string.Empty;
	}
	void AnimacijaDugmeta(string arg, int on)
	{
		// on 0 remembers the button name and presses it; any other value releases the last
		// remembered button, so a release depends on an earlier press.
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else
		{
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		
		}
	}
}
