/*
 * Turns pointer taps seen through HudCamera into button presses for a room-decor screen. On mouse
 * down, the name of the hit object is stored and its Animator is set to pressed. On mouse up, that
 * Animator is released, and ClickOn runs only if the same name is hit again. ClickOn matches name
 * substrings to pick a paintScreen call. While Komunikacija.Chartboost is true, raycasts return no
 * name, and Escape sends SkloniChartboost to the Komunikacija object.
 */
using UnityEngine;

public class ZaRoomDecorEkran : MonoBehaviour {


	
	#region VARIABLES

	public Camera HudCamera;
	#endregion
	
	
	
	#region PRIVATE VARIABLES
	/// <summary>
	/// Name hit on mouse down; it is compared with the name hit on release, so dragging off a
	/// button cancels the click.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private CommunicationColoringPages com;
	string pom = string.Empty;
	public PaintScreen paintScreen;
	SoundControl soundCtrl;
	#endregion
	
	private void OnEnable()
	{
		if(GameObject.Find("CommunicationColoringPages")!=null){		
			com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
		}
		
		
		if(GameObject.Find("Sounds")!=null){
			soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
		}
	}
	private void OnDisable()
	{
	}
	
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Back Button is pressed on Android - Removing Chartboost View
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost == true)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}

		}
					
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{	
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKameraUp)
			{
				ClickOn(rez2dKameraUp);
			}
			ButtonAnim(rez2dKamera, 1);			
		}// if(Input.GetMouseButtonUp(0))
	

	}
	
	void ClickOn(string boxName)
	{
		
		// Any name containing Button plays sound 0, so CeloDugmeButton plays it before opening
		// room decor.
		if(boxName.Contains("Button"))
			soundCtrl.PustiZvuk(0);

		
		if(boxName.Contains("CeloDugmeButton"))
		{	
			paintScreen.OpenRoomDecor();
		}
		else if(boxName.Contains("tapToContinue"))
		{
			paintScreen.ReturnToShareScreen();
		}
	}
	
	void ButtonAnim(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{	
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
			}				
		}
		else
		{
			// The release step resets the Animator of the name saved in pom on press; arg is not
			// used here.
			if(GameObject.Find(pom)!= null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{	
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
			}	
		}
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycast2Dcamera;			
		Ray ray2Dcamera = this.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);

		// Only hits within 30 units along the ray count.
		if(Physics.Raycast(ray2Dcamera,out raycast2Dcamera, 30))
		{
			if(!Komunikacija.Chartboost)
				return raycast2Dcamera.transform.name;
		}
		return string.Empty;
	}

}
