/*
 * Runs the bedroom screen of the avatar game. On each enable it restores the sleep state, ambient
 * light, potion count and first-visit lamp hints, and on disable it stops the sleep coroutines and
 * saves the potion array. Update turns each press and release into two raycasts, one through the
 * HUD camera and one through the main camera, and routes the hit name to KlikNa2DObjekat for
 * buttons or to KlikNa3DObjekat and the head-swipe check for the avatar and lamp. Sleep is shared
 * through the static spavaAvatar and the "OstavljenDaSpava" key: Awake reads the key, Zaspi writes
 * "da" and the wake paths write "ne".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class SpavacaSoba : MonoBehaviour 
{
	public KontrolaAnimacija animacije;

	//interfejs promena soba - start
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	/// <summary>
	/// Komunikacija component, looked up by object name in OnEnable; it stays null when no such
	/// object exists, and callers check for that.
	/// </summary>
	private Komunikacija kom;
	public GameObject zvezdiceSpavanje;
	/// <summary>
	/// Names hit at press time, kept until the release so Update can require the same object under
	/// both press and release.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	private bool PoceoSwipePrazno;
	/// <summary>
	/// True while Zaspi or ZaspiSam plays its animation; it blocks head swipes and 3D clicks on
	/// release.
	/// </summary>
	private bool OnemoguciKlik;
	/// <summary>
	/// True while the avatar sleeps; mirrored to PlayerPrefs "OstavljenDaSpava" so Awake can
	/// restore it on the next start.
	/// </summary>
	public static bool spavaAvatar;
	/// <summary>
	/// Lamp-off state; it decides which branch of KlikNaLampu runs.
	/// </summary>
	private bool UgasenoSvetlo;
	/// <summary>
	/// Set just before the fridge opens because the potion button was pressed with no potions left.
	/// </summary>
	public static bool FriziderIzSpavaceSobe;

	public TextMesh potionDugmeText;
	/// <summary>
	/// Cleared on every enable and set only when the dress-up button is used from this room.
	/// </summary>
	public static bool DressUpIzSpavace;
	/// <summary>
	/// Pointer position at press; compared with PozicijaMisKrajnja against a threshold of Sirina /
	/// 5.
	/// </summary>
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaKlika;
	/// <summary>
	/// Screen width read in Start. A swipe must move more than a fifth of it, e.g. 216 px on a 1080
	/// px wide screen.
	/// </summary>
	private float Sirina;
	/// <summary>
	/// True between a press on the head or on empty space and its release; ProveriSwipeGlave reads
	/// it to tell a quick tap from a held press.
	/// </summary>
	private bool drziPristisnuto;
	/// <summary>
	/// Hint objects shown on the first visit while tired, and hidden again by the lamp or by
	/// drinking a potion.
	/// </summary>
	public GameObject[] lampeAnim;
	public DressBedRoom decorScript;
	public DressCharacter dressUpScript;

	public GameObject videoIcon;
	public GameObject coinsIcon;
	/// <summary>
	/// When true, the next release plays the "PratioGlavom" idle and clears it.
	/// </summary>
	private bool pratiGlavom;
	public CoinsKontroler kontrolerNovcica;

	//interfejs promena soba - end


	private void PodesiModelIKameru ()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}

	void PodesiModel()
	{
		// Reads the saved model size, giving 1 when the key is absent.
		int izabranaVelicinaModela = PlayerPrefs.GetInt ("VelicinaPande", 1);
	}

	void PodesiKameruZaSobu ()
	{
	}


	/// <summary>
	/// Set true in Start; gates OnApplicationPause.
	/// </summary>
	private bool pauza;
	/// <summary>
	/// Four counts stored under "kolicinaNamirnicaPotions"; only index 2 is used here, as the
	/// potion count.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
   
	private void OnEnable ()
	{
		// Sound 56 is the loop Zaspi starts, so a loop left from an earlier visit is stopped here.
		zvuci.ZaustaviJedanZvuk(56);

		if (kom == null && GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}

		PodesiModelIKameru ();
		DressUpIzSpavace = false;

		OnemoguciKlik = false;
		UgasenoSvetlo = false;
		// Badge refresh runs 0.1 s later rather than in this frame.
		Invoke("ProveriElementeOpet", 0.1f);

		// Must come after the flags are reset above, because ProveriSpavanje may set UgasenoSvetlo
		// back to true for a sleeping avatar.
		ProveriSpavanje ();

		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();
	
		// The hint lamps show once: only when the key is missing and the avatar is tired, and the
		// key is written at the same time.
		if(!PlayerPrefs.HasKey("prviputspavaca"))
		{
			if(KontrolaEnergija.umoranJe)
			{
				PlayerPrefs.SetString("prviputspavaca", "sss");
				for(int i=0; i<lampeAnim.Length; i++)
				{
					if(lampeAnim[i] != null)
					{
						lampeAnim[i].SetActive(true);
					}
				}
			}
		}
	}

	void ProveriElementeOpet()
	{
		//podesi novi item badge - start
		dressUpScript.SetNewElementsBadgeMainInterface();
		decorScript.SetNewElementsBadgeMainInterface();
		//podesi novi item badge - end
	}

	IEnumerator PodesiDugmice ()
	{
		yield return new WaitForSeconds(0.05f);
	}

	 
	private void OnDisable ()
	{
		zvuci.ZaustaviJedanZvuk(56);
		// RenderSettings is global, so the dimmed light is reset before another room shows.
		RenderSettings.ambientLight = Color.white;

		// Stopping by name works because these coroutines are started by name.
		StopCoroutine("Zaspi");
		StopCoroutine("ZaspiSam");
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		PlayerPrefs.Save();
	}


	private void Awake()
	{
		// Any stored value other than "da", including a missing key, means the avatar starts
		// awake.
		if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
		{
			spavaAvatar = true;
		}
		else
		{
			spavaAvatar = false;
		}
	}

	/// <summary>
	/// Polled from Start. SendMessage runs synchronously, so the video flag read afterwards
	/// reflects that refresh. The flag then picks the video or coins icon for energy restore.
	/// </summary>
	void ProveravajVideoDostupnost()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame", "minigames");
		}
		if (Komunikacija.imaVideoReklame) {
			videoIcon.SetActive (true);
			coinsIcon.SetActive (false);
		} else {
			videoIcon.SetActive (false); 
			coinsIcon.SetActive (true);
		}
	}

	private void Start ()
	{
		// First check after 0.2 s, then every 1.5 s.
		InvokeRepeating ("ProveravajVideoDostupnost", 0.2f, 1.5f);
		Sirina = Screen.width;
		pauza = true;
	}
	
	/// <summary>
	/// Example: the avatar is left asleep with energy 100, so the room is dimmed and the avatar
	/// wakes with NaspavaoSe; with energy below 100 it keeps the sleep loop. When awake, a pending
	/// level-up flag is used once and plays the level-up animation instead of the idle; the stars
	/// are left as they are in that case.
	/// </summary>
	void ProveriSpavanje ()
	{
		if (spavaAvatar)
		{
			if (energije.VratiEnergijuSpavaca () >= 100)
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;
				UgasenoSvetlo = true;
				animacije.NaspavaoSe ();
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				animacije.SpavaLoop ();
			}

			if(zvezdiceSpavanje != null)
			{
				zvezdiceSpavanje.SetActive(true);
			}
		}
		else
		{
			if(!LevelUpEkran.posleLevelUp)
			{
				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(false);
				}

				RenderSettings.ambientLight = Color.white;
				PustiAnimacijuAkojeEnergijaSobePuna();
			}
			else
			{
				LevelUpEkran.posleLevelUp = false;
				animacije.LevelUpAnim ();
			}
		}
	}

	/// <summary>
	/// Exactly 100 energy plays "promenaSobe"; any lower value plays the room idle and, if the
	/// avatar needs the toilet, bubble 1. The manicure return flag is handled once and then
	/// cleared.
	/// </summary>
	private void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		if (energije.VratiEnergijuSpavaca () == 100)
		{
			animacije.PustiIdle ("promenaSobe");
		} 
		else
		{
			animacije.PustiIdle ("SpavacaSoba - Idle");
			if (KontrolaEnergija.pishkiMuSe)
			{
				kontrolaProtokaKrozEkrane.UpaliBubble(1);
			}
		}
		if(KontrolaAnimacija.BioUManikir)
		{
			ProveriManikirReward ();
			KontrolaAnimacija.BioUManikir = false;
		}
	}

	/// <summary>
	/// Shows the reward dialog only when Komunikacija reports a manicure reward; with no
	/// Komunikacija the avatar just plays the happy animation.
	/// </summary>
	private void ProveriManikirReward ()
	{
		if (kom != null && kom.ProveriManikirReward ()) 
		{
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle ("Dnevna");
		}
		else 
		{
			animacije.RadujeSeZbogManikira();
		}
	}

	/// <summary>
	/// Public hook that refreshes the potion label.
	/// </summary>
	public void PodesiPosleVidea()
	{
		PodesiBrojPotiona ();
	}

	private void PodesiBrojPotiona()
	{
		// Re-read from PlayerPrefs so counts changed by other screens appear here; a missing key
		// gives four zeros.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		potionDugmeText.text = kolicinaNamirnicaPotions[2].ToString();
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	void Update ()
	{
		// Escape first closes the overlay when Komunikacija.Chartboost is set; otherwise, if no
		// dialog is open, it saves the energy state for leaving the game.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else if (!KontrolaDijaloga.aktivanDijalog) 
			{
				Debug.Log ("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre ();
			}
		}

		if (Input.GetMouseButtonDown (0))
		{
			// Any new press cancels a pending ZaspiSam.
			StopCoroutine("ZaspiSam");
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			// A HUD hit takes priority. A press on the head starts the swipe check only when
			// clicks are allowed and the avatar is not sick.
			if (rez2dKamera == string.Empty)
			{
				if (rez3dKamera == "GlavaKol"  && !OnemoguciKlik && !KontrolaEnergija.bolestanJe)
				{
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				}
				else if(rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
				{
					drziPristisnuto = true;
				}
			}
			else 
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp (0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera (Input.mousePosition);
			drziPristisnuto = false;
			
			// Uses the press-time hit. A click fires only on the same object at press and release:
			// pressing KuhinjaSobaDugme and sliding off gives no click, but the button animation
			// is still reset.
			if (rez2dKamera == string.Empty && !OnemoguciKlik)
			{
				if (PoceoSwipePrazno)
				{
					ZavrshiSwipePrazno ();
				}
				else if(pratiGlavom && !KontrolaEnergija.bolestanJe)
				{
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}
				else if (rez3dKamera == rez3dKamera2)
				{
					KlikNa3DObjekat (rez3dKamera2);
				}
			}
			else
			{
				if (rez2dKamera == rez2dKamera2)
				{
					KlikNa2DObjekat (rez2dKamera2);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.3f);
	}

	private void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
	}

	/// <summary>
	/// Samples the pointer 0.2 s after the press. A horizontal move of more than Sirina / 5 in
	/// either direction, or a tap released before then, interrupts sleep for 2.22 s and resumes the
	/// loop. Example: Sirina 1000 and x moving from 600 to 350 gives 250 &gt; 200, a left swipe. A
	/// vertical-only swipe passes IspitivanjeSvajpa but matches neither branch, so it does nothing.
	/// </summary>
	IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds(0.2f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ())
		{
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
			{
				Debug.Log("Swipe SAMAR LEVO");
				if(spavaAvatar)
				{
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PrekidSpavanja ();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
			}
			else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina / 5)
			{
				Debug.Log("Swipe SAMAR DESNO");
				if(spavaAvatar)
				{
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PrekidSpavanja ();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
			}
		}
		else
		{
			if (!drziPristisnuto)
			{
				if (spavaAvatar)
				{
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PrekidSpavanja ();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
			}
		}
	}

	/// <summary>
	/// Ears react only while awake, the propeller hat at any time.
	/// </summary>
	private void KlikNa3DObjekat (string imeObjekta)
	{
		if (!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
		{
			if (imeObjekta == "UvoLevoKol" && !spavaAvatar)
			{
				animacije.KlikNaLevoUvo ();
			} 
			else if (imeObjekta == "UvoDesnoKol" && !spavaAvatar)
			{
				animacije.KlikNaDesnoUvo ();
			}
			else if (imeObjekta == "Kapa_5_Propeler")
			{
				animacije.PropelerKapaAnimacija ();
			} 
			else if (imeObjekta == "LampaCol")
			{
				if (!KontrolaAnimacija.zabranaKlika)
				{
					Debug.Log("Kliknuo na lampu");
					KlikNaLampu ();	
				}
			} 
			else if (imeObjekta.Contains("EasterEggDugme"))
			{
				// "EasterEggDugme" is 14 characters, so "EasterEggDugme3" opens egg 3.
				int broj=int.Parse(imeObjekta.Substring(14));
				if(GameObject.Find("EasterKontrola")!=null)
				{
					GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(broj);
				}
			}
		}
	}

	/// <summary>
	/// Room buttons wake the avatar through ProbudiPandu before switching, so the saved sleep flag
	/// does not carry over.
	/// </summary>
	private void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "KuhinjaSobaDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju ();

		} 
		else if (imeObjekta == "KupatiloSobaDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo ();

		} 
		else if (imeObjekta == "DnevnaSobaDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu ();
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu ();

		} 
		else if (imeObjekta == "LevelDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliLevelInfo ();
		}
		else if (imeObjekta == "ScreenshotDugme")
		{
			zvuci.PustiZvuk(29);
			TakeScreenshot ();
		}
		else if (imeObjekta == "SlikajSeDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu ();
		}
		else if (imeObjekta == "CoinsHolderDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		}
		else if (imeObjekta == "SettingsDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSettings ();
		}
		else if (imeObjekta == "MiniGamesDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames ();
		} 
		else if (imeObjekta == "DressUpDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu ();
			DressUpIzSpavace = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu ();
		}
		else if (imeObjekta == "DecorDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		}
		else if (imeObjekta == "WatchVideosDugme")
		{
			zvuci.PustiZvuk(0);
			animacije.PustiIdle("everyPlayRecord");
			animacije.UgasiSlushanje();

		}
		else if (imeObjekta == "RecordVideosDugme")
		{
			zvuci.PustiZvuk(0);
			everyPlay.SnimanjeDugme();
		}
		else if (imeObjekta == "BuyShopDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		}
		else if (imeObjekta == "FreeShopDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if (imeObjekta == "DiscountDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}

		else if (imeObjekta == "PotionsDugme")
		{
			// Index 2 holds potions. One is taken, saved and drunk, and the hint lamps are hidden;
			// with none left the fridge opens instead.
			if(kolicinaNamirnicaPotions[2] > 0)
			{
				if (GameObject.Find ("Komunikacija") != null) {
					kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
				}
				zvuci.PustiZvuk(31);
				Debug.Log ("popij");
				kolicinaNamirnicaPotions[2]--;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

				energije.PopioPotionEnergijaSpavanje ();
				for(int i=0; i<lampeAnim.Length; i++)
				{
					if(lampeAnim[i] != null)
					{
						lampeAnim[i].SetActive(false);
					}
				}
			}
			else
			{
				zvuci.PustiZvuk(0);
				FriziderIzSpavaceSobe = true;
				kontrolaProtokaKrozEkrane.UpaliFrizider();
			}
			// Reloads from PlayerPrefs, so the label shows the value just saved.
			PodesiBrojPotiona ();
		}

		else if (imeObjekta == "Animacija3Dugme")
		{
			// The sick check comes before the tired check, so the sick dialog wins when both hold.
			if (!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe) 
			{
				if(kom != null)
				{
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_spavace");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje (0);
				kontrolaProtokaKrozEkrane.ManikirSoba();
			}
			else if(KontrolaEnergija.bolestanJe)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else 
			{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}
		else if (imeObjekta == "Animacija4Dugme")
		{
			if (!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe) 
			{
				if(kom != null)
				{
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_spavace");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
			}
			else if(KontrolaEnergija.bolestanJe)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else 
			{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}
		else if (imeObjekta == "EmmaBlastPromoDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog ();
		}
		//energy restore - sa videa i coina - start
		else if (imeObjekta == "EnergyRestoreDugme")
		{
			ProbajEnergyRestore ();
		}
		//energy restore - sa videa i coina - end
	}
	//energy restore - sa videa i coina - start
	private void ProbajEnergyRestore ()
	{
		// An available video is requested under "Spavanje"; otherwise energy is restored when
		// ProveriDaLiImaDovoljnoKoina returns true for 100 coins.
		if (Komunikacija.imaVideoReklame) 
		{
			if (GameObject.Find ("Komunikacija") != null)
			{
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "Spavanje");
			}
		} 
		else
		{
			if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(100))
			{
				energije.PopioPotionEnergijaSpavanje ();
			}
			else 
			{
				zvuci.PustiZvuk(28);
				Debug.Log ("prikazi not enought coins");
				kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog ();
			}
		}
	}
	private void OdgledaoVideoEnergy ()
	{
		// Gives the same energy boost as drinking a potion.
		energije.PopioPotionEnergijaSpavanje ();
	}

	//energy restore - sa videa i coina - end
	
	private void TakeScreenshot ()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "slikanje_screenshot");
		}
		slikaj.Slikaj ();
	}

	private void ProbudiPandu ()
	{
		spavaAvatar = false;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
	}
	public void ProbudiAvataraKadaSeNaspava ()
	{
		// Public wake path for when sleep ends. The lamp state stays off, and energy below 10
		// plays the not-rested animation.
		StopCoroutine ("Zaspi");

		zvuci.ZaustaviJedanZvuk(56);
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		if (energije.VratiEnergijuSpavaca () < 10)
		{
			animacije.NijeSeNaspavao ();
		} 
		else
		{
			animacije.NaspavaoSe ();
		}
	}
	private void KlikNaLampu ()
	{
		// With the lamp on: energy below 100 and no toilet need starts Zaspi plus the ad call;
		// otherwise the room is only dimmed, and the toilet bubble shows if none is active. With
		// the lamp off: the light returns and a sleeping avatar wakes, using the same 10-energy
		// threshold as ProbudiAvataraKadaSeNaspava.
		if (!UgasenoSvetlo)
		{
			zvuci.PustiZvuk(55);
			if (energije.VratiEnergijuSpavaca () < 100 && !KontrolaEnergija.pishkiMuSe)
			{
				StartCoroutine ("Zaspi");
				PozoviReklame();
			} 
			else
			{
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				if (KontrolaEnergija.pishkiMuSe && !KontrolaProtokaKrozEkrane.aktivanBubble)
				{
					kontrolaProtokaKrozEkrane.UpaliBubble(1);
				}
			}
		}
		else
		{
			kontrolaProtokaKrozEkrane.UgasiSveBubblove();
			zvuci.ZaustaviJedanZvuk(56);
			zvuci.PustiZvuk(54);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;

			if(zvezdiceSpavanje != null)
			{
				zvezdiceSpavanje.SetActive(false);
			}
			if (spavaAvatar)
			{
				StopCoroutine("Zaspi");
				spavaAvatar = false;
				if (energije.VratiEnergijuSpavaca () < 10)
				{
					animacije.NijeSeNaspavao ();
				} 
				else
				{
					animacije.NaspavaoSe ();
				}
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
			}
		}

		// Once the first-visit key exists, any lamp click hides the hint lamps.
		if(PlayerPrefs.HasKey("prviputspavaca"))
		{
			for(int i=0; i<lampeAnim.Length; i++)
			{
				if(lampeAnim[i] != null)
				{
					lampeAnim[i].SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// State and the "da" flag are set at once. Clicks stay blocked during the 1.66 s preparation
	/// animation, and then the loop sound and sleep loop start.
	/// </summary>
	IEnumerator Zaspi ()
	{
		RenderSettings.ambientLight = Color.gray;

		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive(true);
		}


		UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		animacije.PripremaSpavanja ();
		yield return new WaitForSeconds (1.66f);
		zvuci.PustiLoop(56);
		animacije.SpavaLoop ();
		OnemoguciKlik = false;
	}

	/// <summary>
	/// Waits 2 s, plays the lamp-off animation with clicks blocked, waits 2 s more, then hands over
	/// to Zaspi.
	/// </summary>
	IEnumerator ZaspiSam()
	{
		yield return new WaitForSeconds(2);
		OnemoguciKlik = true;
		animacije.SamGasiSvetlo();
		yield return new WaitForSeconds(2);
		StartCoroutine ("Zaspi");
	}

	private void PozoviReklame ()
	{
		// Asks Komunikacija for an ad under "Spavanje"; nothing happens if that object is missing.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "Spavanje");
		}
	}
	
	private void OnApplicationPause (bool arg)
	{
		if (pauza)
		{
			if (arg)
			{
			}
			if (!arg)
			{
			}
		}
	}
	private void PodesiNotifikacijeNovihStvariDressUp ()
	{
	}

	private void PodesiNotifikacijeNovihStvariDecorSpavaca()
	{
	}
 
	/// <summary>
	/// True when the pointer moved more than Sirina / 5 on either axis; the vertical test also uses
	/// the width. Example: width 1000, a 250 px move up counts.
	/// </summary>
	private bool IspitivanjeSvajpa ()
	{
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
		{
			return true;
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina / 5)
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < - Sirina / 5)
		{
			return true;
		}

		return false;
	}	
	private void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0)
		{
			// The press stores the name in pom and any other value of on releases that stored
			// object, so the pressed button resets even if the pointer moved off it.
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
			{
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}

	}
	private string pom = string.Empty;
	/// <summary>
	/// Casts up to 30 units from the HUD camera and returns the nearest hit's name. An empty string
	/// means nothing was hit or Komunikacija.Chartboost is set, and Update treats it as "no
	/// button".
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit2D;
		Ray ray2D = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray2D, out hit2D, 30f))
		{
			if (!Komunikacija.Chartboost) {
				return hit2D.transform.name;
			} else {
				return string.Empty;
			}
		}
		return string.Empty;
	}
	/// <summary>
	/// Same cast through the main camera, used for the avatar, lamp and room objects.
	/// </summary>
	private string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f))
		{
			if (!Komunikacija.Chartboost) {
				return hit.transform.name;
			} else {
				return string.Empty;
			}
		}
		return string.Empty;
	}
} 
