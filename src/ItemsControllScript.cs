/*
 * Builds the panels that list the items a level unlocks, credits coins, and plays timed sound
 * sequences for each panel. CheckAllElementsOnLevel gathers a level's elements from the five dress
 * controllers. SetLevelInfo, SetLevelUp and SetLevelUpRaste each show the first two or three of
 * those elements, using an icon index from ChangeTypeToIconIndex and a localized name. The
 * level-up variants also credit coins through DodajKoine and start a sound coroutine.
 * SetLevelUpMax instead lists up to two game slots from the hasGame flags that GamesChecked fills,
 * and shares brojPrikazanihIgrica with its sound coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ItemsControllScript : MonoBehaviour {

	public AudioSource zvukMagija;
	public AudioSource zvukKoini;


	public DressLiving livingControll;
	public DressKitchen kitchenControll;
	public DressBathRoom bathroomControll;
	public DressBedRoom bedroomControll;
	public DressCharacter characterControll;
	public KontrolaZvuka soundsControll;
	public DressUpLocalization dressLocalization;




	[Header("Level Info")]

	public GameObject levelInfoItem0;
	public GameObject levelInfoItem1;
	public GameObject levelInfoItem2;

	[Header("Level Up")]

	public GameObject levelUpItem0;
	public GameObject levelUpItem1;
	public GameObject levelUpItem2;
	public TextMesh levelNumber;
	public TextMesh levelNumberIza;
	public TextMesh brojKoina1LevelUp;
	public TextMesh brojKoina2LevelUp;


	[Header("Level Up Kad Raste")]

	public GameObject levelUpRasteItem0;
	public GameObject levelUpRasteItem1;
	public GameObject levelUpRasteItem2;
	public TextMesh levelNumberRaste;
	public TextMesh levelNumberIzaRaste;
	public TextMesh brojKoina1LevelUpRaste;
	public TextMesh brojKoina2LevelUpRaste;


	[Header("Level Up Max")]

	public GameObject levelMaxItem0;
	public GameObject levelMaxItem1;
	public TextMesh levelNumberMax;
	public TextMesh levelNumberMaxIza;
	public TextMesh brojKoina1Max;
	public TextMesh brojKoina2Max;

	/// <summary>
	/// Count of game slots shown by the last SetLevelUpMax call, 0 to 2. PustiZvukeLevelUpMax reads
	/// it later, so it must be set before that coroutine starts.
	/// </summary>
	int brojPrikazanihIgrica;
	/// <summary>
	/// Level shown by the next M key press in Update. It starts at 2 and grows by one per press.
	/// </summary>
	int pomIndex = 2;
	/// <summary>
	/// One flag per game slot, filled by GamesChecked. SetLevelUpMax uses a slot's index both as
	/// its icon index and as its name offset.
	/// </summary>
	bool[] hasGame = new bool[5];

	void Start()
	{
		// Asks for installed games once at startup. OnApplicationPause repeats the request when
		// the app resumes.
		CheckInstalledGames ();
	
	}




	/// <summary>
	/// Order matters here, because callers only display indexes 0 to 2. Living elements come first,
	/// then kitchen, bathroom, bedroom and character elements, and the coloring-book entry comes
	/// last. A later group only appears when the earlier groups together supply fewer than three
	/// elements.
	/// </summary>
	List<LevelElement> CheckAllElementsOnLevel(int level)
	{
		List<LevelElement> listaLiving = livingControll.ReturnElementsOnLevel(level);
		List<LevelElement> listaKitchen = kitchenControll.ReturnElementsOnLevel (level);
		List<LevelElement> listaBathroom = bathroomControll.ReturnElementsOnLevel(level);
		List<LevelElement> listaBedroom = bedroomControll.ReturnElementsOnLevel(level);
		List<LevelElement> listaDress = characterControll.ReturnElementsOnLevel(level);
		List<LevelElement>	consolidatedList = new List<LevelElement>();

		Debug.Log("Duzina listaLiving je: " + listaLiving.Count);
		Debug.Log("Duzina listaKitchen je: " + listaKitchen.Count);
		Debug.Log("Duzina listaBathroom je: " + listaBathroom.Count);
		Debug.Log("Duzina listaBedroom je: " + listaBedroom.Count);
		Debug.Log("Duzina listaDress je: " + listaDress.Count);


		consolidatedList.AddRange(listaLiving);
		consolidatedList.AddRange(listaKitchen);
		consolidatedList.AddRange(listaBathroom);
		consolidatedList.AddRange(listaBedroom);
		consolidatedList.AddRange(listaDress);

		// On these six levels an extra ColoringBooks entry is appended. It is appended at the end,
		// so it is shown only if the list before it has at most two elements.
		if (level == 4 || level == 12 || level == 19 || level == 31 || level == 48 || level == 62) 
		{
			LevelElement element = new LevelElement();
			element.level = level;
			element.nameOfElementIndex = 312;
			element.sizeOfName = 1;
			element.typeOfElement = TypeOfDressElement.ColoringBooks;
			consolidatedList.Add (element);
		}


		Debug.Log("Duzina liste je: " + consolidatedList.Count);
		for (int i = 0; i < consolidatedList.Count; i++) 
		{
			Debug.Log (level + "  " + consolidatedList [i].nameOfElementIndex + "   " + consolidatedList [i].typeOfElement);
	
		}

		Debug.Log ("------------------------------");
		return consolidatedList;
	}




	void Update()
	{
		// Each M release shows the info panel for pomIndex and then advances it, so presses step
		// through levels 2, 3, 4 and onward.
		if (Input.GetKeyUp(KeyCode.M))
		{
			SetLevelInfo(pomIndex);
			pomIndex++;
		}
	}


	public int DodajKoine(int level)
	{
		// Reward is ten coins per level, clamped to 20..1500. For example, level 1 gives 10,
		// raised to 20; level 50 gives 500; level 200 gives 2000, capped at 1500.
		int broj = Mathf.Clamp(level * 10, 20, 1500);
		int staroStanje = PlayerPrefs.GetInt ("brojKoina");
		// The stored total and the static CoinsKontroler.brojKoina counter are both raised by the
		// same amount, so they stay in step.
		PlayerPrefs.SetInt ("brojKoina", staroStanje + broj);
		CoinsKontroler.brojKoina += broj;
		return broj;
	
	}


	public int DodajPotion()
	{
		// The int overload of Random.Range excludes the upper bound, so this returns 0, 1, 2 or 3.
		int broj = UnityEngine.Random.Range (0, 4);
		return broj;
	}



	public void JezikJePromenjen()
	{
		// The coroutine is started and stopped by name, so StopCoroutine can cancel it. Each
		// language change restarts the refresh from the character controller instead of running
		// two overlapping passes.
		StopCoroutine ("PromeniLokalizaciju");
		StartCoroutine ("PromeniLokalizaciju");
	}
	/// <summary>
	/// Refreshes element names one controller at a time, 0.2 s apart, so the whole pass takes about
	/// 0.8 s.
	/// </summary>
	IEnumerator PromeniLokalizaciju()
	{
		characterControll.SetElementNames();
		yield return new WaitForSeconds(0.2f);
		livingControll.SetElementNames ();
		yield return new WaitForSeconds(0.2f);
		kitchenControll.SetElementNames ();
		yield return new WaitForSeconds(0.2f);
		bathroomControll.SetElementNames ();
		yield return new WaitForSeconds(0.2f);
		bedroomControll.SetElementNames();
	}


	public void SetLevelInfo(int level)
	{
		// The panel always fills slots 0 and 1. It hides slot 2 when the level has exactly two
		// elements, and otherwise shows index 2. Any elements past index 2 are not displayed.
		List<LevelElement> listaElem = new List<LevelElement>();
		listaElem = CheckAllElementsOnLevel (level);

		int i0 = ChangeTypeToIconIndex(listaElem [0].typeOfElement);
		string n0 = dressLocalization.VratiMiTekst (listaElem [0].nameOfElementIndex);
		levelInfoItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i0, n0);

		int i1 = ChangeTypeToIconIndex(listaElem [1].typeOfElement);
		string n1 = dressLocalization.VratiMiTekst (listaElem [1].nameOfElementIndex);

		levelInfoItem1.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i1, n1);

		if (listaElem.Count == 2) 
		{
			levelInfoItem2.SetActive (false);
		}
		else {
			int i2 = ChangeTypeToIconIndex(listaElem [2].typeOfElement);
			string n2 = dressLocalization.VratiMiTekst (listaElem [2].nameOfElementIndex);

			levelInfoItem2.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i2, n2);
			levelInfoItem2.SetActive (true);
		}
	}


	/// <summary>
	/// Maps an element type to the icon index passed to SetTextAndIconUnlockedMini. For example,
	/// ColoringBooks gives 7 and BathroomDoors gives 28. Any unlisted type falls through to 0, the
	/// same icon as LivingGameConsoles.
	/// </summary>
	int ChangeTypeToIconIndex(TypeOfDressElement type)
	{
		switch(type)
		{
			case TypeOfDressElement.DressCostumes:
				return 22;
			case TypeOfDressElement.DressOutfits:
				return 23;
			case TypeOfDressElement.DressEyeglasses:
				return 24;
			case TypeOfDressElement.DressHats:
				return 25;
			case TypeOfDressElement.DressFurs:
				return 26;
			case TypeOfDressElement.DressEyes:
				return 27;

			case TypeOfDressElement.LivingGameConsoles:
				return 0;
			case TypeOfDressElement.LivingPEasel:
				return 1;
			case TypeOfDressElement.LivingCarpets:
				return 2;
			case TypeOfDressElement.LivingWallpapers:
				return 3;
			case TypeOfDressElement.LivingFloors:
				return 4;

			case TypeOfDressElement.KitchenFridges:
				return 5;
			case TypeOfDressElement.KitchenWindows:
				return 6;
			case TypeOfDressElement.ColoringBooks:
				return 7;
			case TypeOfDressElement.KitchenWallpapers:
				return 8;
			case TypeOfDressElement.KitchenTablecloth:
				return 9;
			case TypeOfDressElement.KitchenDesks:
				return 10;

			case TypeOfDressElement.BathroomToilets:
				return 11;
			case TypeOfDressElement.BathroomMirrors:
				return 12;
			case TypeOfDressElement.BathroomCarpets:
				return 13;
			case TypeOfDressElement.BathroomTillings:
				return 14;
			case TypeOfDressElement.BathroomWallpapers:
				return 15;
			case TypeOfDressElement.BathroomDoors:
				return 28;

			case TypeOfDressElement.BedroomBeds:
				return 16;
			case TypeOfDressElement.BedroomLamps:
				return 17;
			case TypeOfDressElement.BedroomWallDecors:
				return 18;
			case TypeOfDressElement.BedroomClosets:
				return 19;
			case TypeOfDressElement.BedroomWallpapers:
				return 20;
			case TypeOfDressElement.BedroomSheets:
				return 21;

			default:
				return 0;
		
		}
	
	}


	/// <summary>
	/// Shows the level-up panel for the current LevelKontroler.level. The sound coroutine is told
	/// whether a third item is shown, so it plays the third item sound only then. Coins are
	/// credited every time this runs.
	/// </summary>
	public void SetLevelUp()
	{
		
		List<LevelElement> listaElem = new List<LevelElement>();
		listaElem = CheckAllElementsOnLevel (LevelKontroler.level);

		// The number is written to two TextMesh objects, levelNumber and levelNumberIza, which
		// always show the same value.
		levelNumber.text = LevelKontroler.level.ToString ();
		levelNumberIza.text = LevelKontroler.level.ToString ();
		int i0 = ChangeTypeToIconIndex(listaElem [0].typeOfElement);
		string n0 = dressLocalization.VratiMiTekst (listaElem [0].nameOfElementIndex);
		levelUpItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i0, n0);

		int i1 = ChangeTypeToIconIndex(listaElem [1].typeOfElement);
		string n1 = dressLocalization.VratiMiTekst (listaElem [1].nameOfElementIndex);

		levelUpItem1.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i1, n1);


		if (listaElem.Count == 2) 
		{
			levelUpItem2.SetActive (false);
			StartCoroutine (PustiZvukeLevelUp (false));
		}
		else 
		{
			int i2 = ChangeTypeToIconIndex(listaElem [2].typeOfElement);
			string n2 = dressLocalization.VratiMiTekst (listaElem [2].nameOfElementIndex);

			levelUpItem2.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i2, n2);
			levelUpItem2.SetActive (true);
			StartCoroutine (PustiZvukeLevelUp (true));
		}

		int brojKoina = DodajKoine (LevelKontroler.level);
		brojKoina1LevelUp.text = brojKoina.ToString ();
		brojKoina2LevelUp.text = brojKoina.ToString ();
	}

	public void SetLevelUpRaste()
	{
		// Above level 67 the panel contents are left untouched and no coins are credited. Only the
		// sound sequence still runs, without the third item sound.
		if (LevelKontroler.level > 67) 
		{
			StartCoroutine (PustiZvukeLevelUpRaste (false));
			return;
		}

		List<LevelElement> listaElem = new List<LevelElement>();
		listaElem = CheckAllElementsOnLevel (LevelKontroler.level);

		levelNumberRaste.text = LevelKontroler.level.ToString ();
		levelNumberIzaRaste.text = LevelKontroler.level.ToString ();

		int i0 = ChangeTypeToIconIndex(listaElem [0].typeOfElement);
		string n0 = dressLocalization.VratiMiTekst (listaElem [0].nameOfElementIndex);
		levelUpRasteItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i0, n0);

		int i1 = ChangeTypeToIconIndex(listaElem [1].typeOfElement);
		string n1 = dressLocalization.VratiMiTekst (listaElem [1].nameOfElementIndex);

		levelUpRasteItem1.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i1, n1);

		if (listaElem.Count == 2) 
		{
			levelUpRasteItem2.SetActive (false);
			StartCoroutine (PustiZvukeLevelUpRaste (false));
		}
		else {
			int i2 = ChangeTypeToIconIndex(listaElem [2].typeOfElement);
			string n2 = dressLocalization.VratiMiTekst (listaElem [2].nameOfElementIndex);

			levelUpRasteItem2.GetComponent<SetTextAndIconUnlockedMini>().SetElement(i2, n2);
			levelUpRasteItem2.SetActive (true);
			StartCoroutine (PustiZvukeLevelUpRaste (true));
		}

		int brojKoina = DodajKoine (LevelKontroler.level);
		brojKoina1LevelUpRaste.text = brojKoina.ToString ();
		brojKoina2LevelUpRaste.text = brojKoina.ToString ();
	}


	/// <summary>
	/// paused is false when the app returns to the foreground, so installed games are checked again
	/// on every resume.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused) 
		{
			CheckInstalledGames ();
		}
	}


	void CheckInstalledGames()
	{
		// Does nothing when no object named Komunikacija exists in the scene. Otherwise it sends
		// that object the ProveriDownloadLevelMax message by name.
		if (GameObject.Find ("Komunikacija") != null) 
		{
			GameObject.Find ("Komunikacija").SendMessage ("ProveriDownloadLevelMax");
		}
	}




	public void GamesChecked(string result)
	{
		// Character i sets slot i: 'n' marks the slot true and any other character marks it false.
		// Slots beyond the string's length keep their previous values.
		for (int i = 0; i < result.Length; i++)
		{
			if (result [i] == 'n') 
			{
				hasGame [i] = true;
			}
			else 
			{
				hasGame [i] = false;
			}
		}
	}



	string VratiImeIgrice(int igrica)
	{
		// Game names are localized texts stored at consecutive indexes starting at 314, one per
		// slot. Slot 2, for example, reads text 316.
		string ime = dressLocalization.VratiMiTekst (314 + igrica);
		return ime;
	}






	public void SetLevelUpMax()
	{
		brojPrikazanihIgrica = 0;
		int igrica1 = -1;
		int igrica2 = -1;

		// Keeps the first two slots that are true, in index order. For example, flags false, true,
		// false, true, true give igrica1 = 1 and igrica2 = 3, and the scan stops there.
		for (int i = 0; i < hasGame.Length; i++) 
		{
			if (hasGame[i]) 
			{
				if (brojPrikazanihIgrica == 0) 
				{
					brojPrikazanihIgrica = 1;
					igrica1 = i;
				}
				else 
				{
					brojPrikazanihIgrica = 2;
					igrica2 = i;
					break;
				}
			}
		}

		if (brojPrikazanihIgrica == 0) 
		{
			levelMaxItem0.SetActive (false);
			levelMaxItem1.SetActive (false);
		}
		else if(brojPrikazanihIgrica == 1)
		{
			levelMaxItem0.SetActive (true);
			levelMaxItem1.SetActive (false);
			levelMaxItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(igrica1, VratiImeIgrice(igrica1));
		}
		else 
		{
			levelMaxItem0.SetActive (true);
			levelMaxItem1.SetActive (true);
			levelMaxItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(igrica1, VratiImeIgrice(igrica1));
			levelMaxItem1.GetComponent<SetTextAndIconUnlockedMini>().SetElement(igrica2, VratiImeIgrice(igrica2));
		}

		// The coroutine reads brojPrikazanihIgrica after its first delay, so it follows the count
		// set just above.
		StartCoroutine (PustiZvukeLevelUpMax(  ));

		levelNumberMax.text = LevelKontroler.level.ToString ();
		levelNumberMaxIza.text = LevelKontroler.level.ToString ();

		int brojKoina = DodajKoine (LevelKontroler.level);
		brojKoina1Max.text = brojKoina.ToString ();
		brojKoina2Max.text = brojKoina.ToString ();
	}

	/// <summary>
	/// Timeline: sound 35 at 0 s, the magic sound at 1 s, the item sounds at 2.5 s and 2.8 s, the
	/// optional third at 3.1 s, and the coins at 3.4 s. The 0.3 s wait runs even without a third
	/// item, so the coin sound timing stays the same.
	/// </summary>
	IEnumerator PustiZvukeLevelUp(bool imaTreci)
	{
		soundsControll.PustiZvuk (35);
		yield return new WaitForSeconds(1f);
		zvukMagija.Play ();
		yield return new WaitForSeconds(1.5f);
		soundsControll.PustiZvuk (38);
		yield return new WaitForSeconds(0.3f);
		soundsControll.PustiZvuk (39);
		yield return new WaitForSeconds(0.3f);
		if (imaTreci) 
		{
			soundsControll.PustiZvuk (40);
		}
		yield return new WaitForSeconds(0.3f);
		zvukKoini.Play ();
	}


	IEnumerator PustiZvukeLevelUpRaste(bool imaTreci)
	{
		// Same timing as PustiZvukeLevelUp without the magic sound, using PustiLoop rather than
		// PustiZvuk. It then adds sound 45 and, after two more seconds, a sound from this object's
		// AudioSource.
		soundsControll.PustiLoop (35);
		yield return new WaitForSeconds(2.5f);
		soundsControll.PustiLoop (38);
		yield return new WaitForSeconds(0.3f);
		soundsControll.PustiLoop (39);
		yield return new WaitForSeconds(0.3f);
		if (imaTreci) 
		{
			soundsControll.PustiLoop (40);
		}
		yield return new WaitForSeconds(0.3f);
		zvukKoini.Play ();

		soundsControll.PustiLoop (45);
		yield return new WaitForSeconds(2f);

		// The first run adds an AudioSource and loads the KonfetiSound clip from Resources. Later
		// runs reuse that component and play whatever clip it holds.
		if (GetComponent<AudioSource> () == null) {
			AudioSource aud = gameObject.AddComponent<AudioSource> ();
            aud.clip = Resources.Load("KonfetiSound") as AudioClip;
			aud.Play ();
		} else {
			AudioSource aud = GetComponent<AudioSource> ();
			aud.Play ();
		}
	}



	IEnumerator PustiZvukeLevelUpMax()
	{
		soundsControll.PustiZvuk (35);
		yield return new WaitForSeconds(2.5f);

		// The item sounds match the number of games shown. In every branch the coin sound comes
		// 0.6 s after the 2.5 s intro.
		if (brojPrikazanihIgrica == 0) 
		{
			yield return new WaitForSeconds(0.6f);
			zvukKoini.Play ();
		}
		else if (brojPrikazanihIgrica == 1) 
		{
			soundsControll.PustiZvuk (38);
			yield return new WaitForSeconds(0.6f);
			zvukKoini.Play ();
		}
		else 
		{
			soundsControll.PustiZvuk (38);
			yield return new WaitForSeconds(0.3f);
			soundsControll.PustiZvuk (39);
			yield return new WaitForSeconds(0.3f);
			zvukKoini.Play ();
		}
	}
}
