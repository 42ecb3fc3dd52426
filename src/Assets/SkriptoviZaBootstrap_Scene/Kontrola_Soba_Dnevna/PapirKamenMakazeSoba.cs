/*
 * Runs a rock-paper-scissors mini game in which the player's pick is shown against a random pick
 * and a win pays out coins. Touches are raycast from the HUD camera, and a button fires only when
 * the same object is under the pointer on press and on release. A pick starts the Igra coroutine,
 * which hides the pick buttons, shows both icons and scores the round. A win starts UgasiNovcic,
 * which flashes the coin and saves the new balance. OnDisable stops both coroutines by name and
 * restores the icons and buttons, so leaving mid-round leaves a clean board.
 */
using UnityEngine;
using System.Collections;

public class PapirKamenMakazeSoba : MonoBehaviour
{
	public Transform Panda3DModel;
	public Transform Velicina3DModela;

	public GameObject[] IgracIkonice;
	public GameObject[] KucheIkonice;
	public GameObject PKMDugmici;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject novcic;
    public GameObject ZvezdiceNovcic;
    public Camera HudCamera;
    string rez2dKamera;
    public GameObject pkmTutorijal;
    /// <summary>
    /// Static flag set just before the coin shop is opened from this screen, so it stays readable
    /// after this component is switched off.
    /// </summary>
    public static bool shopIzPKM = false;
    /// <summary>
    /// Name of the object pressed on the last mouse-down, kept so the release animation goes back
    /// to that same object.
    /// </summary>
    string pom = string.Empty;

    void OnEnable()
    {
        // Clears the pet's waiting and listening animations and all sounds before the idle
        // animation starts, so nothing from the previous screen carries over.
        animacije.ZaustaviCekanje(0);
        animacije.UgasiSlushanje();
        kojiZvuk.ZaustaviSveZvuke();
        PodesiVelicinuPande();
        animacije.PustiMiddleAnim();
    }

    void PodesiVelicinuPande()
    {
        
    }

	void OnDisable()
	{
        // Stopping by string name only works because both coroutines are started by string name in
        // Odabir and PrikaziNovcic.
        StopCoroutine("UgasiNovcic");
        if (novcic != null)
            novcic.SetActive(false);
        StopCoroutine("Igra");
		for (int i=0; i<3; i++)
		{
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);
    }

	public void Odabir (int izbor)
	{
		// Expects 1 for paper, 2 for rock or 3 for scissors, as KlikNa2DObjekat passes; Igra uses
		// izbor-1 as the icon index.
		StartCoroutine("Igra", izbor);
	}

	IEnumerator Igra (int odabir)
	{
		PKMDugmici.SetActive(false);
		IgracIkonice[odabir-1].SetActive(true);

        // The integer overload excludes its upper bound, so the opponent's pick is 1, 2 or 3, in
        // the same numbering as the player's pick.
        int random = Random.Range(1, 4);
        if (random == 1)
		{
			KucheIkonice[0].SetActive(true);
			yield return new WaitForSeconds(1.5f);
		}
		else if(random == 2)
		{
			KucheIkonice[1].SetActive(true);
			yield return new WaitForSeconds(1.5f);
		}
		else
		{
			KucheIkonice[2].SetActive(true);
			yield return new WaitForSeconds(1.5f);
		}

        // Both icons stay visible 1.5 s plus 0.5 s, two seconds in all, before the round is
        // scored.
        yield return new WaitForSeconds(0.5f);
        // Equal picks are a draw and give nothing.
        if (odabir == random)
        {

        }
        else
        {
            // Paper beats rock (1 over 2), rock beats scissors (2 over 3, the else branch below)
            // and scissors beat paper (3 over 1); each other pairing is a loss and gives nothing.
            if (odabir == 1)
            {
                if (random == 2)
                {
                    PrikaziNovcic();
                }
            }
            else if (odabir == 2)
            {
                if (random == 1)
                {
                    
                }
                else
                {
                    PrikaziNovcic();
                }
            }
            else if (odabir == 3)
            {
                if (random == 1)
                {
                    PrikaziNovcic();
                }
            }
        }
       

        // The result stays on screen for 2 s before the icons are hidden and the pick buttons
        // return for the next round.
        yield return new WaitForSeconds(2.0f);
		animacije.PustiMiddleAnim();

		for (int i=0; i<3; i++)
		{
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);
	}

   

    void Start()
    {
        
        
    }

    void PrikaziNovcic()
    {
        StartCoroutine("UgasiNovcic", 3f);

    }

    /// <summary>
    /// The time argument is not read; the coin is shown for a fixed 0.7 s.
    /// </summary>
    IEnumerator UgasiNovcic(float time)
    {

        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(24);
        yield return new WaitForSeconds(0.7f);
        // The star effect is spawned as a separate object, so hiding the coin does not cut it
        // short.
        GameObject zvez = Instantiate(ZvezdiceNovcic) as GameObject;
        novcic.SetActive(false);

        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
        // Adds 5 to the shared coin total and writes it to PlayerPrefs right away, so the reward
        // is kept even if the screen closes at once.
        CoinsKontroler.brojKoina += 5;
        PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);

    }

    void Update()
    {
        // While the ad flag is set, Escape only asks the Komunikacija object to close it;
        // otherwise Escape first closes an open tutorial and only then leaves for the mini game
        // menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (pkmTutorijal.activeInHierarchy)
                    pkmTutorijal.SetActive(false);
                else
                    kontrolaProtoka.UpaliMiniGames();
            }
        }

        // The name hit on press is kept so the release can be compared with it; dragging off a
        // button cancels the click.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);

            // Only objects whose names contain "Dugme" count as buttons.
            if (rez2dKamera2.Contains("Dugme"))
            {
                if (rez2dKamera == rez2dKamera2)
                {
                    KlikNa2DObjekat(rez2dKamera2);
                }
            }
            AnimacijaDugmeta(rez2dKamera, 1);
           
        }

    }

    /// <summary>
    /// Every click plays sound 0, so the coins button plays it twice.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "PapirDugme")
        {

            Odabir(1);
        }
        else if (imeObjekta == "KamenDugme")
        {
            Odabir(2);
        }
        else if (imeObjekta == "MakazeDugme")
        {
            Odabir(3);
        }
        else if (imeObjekta == "TutorialPKMDugme")
        {
            pkmTutorijal.SetActive(false);
        }
        else if (imeObjekta == "ClosePKMDugme")
        {
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kojiZvuk.PustiZvuk(0);
            shopIzPKM = true;
            kontrolaProtoka.UpaliShopZaCoins();
        }

    }

    /// <summary>
    /// on is 0 on press and any other value on release; the release clears the animator flag on the
    /// object stored in pom, not on the one under the pointer.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// The touch position is offset along z by 4.71 before the ray is built, and hits are limited
    /// to 30 units; while the ad flag is set, an empty name is returned so no button reacts.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit razultat;
        Ray zrak = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(zrak, out razultat, 30) == true && Komunikacija.Chartboost == false)
        {
            return razultat.transform.name;
        }
        else
            return string.Empty;
    }
}
