/*
 * Routes one room scene between its parts: full-screen screens by index (dialogs closed and the
 * room hidden first), dialogs one at a time (all closed, then one shown), bubbles passed to
 * KontrolaBubbles, and other scenes through the inactive loader. Start reads static flags other
 * scenes left set, such as izMiniIgrica and Komunikacija's daily and volume flags, and clears each
 * one so it acts once. The reward dialog also credits coins to PlayerPrefs and CoinsKontroler.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
	// glavna skripta za protok kroz ekrane jedne sobe: ekrani preko cele sobe, dijalozi i druge scene

	public static bool aktivanBubble;
	public static bool izMiniIgrica;
	public static bool paliBojankeIzDekora;
	public static bool toTiredIzMiniGames;

	public KontrolaFullScreenEkrana ekrani; // ekrani preko cele sobe, po rednom broju
	public KontrolaDijaloga dijalozi; // za sve dijaloge
	public KontrolaBubbles bubbles;

	public GameObject soba; // soba ove scene (skripta sobe i HUD); gasi se dok je upaljen ekran
	public GameObject loader; // BeetweenScenesManager ove scene, ugasen

	// dijalozi (deca od dijalozi)
	public GameObject dailyRewardDijalog;
	public GameObject volumeDijalog;
	public GameObject quitDijalog;
	public GameObject bolestanDijalog;
	public GameObject toTiredDijalog;
	public GameObject notEnoughCoinsDijalog;
	public GameObject rewardDijalog;
	public GameObject rewardOdecaDijalog;
	public GameObject posleKupovineDijalog;
	public GameObject emmaBlastDijalog;
	public GameObject rate2Dijalog;
	public GameObject subscribeDijalog;
	public GameObject watchVideoDijalog;
	public GameObject uspesnoSnimljenoDijalog;
	public GameObject greskaSnimanjaDijalog;
	public GameObject proveriNetDijalog;

	public TextMesh rewardText;
	public GameObject[] odecaNagrade; // slike odece u rewardOdecaDijalog

	public int nagradaManikir = 100;
	public int nagradaPoklon = 100;

	void Start()
	{
		// timeScale is global across scene loads, so a 0 left by an earlier scene would freeze
		// this one.
		Time.timeScale = 1;

		if(izMiniIgrica)
		{
			// Cleared before use so the mini games screen opens only on the first Start after it
			// was set.
			izMiniIgrica = false;
			UpaliMiniGames();
		}

		// posle pokretanja igre: dnevna nagrada, a ako nje nema, podsecanje na jacinu zvuka
		if(Komunikacija.prikaziDaily)
		{
			Komunikacija.prikaziDaily = false;
			UpaliDijalog(dailyRewardDijalog);
		}
		else if(Komunikacija.upaliVolumeEkran)
		{
			UpaliDijalog(volumeDijalog);
		}
		// Cleared in every case, so a volume reminder skipped for the daily reward is not shown
		// later.
		Komunikacija.upaliVolumeEkran = false;
	}

	// ekrani u ovoj sceni

	private void UpaliEkran(int ekran)
	{
		dijalozi.UgasiDijaloge();
		soba.SetActive(false);
		ekrani.UkljuciEkran(ekran);
	}

	public void UpaliPrethodnuSobu()
	{
		// The reverse of UpaliEkran: -1 goes to the screens instead of a screen index, then the
		// room is shown again.
		ekrani.UkljuciEkran(-1);
		soba.SetActive(true);
	}

	public void UpaliLevelInfo()
	{
		UpaliEkran(0);
	}

	public void UpaliSettings()
	{
		UpaliEkran(1);
	}

	public void UpaliLevelUp()
	{
		UpaliEkran(2);
	}

	public void UpaliFrizider()
	{
		UpaliEkran(3);
	}

	public void UpaliMiniGames()
	{
		UpaliEkran(4);
	}

	public void UpaliBuyFullGame()
	{
		UpaliEkran(5);
	}

	public void UpaliShopZaCoins()
	{
		UpaliEkran(6);
	}

	public void UpaliSpecialOffer()
	{
		UpaliEkran(7);
	}

	public void UpaliSlikanjeKameromSobu()
	{
		UpaliEkran(8);
	}

	public void UpaliShare()
	{
		UpaliEkran(9);
	}

	public void UpaliEggsCollectedEkran()
	{
		UpaliEkran(10);
	}

	// svaka soba ima svoj decor ekran
	public void UpaliDecorSobuDnevnu()
	{
		UpaliEkran(11);
	}

	public void UpaliDecorSobuKupatilo()
	{
		UpaliEkran(11);
	}

	public void UpaliLeagalandSupport()
	{
		UpaliEkran(12);
	}

	public void UpaliCredits()
	{
		UpaliEkran(13);
	}

	public void UpaliKlavirSobu()
	{
		UpaliEkran(15);
	}

	public void UpaliLevelUpNovi()
	{
		UpaliEkran(16);
	}

	public void UpaliLevelUpRaste()
	{
		UpaliEkran(17);
	}

	// dnevna soba: slusanje muzike (KlavirSobaDugme) i papir-kamen-makaze (iz mini igrica)
	public void UpaliSlusanjeMuzike()
	{
		UpaliEkran(18);
	}

	public void UpaliPapirKamenMakaze()
	{
		UpaliEkran(19);
	}

	// dijalozi

	private void UpaliDijalog(GameObject dijalog)
	{
		dijalozi.UgasiDijaloge();
		dijalog.SetActive(true);
	}

	public void UpaliQuitDialog()
	{
		UpaliDijalog(quitDijalog);
	}

	public void UpaliBolestanDijalog()
	{
		UpaliDijalog(bolestanDijalog);
	}

	public void UpaliToTiredDijalog()
	{
		UpaliDijalog(toTiredDijalog);
	}

	public void UpaliNotEnoughCoinsDijalog()
	{
		UpaliDijalog(notEnoughCoinsDijalog);
	}

	public void UpaliEmmaBlastDijalog()
	{
		UpaliDijalog(emmaBlastDijalog);
	}

	public void UpaliRate2Dijalog()
	{
		UpaliDijalog(rate2Dijalog);
	}

	public void UpaliSubscribeDijalog()
	{
		UpaliDijalog(subscribeDijalog);
	}

	public void UpaliWatchVideoDijalog()
	{
		UpaliDijalog(watchVideoDijalog);
	}

	public void UpaliRewardOdecaDijalog(int odeca)
	{
		// Exactly the picture at index odeca is shown; odeca 2 shows only odecaNagrade[2], and an
		// index outside the array shows none.
		for(int i = 0; i < odecaNagrade.Length; i++)
		{
			odecaNagrade[i].SetActive(i == odeca);
		}
		UpaliDijalog(rewardOdecaDijalog);
	}

	public void UpaliRewardDijalog(string odakle)
	{
		PodesiRewardDijalog(odakle);
		UpaliDijalog(rewardDijalog);
	}

	void PodesiRewardDijalog(string odakle)
	{
		// Trace: "poklon3" matches StartsWith, shows "+100" and adds 100 coins; "BagOfCoins" shows
		// "+5000" and adds nothing; an unknown string shows "+0" and adds nothing. The ==
		// comparisons are case sensitive.
		int broj = 0;
		bool dodajKoine = true;

		if(odakle == "Video")
		{
			broj = Komunikacija.dobitakVideo;
		}
		else if(odakle == "Invite")
		{
			broj = 100;
		}
		else if(odakle == "Manikir")
		{
			broj = nagradaManikir;
		}
		else if(odakle.StartsWith("poklon"))
		{
			broj = nagradaPoklon;
		}
		else
		{
			// kupljeni koini su vec dodati u Komunikacija.KupioInApp
			dodajKoine = false;
			if(odakle == "PileOfCoins")
			{
				broj = 1000;
			}
			else if(odakle == "BagOfCoins")
			{
				broj = 5000;
			}
			else if(odakle == "ChestOfCoins")
			{
				broj = 15000;
			}
		}

		rewardText.text = "+" + broj.ToString();

		if(dodajKoine)
		{
			// The coins go to both PlayerPrefs and CoinsKontroler.brojKoina, so the saved and the
			// shown count grow by the same amount.
			int prethodno = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", prethodno + broj);
			CoinsKontroler.brojKoina += broj;
		}
	}

	public void OsveziPosleKupovine(string arg)
	{
		// The three object names are tried in this order, and only the first one found gets
		// OsveziBrojKoina; if none exists, no refresh happens.
		if(GameObject.Find("CoinsController") != null)
		{
			GameObject.Find("CoinsController").SendMessage("OsveziBrojKoina");
		}
		else if(GameObject.Find("CoinsControler") != null)
		{
			GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");
		}
		else if(GameObject.Find("CoinsKontroler") != null)
		{
			GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
		}

		if(arg == "fullgame")
		{
			UpaliDijalog(posleKupovineDijalog);
		}
		else
		{
			UpaliRewardDijalog(arg);
		}
	}

	// odgovori na snimanje progresa na cloud (Komunikacija)
	public void UspesnoSnimljenoNaClaud()
	{
		// These three set their dialog active directly, without UpaliDijalog, so dialogs already
		// open stay open.
		uspesnoSnimljenoDijalog.SetActive(true);
	}

	public void GreskaUSnimanjuNaClaud()
	{
		greskaSnimanjaDijalog.SetActive(true);
	}

	public void ProveriNetIliClaud()
	{
		proveriNetDijalog.SetActive(true);
	}

	// bubbles iznad pande

	public void UpaliBubble(int bubble)
	{
		bubbles.UpaliBubble(bubble);
	}

	public void UgasiSveBubblove()
	{
		bubbles.UgasiSveBubbles();
	}

	public void ProbajNativePonovo()
	{
		bubbles.ProbajNativePonovo();
	}

	// druge scene, preko loadera; mala panda (VelicinaPande < 4) ima svoje sobe

	private bool MalaPanda()
	{
		// A missing key reads as 6, which counts as a big panda; a size of 3 loads scene 24 for
		// the living room, while a missing key loads 2.
		return PlayerPrefs.GetInt("VelicinaPande", 6) < 4;
	}

	private void UcitajScenu(int scena)
	{
		// The index is set before the loader object becomes active, so it is already in place when
		// the loader runs.
		BeetweenScenesManager.sceneToLoad = scena;
		loader.SetActive(true);
	}

	public void UpaliSobuDnevnu()
	{
		if(MalaPanda())
		{
			UcitajScenu(24);
		}
		else
		{
			UcitajScenu(2);
		}
	}

	public void UpaliSobuKuhinju()
	{
		if(MalaPanda())
		{
			UcitajScenu(25);
		}
		else
		{
			UcitajScenu(15);
		}
	}

	public void UpaliSobuKupatilo()
	{
		if(MalaPanda())
		{
			UcitajScenu(26);
		}
		else
		{
			UcitajScenu(16);
		}
	}

	public void UpaliSobuSpavacu()
	{
		if(MalaPanda())
		{
			UcitajScenu(27);
		}
		else
		{
			UcitajScenu(17);
		}
	}

	public void UpaliDressUpSobu()
	{
		// Stores the current scene's index before loading dress-up; ManikirSoba does the same for
		// the manicure scene.
		CharacterDressUpInterface.dressOtvorenIz = Application.loadedLevel;
		if(MalaPanda())
		{
			UcitajScenu(23);
		}
		else
		{
			UcitajScenu(3);
		}
	}

	public void UpaliBojanke()
	{
		UcitajScenu(12);
	}

	public void KupanjeSoba()
	{
		UcitajScenu(18);
	}

	public void PranjeZubaSoba()
	{
		UcitajScenu(19);
	}

	public void ManikirSoba()
	{
		MainMenuManikir.otverenManikirIzScene = Application.loadedLevel;
		UcitajScenu(21);
	}

	public void SminkanjeSoba()
	{
		UcitajScenu(28);
	}
}
