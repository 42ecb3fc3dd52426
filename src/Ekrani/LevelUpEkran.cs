/*
 * Shows the level-up screen, writes the new level onto a cake model and turns taps on its HUD into
 * actions. OnEnable picks the language balloon and tells itemsControll which variant is shown,
 * chosen by object name. For the growing variant it also starts the candle-blowing coroutine.
 * Clicks stay blocked by mozeKlik until that coroutine or an 8-second Invoke releases them. A tap
 * then opens an unlocked item, moves to the grown model's room or returns to the previous room,
 * and OnDisable asks for an ad unless the grown-model switch is pending.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour {
	/// <summary>
	/// Name of the last pressed object, kept between press and release so AnimacijaDugmeta resets
	/// the same button's animation.
	/// </summary>
	string pom = string.Empty;
	
	public bool rasteEkran ;
	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// False from OnEnable until OmoguciKlik runs; while false, Update ignores releases, so the
	/// celebration can't be tapped away early.
	/// </summary>
	private bool mozeKlik; // da se sprecava dupli klik

	public static bool posleLevelUp;

    public Animator animatotLevelUpRasteKuce;
    public Camera HudCamera;
    string rez2dKamera;

	public GameObject[] cakeNumbers;
   
    public GameObject balonGame;
    public GameObject balonArabGame;

    public GameObject[] cakeFires;
    /// <summary>
    /// Set only when the celebration ends with the saved size at 4 during a growth; it redirects
    /// the next tap and suppresses the ad request in OnDisable.
    /// </summary>
    bool trebaDaPredjeNaVelikog = false;

    public ItemsControllScript itemsControll;

    public SetTextAndIconUnlockedMini[] dugmiciElementi;

	/// <summary>
	/// Splits level into up to three digits, ones first, and passes each digit minus one as a
	/// blend-shape index. E.g. level 123: slot 0 gets 2, slot 1 gets 1, slot 2 gets 0, layout 2. A
	/// zero digit becomes -1, which leaves every shape at weight 0, and levels of 1000 or more hide
	/// all digits.
	/// </summary>
	public void SetCakeLevel(int level){

		if(level < 10){
			SetNumber(0,level-1);
			SetNumber(1,-1);
			SetNumber(2,-1);
			SetNumberPositions(0);
        } 
        else if(level < 100){
			SetNumber(0,level%10-1);
			SetNumber(1,level/10-1);
			SetNumber(2,-1);
			SetNumberPositions(1);
        } 
        else if(level < 1000){
			SetNumber(0,level%10-1);
			SetNumber(1,((level/10) % 10)-1);
			SetNumber(2,(level/100)-1);
			SetNumberPositions(2);
		}
        else
        {
            SetNumberPositions(3);
        }
	}
	
	/// <summary>
	/// stanje counts the extra digits: 0 centres slot 0 alone, and 1 and 2 spread two or three
	/// slots across. Any other value hides all three, so cakeNumbers needs at least three entries.
	/// </summary>
	private void SetNumberPositions(int stanje){
		if(stanje == 0){
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0029f, 0, 0.1599f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(false);
			cakeNumbers[2].SetActive(false);
        
        }
        else if(stanje == 1){
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0201f, 0, 0.1599f);
			cakeNumbers[1].transform.localPosition = new Vector3(0.0146f, 0, 0.1599f);
        
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(false);
		} else if(stanje == 2){
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0376f, 0, 0.1599f);
			cakeNumbers[1].transform.localPosition = new Vector3(-0.0029f, 0, 0.1599f);
			cakeNumbers[2].transform.localPosition = new Vector3(0.0289f, 0, 0.1599f);
			
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(true);
		}
        else
        {
            cakeNumbers[0].SetActive(false);
            cakeNumbers[1].SetActive(false);
            cakeNumbers[2].SetActive(false);
        }
	}
	
	/// <summary>
	/// Only the blend shape at index number gets weight 100 and the rest of shapes 0-8 get 0, so a
	/// number outside 0-8, such as -1, leaves all at 0.
	/// </summary>
	private void SetNumber(int idNum, int number){
		for(int i=0; i<9; i++){
			if(i == number)
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
			else
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
		}
	}
    /// <summary>
    /// Lights every candle, waits, fires the blow trigger, then puts out candles 1, 0 and 2 and
    /// finally 3-5, so cakeFires needs at least six entries. From start to the click unlock takes
    /// about 9.5 seconds (6.1+2+0.25+0.5+0.25+0.4).
    /// </summary>
    IEnumerator ProslavaRodjendana()
    {
        for(int i = 0; i < cakeFires.Length; i++)
            cakeFires[i].SetActive(true);
        yield return new WaitForSeconds(6.1f);
        animatotLevelUpRasteKuce.SetTrigger("DuvajGa");
        yield return new WaitForSeconds(2f);
        cakeFires[1].SetActive(false);
        yield return new WaitForSeconds(0.25f);
        cakeFires[0].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        cakeFires[2].SetActive(false);
        yield return new WaitForSeconds(0.25f);
        cakeFires[3].SetActive(false);
        cakeFires[4].SetActive(false);
        cakeFires[5].SetActive(false);
        // The saved size defaults to 6 when never stored; only 4, reached during a growth
        // (RasteSad), marks the switch to the big model.
        int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
        Debug.Log("####### RASTE NA VELICINU: " + velicina + " #########");
        if (velicina == 4 && LevelKontroler.RasteSad)
        {
            Debug.Log("######### PRELAZI NA VELIKOG");
            trebaDaPredjeNaVelikog = true;
        }
        Invoke("OmoguciKlik", 0.4f);
    }

    void OnEnable()
    {
        if (balonGame != null && balonArabGame != null)
        {
            string jezik = PlayerPrefs.GetString("jezik", "Engleski");
            if (jezik == "Arapski")
            {
                balonGame.SetActive(false);
                balonArabGame.SetActive(true);
            }
            else
            {
                balonGame.SetActive(true);
                balonArabGame.SetActive(false);
            }
        }

        // The object name picks which item set itemsControll shows; any name other than the two
        // checked falls to the max-level set.
        if (transform.name == "2LevelUpEkran")
            itemsControll.SetLevelUp();
        else if (transform.name == "17LevelUpEkranRaste")
            itemsControll.SetLevelUpRaste();
        else
            itemsControll.SetLevelUpMax();

        if (rasteEkran) {
            SetCakeLevel(LevelKontroler.level);
            StartCoroutine("ProslavaRodjendana");            
        }
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		mozeKlik = false;
		// During a growth no timed unlock is scheduled, so only ProslavaRodjendana releases the
		// click.
		if(LevelKontroler.RasteSad)
		{
		}else
        Invoke("OmoguciKlik", 8.0f);

        ProveriZaAchivement();
    }

	
	/// <summary>
	/// Skipped when the screen closes for the big-model switch, so the ad request goes out only on
	/// ordinary exits.
	/// </summary>
	void OnDisable()
	{
		if(GameObject.Find("Komunikacija") != null)
        if(!trebaDaPredjeNaVelikog)
			GameObject.Find("Komunikacija").SendMessage("Reklame","LevelUp");
	}

	/// <summary>
	/// Plays sound 35 after a short delay and, when drugiZvuk is true, sound 36 five seconds later.
	/// </summary>
	IEnumerator PustiZvuk(bool drugiZvuk)
	{
        yield return new WaitForSeconds(0.1f);
        kojiZvuk.PustiZvuk(35);
        if (drugiZvuk) {
            Debug.Log("ovde promeni cekanje za zvezdice");
            yield return new WaitForSeconds(5f);
            kojiZvuk.PustiZvuk(36);
        }
	}
	void OmoguciKlik()
	{
		Debug.Log("sad moze");
		mozeKlik = true;
	}

	/// <summary>
	/// A press stores the hit name and plays its pressed animation. A release raycasts again and
	/// clicks only when the same object is hit and mozeKlik allows it. The local pom here shadows
	/// the field, which still holds the pressed name for the reset.
	/// </summary>
	void Update(){
		if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
            string pom = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera==pom && mozeKlik)
            {
                    KlikNa2DObjekat(pom);                
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        
		
	}
    void ProbudiPandu()
    {
        SpavacaSoba.spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta.Contains("Unlocked"))
        {
            // "Unlocked" is eight characters, so "Unlocked3" parses to 3 and selects
            // dugmiciElementi[2].
            int num = int.Parse(imeObjekta.Substring(8))-1;
            Debug.Log("kliknuto na: " + num);
            dugmiciElementi[num].KliknutoNaTebe();
            
        }
        else if (trebaDaPredjeNaVelikog)
        {
            // Big-model path: flags the model change and the post-level-up state and allows the
            // level increase. It then opens the room matching the current scene index, defaulting
            // to the bedroom.
            BeetweenScenesManager.povecaoJeModel = true;
            LevelUpEkran.posleLevelUp = true;
            kojiZvuk.PustiZvuk(0);
            levelKontrola.OmoguciPovecanjeLevela();
            if (Application.loadedLevel == 24)//dnevna
            {
                kontrolaProtoka.UpaliSobuDnevnu();
            }
            else if (Application.loadedLevel == 25)//kuhinja
            {
                kontrolaProtoka.UpaliSobuKuhinju();
            }
            else if (Application.loadedLevel == 26)//kupatilo
            {
                kontrolaProtoka.UpaliSobuKupatilo();
            }
            else
            {
                kontrolaProtoka.UpaliSobuSpavacu();
            }
            // Deactivating triggers OnDisable, which sees trebaDaPredjeNaVelikog and skips the ad
            // request.
            gameObject.SetActive(false);
        }
        else
            SredePosleLevelUp();
    }
	/// <summary>
	/// Normal exit: marks the post-level-up state, allows the level increase and reopens the room
	/// shown before this screen.
	/// </summary>
	private void SredePosleLevelUp()
	{
		LevelUpEkran.posleLevelUp = true;
		kojiZvuk.PustiZvuk(0);
		levelKontrola.OmoguciPovecanjeLevela();
		kontrolaProtoka.UpaliPrethodnuSobu();
	}
    /// <summary>
    /// Only levels 23 and 51 unlock an achievement, and only when Komunikacija.ImaNet is true and a
    /// brojacAchivement object exists.
    /// </summary>
    private void ProveriZaAchivement()
    {
        if (LevelKontroler.level == 23)
        {
           if (Komunikacija.ImaNet )
                if (GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").SendMessage("OtkljucajTrampolinu");
        }
        else if (LevelKontroler.level == 51)
        {
            if (Komunikacija.ImaNet)
                if (GameObject.Find("brojacAchivement") != null)
                    GameObject.Find("brojacAchivement").SendMessage("OtkljucajKosDnevna");
        }

    }
    /// <summary>
    /// With on at 0 it remembers arg and sets the dugmePritisnuto bool; any other value clears it
    /// on the remembered object. So a release resets the pressed button even if the pointer moved.
    /// </summary>
    void AnimacijaDugmeta(string arg,int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts up to 30 units from the HUD camera and returns the hit object's name. It returns an
    /// empty string on a miss or while Komunikacija.Chartboost is set, which blocks every tap.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2, out hit, 30) && !Komunikacija.Chartboost)
            return hit.transform.name;
        else
            return string.Empty;
    }
}
