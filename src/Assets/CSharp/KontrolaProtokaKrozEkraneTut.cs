/*
 * Drives the tutorial's screen flow. Start resets time scale and orientation, hides every shared
 * room object and speech bubble, then opens the first room. Each UpaliSobu method switches both
 * the 3D and HUD screen controllers to a room index from 0 to 4. Each UpaliDugme method reveals
 * the next room's button with its pointing hand, swaps the speech bubble and sets the panda's idle
 * animation. PreskociTutorijal ends the tutorial from any step.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{

	public KontrolaEkrana3DTut ekrani3d;
    public KontrolaEkranaHUDTut hudEkrani;
    public KontrolaAnimacijaTut animacije;

	public KontrolaZvuka kojiZvuk;

	public GameObject[] ZajednickoZaSobe;
	public GameObject[] SpeechBubbles;
	private Komunikacija kom;

	public GameObject lodaer;
	public GameObject upaliNameYourPat;

	public GameObject rukaSpavaca;
	public GameObject rukaKuhinja;
	public GameObject rukaKupatilo;

	void Start()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba = false;

		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.Portrait;

		for(int a = 0; a < ZajednickoZaSobe.Length; a++)
		{
			ZajednickoZaSobe[a].SetActive(false);
		}

		// Null bubble entries are skipped here, but later methods index entries 0 to 4 without a
		// check, so those must be assigned.
		for(int a = 0; a < SpeechBubbles.Length; a++)
		{
			if(SpeechBubbles[a] != null)
			{
				SpeechBubbles[a].SetActive(false);
			}
		}

		UpaliSobuDnevnu();
	}
	
	/// <summary>
	/// Hides both screen controllers, logs the skip when the communication object exists and stops
	/// all sounds. If ImenovaoPeta is already stored, it picks the next scene by stored panda size
	/// and shows the loader. A size below 4 gives scene 24, otherwise scene 2; a missing size
	/// defaults to 6, so scene 2. If ImenovaoPeta is not stored, it stores that key and shows the
	/// naming screen instead.
	/// </summary>
	public void PreskociTutorijal()
	{
		ekrani3d.gameObject.SetActive(false);
		hudEkrani.gameObject.SetActive(false);


		if(kom != null)
		{
			kom.LogujFlurryDogadjaj("Tutorijal: Skip");
		}

		PlayerPrefs.SetString("PrikazaoReward", "sadsa");
		kojiZvuk.ZaustaviSveZvuke();

		if(PlayerPrefs.HasKey("ImenovaoPeta"))
		{
			int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);

			if(velicina < 4)
			{
				BeetweenScenesManager.sceneToLoad = 24;
			}
			else
			{
				BeetweenScenesManager.sceneToLoad = 2;
			}
			lodaer.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetString("ImenovaoPeta", "aaaa");
			if(upaliNameYourPat != null)
			{
				upaliNameYourPat.SetActive(true);
			}
		}
	}

	public void PranjeZubaSoba()
	{
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}

	/// <summary>
	/// Stops the delayed bubble by name, which matches the way UpaliSobuDnevnu starts it.
	/// </summary>
	public void StopirajKorutinuMazenjeDnevna()
	{
		StopCoroutine("UpaliBubblesDnevna");
	}

	/// <summary>
	/// Shows the first bubble half a second after entering the first room, unless petting stops the
	/// coroutine first.
	/// </summary>
	IEnumerator UpaliBubblesDnevna()
	{
		yield return new WaitForSeconds(0.5f);

		SpeechBubbles[0].SetActive(true);
	}
	
	public void UpaliSobuDnevnu()
	{
		ZajednickoZaSobe[0].SetActive(true);
		StartCoroutine("UpaliBubblesDnevna");


	
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
	}
	
	/// <summary>
	/// Clears the prompt that UpaliDugmeKuhinja set up, shows bubble 2, then moves both screens to
	/// index 1.
	/// </summary>
	public void UpaliSobuKuhinju()
	{
		rukaKuhinja.SetActive(false);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(true);
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}
	
	public void UpaliSobuKupatilo()
	{
		rukaKupatilo.SetActive(false);
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}

	public void UpaliSobuSpavacu()
	{
		rukaSpavaca.SetActive(false);
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}

	/// <summary>
	/// Across these three methods the shown bubble advances 1, 3, 4, each hiding the earlier ones
	/// it knows about; bubble 2 comes from UpaliSobuKuhinju in between.
	/// </summary>
	public void UpaliDugmeKuhinja()
	{
		ZajednickoZaSobe[1].SetActive(true);
		rukaKuhinja.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(true);
		animacije.PustiIdle("GladanPanda");
	}

	public void UpaliDugmeKupatilo()
	{
		ZajednickoZaSobe[2].SetActive(true);
		rukaKupatilo.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(true);

		animacije.PustiIdle("PiskiMuSe");
	}

	public void UpaliDugmeSpavaca()
	{
		rukaSpavaca.SetActive(true);
		SpeechBubbles[0].SetActive(false);
		SpeechBubbles[1].SetActive(false);
		SpeechBubbles[2].SetActive(false);
		SpeechBubbles[3].SetActive(false);
		SpeechBubbles[4].SetActive(true);

		ZajednickoZaSobe[3].SetActive(true);
		animacije.PustiIdle("UmoranPanda");
	}


}
