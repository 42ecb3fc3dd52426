/*
 * Runs the music-listening room. On enable it reads the music setting, sets the listener volume
 * and mute icon, starts a random one of five songs and begins a 15-second coin reward. PustiPesmu
 * handles play, pause toggle and track changes alike: it stops the other tracks, plays the chosen
 * AudioSource, and updates the avatar animation, title and playlist highlight through PustioPesmu.
 * It also schedules PustiSledecuPesmu to advance when the clip ends. Update raycasts HUD presses
 * and releases and routes matching clicks to KlikNa2DObjekat. OnDisable stops the timer and every
 * song and resets the playback state.
 */
using UnityEngine;
using System.Collections;

public class SlushanjeMuzikeSoba : MonoBehaviour
{

	public Transform PandaModel;
	public Transform Velicina3DModela;

	public xmlParser xml;

	public KontrolaEnergija energija;
	public KontrolaZvuka kojiZvuk;
	public ScreenShotKontroler slikaj;

	public GameObject soundOfIco;
	public GameObject playDugme;
	public GameObject stopDugme;

	/// <summary>
	/// Indexed by song number like imenaPesama and pesmeAudio; loops here run over indices 0 to 4,
	/// so each of these arrays needs at least five entries.
	/// </summary>
	public GameObject[] ikonicePlay;
	public GameObject[] ikoniceStop;

	public Color crnaBoja;
	public Color zlatnaBoja;

	public Camera HudCamera;
    private string rez2dKamera;

    public GameObject[] imenaPesama;
	public TextMesh trenutnaPesmaText;

	public AudioSource[] pesmeAudio;

	public Animator playlistAnim;

	/// <summary>
	/// Mirrors the playlist animator's playlistPodignut flag; every place that changes one changes
	/// the other.
	/// </summary>
	private bool playlistaPrikazana;
	/// <summary>
	/// True while the current song plays; false after a stop, which makes the next PustiPesmu with
	/// the same index resume it instead of stopping it.
	/// </summary>
	private bool pesmaJePustena;
	/// <summary>
	/// -1 until the first song starts and again after disable, so the first request always counts
	/// as a different song.
	/// </summary>
	private int pustenaPesma = -1;
	/// <summary>
	/// Maps a song index to the text id passed to the xml parser for its title: song 0 uses 2, song
	/// 4 uses 6.
	/// </summary>
	private int[] brojkeZatxt = {2, 3, 4, 5, 6};
	/// <summary>
	/// Offset added to PrvaAnimacijaIgranje; PustioPesmu keeps it at 0, 1 or 2.
	/// </summary>
	private int brojAnim;

	public Animator avatarAnim;
	public KontrolaAnimacija animacije;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;

	private int PrvaAnimacijaIgranje = 52;

	public GameObject novcic;
	public GameObject zvezdiceEfekat;
	private Komunikacija kom;

    private string pom = string.Empty;

	private void PodesiVelicinuPande()
	{
	}


	private void OnEnable()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		if(kom != null)
		{
			kom.LogujFlurryDogadjaj("SlusanjeMuzikeEkran");
		}

		kojiZvuk.ZaustaviSveZvuke();
		PodesiVelicinuPande();

		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);

		Debug.Log("*********Igraj -------------- igraj ---------- Igraj ********");
		avatarAnim.SetInteger("BrojAnimacije", PrvaAnimacijaIgranje);

		// A stored MuzikaOn of 1, or no stored value, means music on; ToggleSound stores 2 for
		// off.
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			SettingsEkran.muzika = true;
		}
		else
		{
			SettingsEkran.muzika = false;
		}

		if(SettingsEkran.muzika)
		{
			soundOfIco.SetActive(false);
			AudioListener.volume = 1;
		}
		else
		{
			soundOfIco.SetActive(true);
			AudioListener.volume = 0;
		}
			
		// The integer Random.Range excludes its upper bound, so this picks a song index from 0 to
		// 4.
		PustiPesmu(Random.Range(0, 5));

		// First award after 15 seconds, then every 15; OnDisable cancels it.
		InvokeRepeating("DodajNovcice", 15f, 15f);
    }

	private void DodajNovcice()
	{
		StartCoroutine("DajNovcic", 0.7f);
	}

	/// <summary>
	/// Adds 5 coins both to the stored brojKoina and to CoinsKontroler.brojKoina; the stored value
	/// is read fresh each time, so the two stay in step only by adding the same amount.
	/// </summary>
	IEnumerator DajNovcic(float time)
	{
		novcic.SetActive(true);
		kojiZvuk.PustiZvuk(32);
		yield return new WaitForSeconds(time);
		GameObject zvez = Instantiate(zvezdiceEfekat) as GameObject;
		novcic.SetActive(false);

		novcic.transform.GetChild(0).position = new Vector3(100f, 0, 0);

		int pom = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina", pom + 5);

		CoinsKontroler.brojKoina += 5;
	}
		
	private void OnDisable()
	{
		CancelInvoke("DodajNovcice");

		if(novcic != null)
		{
			novcic.SetActive(false);
		}

		for(int a = 0; a < 5; a++)
		{
			pesmeAudio[a].Stop();
		}

		pesmaJePustena = false;
		pustenaPesma = -1;
		playlistaPrikazana = false;
		playlistAnim.SetBool("playlistPodignut", false);
	}

	private void PustiPesmu(int song)
	{
		// A different index restarts from that song. The same index resumes it if stopped and
		// stops it if playing, so choosing a playlist entry twice toggles it.
		if(song != pustenaPesma)
		{
			// Cancels the pending auto-advance before a new one is scheduled, so the old song's
			// timer cannot skip the new one.
			StopCoroutine("PustiSledecuPesmu");
			for(int a = 0; a < 5; a++)
			{
				pesmeAudio[a].Stop() ;
			}
			pesmeAudio[song].Play();
			PustioPesmu(song);

			pustenaPesma = song;
			pesmaJePustena = true;

			StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
		}
		else
		{
			if(!pesmaJePustena)
			{
				StopCoroutine("PustiSledecuPesmu");
				pesmeAudio[song].Play();
				PustioPesmu(song);

				pustenaPesma = song;
				pesmaJePustena = true;

				StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
			}
			else
			{
				if(pesmaJePustena)
				{
					StopirajPesmu(song);
				}
			}
		}
	}

	/// <summary>
	/// Picks an animation offset different from the last one. From 0 it draws 1 or 2, from 2 it
	/// draws 0 or 1, and from 1 it takes 0 or 2 with even odds. For example, offset 2 followed by a
	/// draw of 0 sets animation 52. It then swaps to the stop button, sets the title, and
	/// highlights and shifts the chosen list entry while resetting the others.
	/// </summary>
	private void PustioPesmu(int song)
	{
		if(brojAnim == 0)
		{
			brojAnim = Random.Range(1, 3);
		}
		else if(brojAnim == 2)
		{
			brojAnim = Random.Range(0, 2);
		}
		else
		{
			if(Random.Range(0,100) < 50)
			{	
				brojAnim = 0;
			}
			else 
			{
				brojAnim = 2;
			}
		}

		avatarAnim.enabled = true;
		avatarAnim.SetInteger("BrojAnimacije", PrvaAnimacijaIgranje + brojAnim);

		stopDugme.SetActive(true);
		playDugme.SetActive(false);

		trenutnaPesmaText.text = xml.VratiMiTekst2(brojkeZatxt[song]).ToString();

		for(int a = 0; a < 5; a++)
		{
			if(a == song)
			{
				imenaPesama[a].GetComponent<TextMesh>().color = zlatnaBoja;
				imenaPesama[a].transform.localPosition = new Vector3(0.362f, imenaPesama[a].transform.localPosition.y, 0);

				ikonicePlay[a].SetActive(true);
			}else
			{
				imenaPesama[a].GetComponent<TextMesh>().color = crnaBoja;
				imenaPesama[a].transform.localPosition = new Vector3(0f,imenaPesama[a].transform.localPosition.y, 0);

				ikonicePlay[a].SetActive(false);
			}
		}
	}

	/// <summary>
	/// After the clip length, moves to the next index, wrapping 4 back to 0.
	/// </summary>
	IEnumerator PustiSledecuPesmu(float vremeTrajanja)
	{
		yield return new WaitForSeconds(vremeTrajanja);

		int pom = pustenaPesma + 1;

		if(pom == 5)
		{
			pom = 0;
		}

		PustiPesmu(pom);
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
        {
			// Escape dismisses a Chartboost overlay first, then closes an open playlist, and only
			// otherwise returns to the first room.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				if(playlistaPrikazana)
				{
					playlistaPrikazana = false;
					playlistAnim.SetBool("playlistPodignut", false);
				}
				else
				{
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
				}
			}
        }

		if(Input.GetMouseButtonDown(0))
		{
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if(Input.GetMouseButtonUp(0))
        {
            string pom2 = RaycastFunct2DCamera(Input.mousePosition);

            if(rez2dKamera == pom2)
            {
                KlikNa2DObjekat(pom2);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	private void TogglePlaylist()
	{
		Debug.Log("toggle playlist");
		if(playlistaPrikazana)
		{
			playlistaPrikazana = false;
			playlistAnim.SetBool("playlistPodignut", false);
		}
		else
		{
			playlistaPrikazana = true;
			playlistAnim.SetBool("playlistPodignut", true);
		}
	}

	/// <summary>
	/// Only the given song is stopped; pustenaPesma is kept, so Play resumes the same index.
	/// </summary>
	private void StopirajPesmu(int song)
	{
		animacije.PustiMiddleAnim();

		stopDugme.SetActive(false);
		playDugme.SetActive(true);

		pesmaJePustena = false;

		StopCoroutine("PustiSledecuPesmu");
		pesmeAudio[song].Stop();

		ikonicePlay[song].SetActive(false);

		imenaPesama[song].transform.localPosition = new Vector3(0f,imenaPesama[song].transform.localPosition.y, 0);
	}

	private void NastaviPesmu(int song)
	{
		pesmaJePustena = true;

		PustiPesmu(song);
		ikonicePlay[song].SetActive(true);
		imenaPesama[song].transform.localPosition = new Vector3(0f,imenaPesama[song].transform.localPosition.y, 0);
	}

	/// <summary>
	/// Flips the shared music flag, stores 1 for on or 2 for off, and silences or restores all
	/// audio through AudioListener.volume; the mute icon shows while sound is off.
	/// </summary>
	private void ToggleSound()
	{
		if(SettingsEkran.muzika)
		{
			SettingsEkran.muzika = false;

			PlayerPrefs.SetInt("MuzikaOn", 2);
			soundOfIco.SetActive(true);
			AudioListener.volume = 0;
		}
		else
		{
			SettingsEkran.muzika = true;

			PlayerPrefs.SetInt("MuzikaOn", 1);
			soundOfIco.SetActive(false);
			AudioListener.volume = 1;
		}
	}

    void KlikNa2DObjekat(string imeObjekta)
    {
		Debug.Log(imeObjekta);
		if(imeObjekta == "BackDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}
		else if(imeObjekta == "PlaylistDugme")
		{
			kojiZvuk.PustiZvuk(0);
			TogglePlaylist();
		}
		else if(imeObjekta == "PreviousDugme")
		{
			kojiZvuk.PustiZvuk(0);
			int pom = pustenaPesma - 1;
			// Index 0 wraps to the last song, 4.
			if(pom == -1)
			{
				pom = 4;
			}

			PustiPesmu(pom);
		}
		else if(imeObjekta == "NextDugme")
		{
			kojiZvuk.PustiZvuk(0);
			int pom = pustenaPesma + 1;

			if(pom == 5)
			{
				pom = 0;
			}

			PustiPesmu(pom);
		}
		else if(imeObjekta == "StopDugme")
		{
			kojiZvuk.PustiZvuk(0);
			StopirajPesmu(pustenaPesma);
		}
		else if(imeObjekta == "PlayDugme")
		{
			kojiZvuk.PustiZvuk(0);
			PustiPesmu(pustenaPesma);
			stopDugme.SetActive(true);
			playDugme.SetActive(false);
		}
		else if(imeObjekta.Contains("PesmaDugme"))
		{
			kojiZvuk.PustiZvuk(0);
			// Button names carry the song index after the ten-character prefix, so a button named
			// PesmaDugme3 plays song 3.
			int pom = int.Parse(imeObjekta.Substring(10, imeObjekta.Length - 10));
			Debug.Log("pom je " + pom);
			PustiPesmu(pom);
			playlistaPrikazana = false;
			playlistAnim.SetBool("playlistPodignut", false);
		}
		else if(imeObjekta == "MuteDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
        else if(imeObjekta == "ScreenshotDugme")
        {
			kojiZvuk.PustiZvuk(58);
			slikaj.Slikaj();
        }
        else if(imeObjekta == string.Empty)
        {
            if(playlistaPrikazana)
            {
                playlistaPrikazana = false;
                playlistAnim.SetBool("playlistPodignut", false);
            }
        }
	}

    /// <summary>
    /// Press stores the button name and sets its pressed flag; release clears the flag on that
    /// stored name, even if the pointer moved off the button.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
        {
            pom = arg;

            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the hit collider's name within 30 units, or an empty string on a miss or while a
    /// Chartboost overlay is showing.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30f) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
