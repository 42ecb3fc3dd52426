/*
 * Runs a one-time dialog in the nail salon. The instance with isDialog2 false hides itself once a
 * PlayerPrefs key shows it was already seen, and opens ekran2 whenever it closes; the second
 * dialog simply closes. Taps are raycast through HudCamera and count only when press and release
 * hit the same object, and buttons are animated down and up.
 */
using UnityEngine;

public class NailSaloonDialog1 : MonoBehaviour {
	
	private string pom = string.Empty;
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
    public GameObject ekran2;
	public bool isDialog2;

	void Awake() {
		
	}
	
	void Start () {
        if (!isDialog2) {
			// Only the key's presence marks the dialog as seen; the stored value is never read.
			if(PlayerPrefs.HasKey("PrikazanDialogNails")){
				PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
				gameObject.SetActive(false);
			}			
			PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
		}
	}
		
	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape)){
            if (!isDialog2) {
                ekran2.SetActive(true);
			}
            gameObject.SetActive (false);
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);		
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dPom = RaycastFunct2DCamera(Input.mousePosition);
			
			// A tap counts only if the release lands on the object the press hit. Every counted
			// tap plays sound 0, even on non-buttons.
			if(rez2dKamera == rez2dPom){
				KlikNa2DObjekat(rez2dPom);
			}	
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	private void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk(0);	
		if(imeObjekta == "xDugme"){
            if (!isDialog2) {
                ekran2.SetActive(true);
			}
            gameObject.SetActive (false);
		}else if(imeObjekta == "OKDugme"){
            if (!isDialog2) {
                ekran2.SetActive(true);
			}
            gameObject.SetActive (false);
		}
	}
	
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			// pom remembers the pressed button so that the release clears the same one.
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{		
		RaycastHit rh;
		Ray menuRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		
		if(Physics.Raycast(menuRay, out rh,30)){
			// While Komunikacija.Chartboost is true, every hit is reported as empty, so taps are
			// ignored.
			if(!Komunikacija.Chartboost) return rh.transform.name as string;
		}
		return string.Empty;
	}
}
