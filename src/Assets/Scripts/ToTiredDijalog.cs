/*
 * A too-tired dialog that offers an energy potion from the stored four-slot inventory, where slot
 * 2 holds potions. On enable it marks a dialog as active, loads the array and shows the potion
 * count. Drinking a potion decrements the count in memory, calls the energy controller and may
 * restart a pending mini game before closing. On disable the array is saved back and sound 31
 * plays if a potion was drunk. Escape either dismisses Chartboost or closes the dialogs.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	public TextMesh brojPotionaText;

	public static bool zaMiniGames=false;
	public static bool izHowToPlay=false;

	int[] kolicinaNamirnicaPotions=new int[4];//0 jaja, 1 mleko, 2 potion, 3 secer
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	bool popionPotion=false;
	string pom = string.Empty;
	public MiniGamesEkran miniGamesEkran;
	Komunikacija kom;
	// Use this for initialization
	void Start () {
	}
	void OnEnable()
	{
		// This reset is needed because the component is reused, and a potion drunk in an earlier
		// opening would otherwise replay sound 31 on this close.
		popionPotion=false;
		KontrolaDijaloga.aktivanDijalog=true;
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0, 4);
		brojPotionaText.text=kolicinaNamirnicaPotions[2].ToString();

	}
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
		// Saving happens only here, so the decrement from PotionDugme reaches storage when the
		// dialog closes, not when the button is clicked. For example, a stored 3 shows "3" and is
		// saved as 2 after one potion.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		if(popionPotion==true)
		{
			kojiZvuk.PustiZvuk(31);
		}
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if(Komunikacija.Chartboost)/*u slucaju da je ostao pozovi chartboost ekran, kako kada se aplikacija iz scene ne bi gasila odma kad se izadje sa escape dodata razmena sa chartboostom*/
			{
				if (GameObject.Find("Komunikacija")!=null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");				
				}
			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2DObjectName=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez2DObjectName)
			{
				
				KlikNa2DObjekat(rez2DObjectName);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays only on the x button and the no-potion path. A successful potion
		// gets sound 31 from OnDisable instead.
		if(imeObjekta=="xDugmeToTired")
		{
			kojiZvuk.PustiZvuk (0);
			kontrolaDijaloga.UgasiDijaloge ();
		}
		else if(imeObjekta=="PotionDugme")
		{
			Debug.Log("popij potion");
			if(kolicinaNamirnicaPotions[2]>0)
			{
				popionPotion=true;
				if(GameObject.Find("Komunikacija")!=null)
				{
					// kom keeps its last value when the object is not found, so a reference cached
					// by an earlier click may still be used.
					kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				}
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("PopioPotionEnergyIzDijaloga");
				}
				Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				energije.PopioPotionEnergijaSpavanje();
				// This static flag is cleared before the mini game is started again, so a later
				// potion from this dialog will not restart it a second time.
				if(KontrolaProtokaKrozEkrane.toTiredIzMiniGames==true)
				{
					KontrolaProtokaKrozEkrane.toTiredIzMiniGames=false;
					miniGamesEkran.UpaliMiniIgruPoslePotion();
				}
				kontrolaDijaloga.UgasiDijaloge ();
			}
			else
			{
				// With zero potions nothing is consumed and the dialog stays open while the fridge
				// screen is opened.
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
			}
		}
	}
	void AnimacijaDugmeta(string arg,int on)
	{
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
	private string  RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit  trafenObjekat;
		Ray pucanj = HudCamera.ScreenPointToRay(tach + Vector3.forward * (float)4.71);
		if (Physics.Raycast(pucanj, out trafenObjekat, (float)30.0) && !Komunikacija.Chartboost)			
			return trafenObjekat.transform.name;
		
		return string.Empty;
	}

}
