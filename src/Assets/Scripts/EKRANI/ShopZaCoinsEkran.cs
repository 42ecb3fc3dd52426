/*
 * A coin shop screen. On enable it caches the Komunikacija component, fills the three price labels
 * from Komunikacija's static price strings and shows the video button only while
 * Komunikacija.imaVideoReklame is set. Update turns a pointer press and release on the HUD camera
 * into a click only when both raycasts hit the same named object. KlikNa2DObjekat then routes by
 * that name to an in-app purchase, a video ad, the subscribe screen, or the full-game or
 * mini-games screens. Escape either sends SkloniChartboost to Komunikacija while
 * Komunikacija.Chartboost is set, or closes the shop.
 */
using UnityEngine;

public class ShopZaCoinsEkran : MonoBehaviour {

	/// <summary>
	/// Set just before handing off to kontrolaProtoka, so other code can tell that the full-game or
	/// mini-games screen was opened from the shop; nothing here clears them.
	/// </summary>
	public static bool buyFullGameIzShopa;
	public static bool miniGamesIzShopa;

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka; // u sobama i u dress up-u

	public GameObject libraryScreen; // u bojankama: ekran na koji se shop vraca
	public GameObject subscribeEkran;
	public GameObject videoDugme;

	public TextMesh cenaPileOfCoins;
	public TextMesh cenaBagOfCoins;
	public TextMesh cenaChestOfCoins;

	string pom = string.Empty;
	/// <summary>
	/// Stays null when no object named "Komunikacija" exists; purchase and video clicks then only
	/// play the sound.
	/// </summary>
	Komunikacija kom;

	void OnEnable()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		cenaPileOfCoins.text = Komunikacija.CenaPileOfCoins;
		cenaBagOfCoins.text = Komunikacija.CenaBagOfCoins;
		cenaChestOfCoins.text = Komunikacija.CenaChestOfCoins;
		PodesiDugmicePosleProvere();
	}

	// Komunikacija javlja posle provere video reklama
	public void PodesiDugmicePosleProvere()
	{
		videoDugme.SetActive(Komunikacija.imaVideoReklame);
	}

	// odgledan video u dress up-u i manikiru (3, 21, 23)
	public void OdgledaoVideoDress()
	{
		int prethodno = PlayerPrefs.GetInt("brojKoina");
		// The reward goes both to the saved "brojKoina" and to CoinsKontroler.brojKoina, so two
		// counts that matched stay matched, e.g. 100 + 25 gives 125 in both.
		PlayerPrefs.SetInt("brojKoina", prethodno + Komunikacija.dobitakVideo);
		CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;
		PodesiDugmicePosleProvere();
	}

	// odgledan video u bojankama: koine je vec dodao CommunicationColoringPages
	public void OdgledaoVideoBojanke()
	{
		PodesiDugmicePosleProvere();
	}

	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				ZatvoriShop();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			// The name under the pointer at press is kept; on release the click fires only if the
			// same name is hit again, so sliding off a button cancels it.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string provera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == provera)
			{
				KlikNa2DObjekat(provera);
			}
			// Uses the name from the press (kept in pom), so the pressed button is released even
			// when the pointer ends elsewhere.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeShop")
		{
			kojiZvuk.PustiZvuk(0);
			ZatvoriShop();
		}
		else if(imeObjekta == "PileOfCoinsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(kom != null)
				kom.InAppKupovina("PileOfCoins");
		}
		else if(imeObjekta == "BagOfCoinsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(kom != null)
				kom.InAppKupovina("BagOfCoins");
		}
		else if(imeObjekta == "ChestOfCoinsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(kom != null)
				kom.InAppKupovina("ChestOfCoins");
		}
		else if(imeObjekta == "VideoCoinsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(kom != null)
				kom.PustiVideoReklame("ostalo");
		}
		else if(imeObjekta == "SubscribeShopDugme")
		{
			kojiZvuk.PustiZvuk(0);
			subscribeEkran.SetActive(true);
			gameObject.SetActive(false);
		}
		else if(imeObjekta == "FullGameShopDugme")
		{
			kojiZvuk.PustiZvuk(0);
			buyFullGameIzShopa = true;
			if(Komunikacija.prikaziSpecial)
				kontrolaProtoka.UpaliSpecialOffer();
			else
				kontrolaProtoka.UpaliBuyFullGame();
		}
		else if(imeObjekta == "MiniGamesShopDugme")
		{
			kojiZvuk.PustiZvuk(0);
			miniGamesIzShopa = true;
			kontrolaProtoka.UpaliMiniGames();
		}
	}

	/// <summary>
	/// The order of checks matters. A set libraryScreen wins, then a missing kontrolaProtoka just
	/// hides the shop. Next the fridge flag is consumed before returning to the fridge, and
	/// otherwise the previous room is shown. The last two branches do not deactivate the shop here.
	/// </summary>
	void ZatvoriShop()
	{
		if(libraryScreen != null)
		{
			libraryScreen.SetActive(true);
			gameObject.SetActive(false);
		}
		else if(kontrolaProtoka == null)
		{
			gameObject.SetActive(false);
		}
		else if(Frizider7Potions.shopIzFrizidera)
		{
			Frizider7Potions.shopIzFrizidera = false;
			kontrolaProtoka.UpaliFrizider();
		}
		else
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}

	void AnimacijaDugmeta(string arg,int on)
	{
		// Press sets "dugmePritisnuto" true and release sets it false, each only if the object is
		// found and has an Animator.
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		} else {
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit trafenObjekat;
		// The screen point is pushed 4.71 along z and cast at most 30 units. While
		// Komunikacija.Chartboost is set the result is empty, so no button reacts.
		Ray pucanj = HudCamera.ScreenPointToRay(tach + Vector3.forward * (float)4.71);
		if (Physics.Raycast(pucanj, out trafenObjekat, (float)30.0) && !Komunikacija.Chartboost)
			return trafenObjekat.transform.name;

		return string.Empty;
	}
}
