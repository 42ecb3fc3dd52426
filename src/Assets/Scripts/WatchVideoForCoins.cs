/*
 * A dialog offering coins for watching a video ad. On enable it shows the reward amount and sets
 * the shared dialog-active flag, and on disable it clears the flag and sets time scale back to 1.
 * The watch button sends PustiVideoReklame to the Komunikacija object, if one exists, and then
 * hides this dialog. The x button and Escape close the dialogs through the dialog controller.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public TextMesh dobitakVideoTXT;
	public KontrolaDijaloga kontrolaDijaloga;
	string pom = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		// The text is refreshed on every enable, so a changed reward shows the next time the
		// dialog opens. For example, a value of 50 is shown as "+50".
		dobitakVideoTXT.text="+"+Komunikacija.dobitakVideo.ToString();
		KontrolaDijaloga.aktivanDijalog=true;
		
	}
	void OnDisable()
	{
		Time.timeScale=1;
		KontrolaDijaloga.aktivanDijalog=false;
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

		kojiZvuk.PustiZvuk (0);
		if(imeObjekta=="xDugmeWatchVideoForCoins")
		{
			kontrolaDijaloga.UgasiDijaloge ();
		}
		else if(imeObjekta=="WatchDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				// SendMessage passes "ostalo" as the single argument of PustiVideoReklame on that
				// object.
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
			}
	
			// The dialog hides itself even when no Komunikacija object exists. OnDisable still
			// runs and clears the dialog flag.
			this.gameObject.SetActive(false);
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
