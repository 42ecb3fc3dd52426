/*
 * Shows one of two native-ad interstitial dialogs, fills it with the ad text and images held on
 * Komunikacija, and handles the close, open and ad-choices taps. OnEnable mutes audio, hides the
 * banner and picks a dialog at random. Each dialog's setup first asks Komunikacija to register the
 * showing and shuts the controller if that is refused. Taps are found by raycasting from the HUD
 * camera: a press remembers the hit object's name and a release acts only when it hits the same
 * object. OnDisable restores the volume, asks Komunikacija to load a fresh ad for the dialog that
 * was shown, and hides all dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeInterstitialController : MonoBehaviour {

	[Header("NativeObjectsDijalog1")]
	public Image slikaNative;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public GameObject closeDugme;
	[Header("NativeObjectsDijalog2")]
	public Image slikaNatived2;
	public Image slikaBigNatived2;
	public Text callToActionTXTd2;
	public Text titleTXTd2;
	public Text descriptionTXTd2;
	public GameObject closeDugmed2;
	[Header("NativeObjectsDijalog3")]
	public Image slikaNatived3;
	public Image slikaBigNatived3;
	public Text callToActionTXTd3;
	public Text titleTXTd3;
	public Text descriptionTXTd3;
	public GameObject closeDugmed3; 
	/// <summary>
	/// Camera whose screen-to-ray conversion RaycastFunct2DCamera uses to find the tapped object.
	/// </summary>
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit when the button went down, or an empty string if nothing was hit; the
	/// release is compared against it so that a press on one object and a release on another is not
	/// a click.
	/// </summary>
	string rez2dKamera; 

	/// <summary>
	/// Dialog roots by index: 0, 1 and 2. OnEnable can only show 1 or 2, but UgasiDijaloge hides
	/// all three, so the array needs at least three entries.
	/// </summary>
	public GameObject[] dijalozi;
	/// <summary>
	/// Which dialog setup last succeeded (2 or 3). OnDisable reads it to decide which ad to reload;
	/// it is not reset between showings.
	/// </summary>
	private int prikazanDijalog;

	private bool vratiZvuk;
	/// <summary>
	/// Volume saved in OnEnable before muting, so that OnDisable can put it back.
	/// </summary>
	private float prethodniVolume;


	/// <summary>
	/// Set to true on every enable and read in OnDisable to gate the reload request.
	/// </summary>
	bool ponovi=true;
	/// <summary>
	/// Name of the object whose Animator was pressed, kept so that the release can clear the same
	/// button.
	/// </summary>
	string pom = string.Empty;

	private static void TestirajImplementaciju()
	{
	}
	
	void UpaliRandomDijalog()
	{
		Debug.Log("nativeInterstitial bira jedan od sva 3");
		// Random.Range with ints returns 0 to 99, so 70 of the 100 values pick dialog 2 and 30
		// pick dialog 3: for example, 42 shows dialog 2 and 85 shows dialog 3.
		int izabraniDijalog = Random.Range(0, 100);
		if(izabraniDijalog<70)
			PodesiDijalog2();
		else
			PodesiDijalog3();
	}
	
	/// <summary>
	/// Order matters: the volume is saved before it is set to 0, and the dialog is chosen last,
	/// because a refused registration deactivates this object and OnDisable then restores that
	/// saved volume.
	/// </summary>
	void OnEnable ()
	{	
		// Re-shows every close button, because each time the controller is enabled all three must
		// start visible.
		UkljuciX();
		prethodniVolume = AudioListener.volume;
	    AudioListener.volume = 0;
		ponovi = true;
		
		// The banner is hidden only if a Komunikacija object is present in the scene.
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("TurnOffBanner");
		}
		
		TestirajImplementaciju();
		
		UpaliRandomDijalog();
		
		
	}
	
	/// <summary>
	/// Fills and shows dialog 2 from the texts and textures stored on Komunikacija. If
	/// RegisterForDialog2 refuses, the whole controller is deactivated straight away. OnDisable
	/// then runs with prikazanDijalog still holding the previous showing's value.
	/// </summary>
	void PodesiDijalog2()
	{
		if(!Komunikacija.instance.RegisterForDialog2())
		{
			gameObject.SetActive(false);
			return;
		}
		prikazanDijalog = 2;
		
		if(GameObject.Find ("Komunikacija")!=null)
		{
			// Records an impression event through a SendMessage handler on the Komunikacija
			// object.
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","IMPRESIJA_NATIVE_INTERSTITIAL_FULLSCREEN_1_6");
		}
		// Static flag on Komunikacija that stays true while an interstitial is up; OnDisable
		// clears it.
		Komunikacija.Chartboost = true;
		titleTXTd2.text = Komunikacija.adtitleFaceInterstitial3;
		callToActionTXTd2.text = Komunikacija.adCalltoActionFaceInterstitial3;
		descriptionTXTd2.text = Komunikacija.adDescriptionInterstitial3;
		
		// Falls back to the first ad texture for the small image when no icon was loaded, so
		// textures must hold at least one entry either way.
		if(Komunikacija.instance.icon != null)
		{
			slikaNatived2.sprite = Sprite.Create(Komunikacija.instance.icon,new Rect(0, 0, Komunikacija.instance.icon.width, Komunikacija.instance.icon.height), new Vector2(0.5f, 0.5f));
		}
		else
		{
			slikaNatived2.sprite = Sprite.Create(Komunikacija.instance.textures[0],new Rect(0, 0, Komunikacija.instance.textures[0].width, Komunikacija.instance.textures[0].height), new Vector2(0.5f, 0.5f));
		}
		
		// The large image always uses textures[0]. Each sprite spans the full texture with a
		// centred pivot.
		slikaBigNatived2.sprite = Sprite.Create(Komunikacija.instance.textures[0],new Rect(0, 0, Komunikacija.instance.textures[0].width, Komunikacija.instance.textures[0].height), new Vector2(0.5f, 0.5f));
		
		// The dialog is activated only after all of its fields are filled, and only then is
		// Komunikacija told that it is on screen.
		dijalozi[1].SetActive(true);
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().PrikazanNativeInterstitialAd2();
		}
	}
	
	/// <summary>
	/// Same flow as PodesiDijalog2, but for the dialog with the picture: its own registration,
	/// impression event, UI fields, dijalozi[2] and shown notification.
	/// </summary>
	void PodesiDijalog3()
	{
		if(!Komunikacija.instance.RegisterForDialog3())
		{
			gameObject.SetActive(false);
			return;
		}
		prikazanDijalog = 3;
		
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","IMPRESIJA_NATIVE_INTERSTITIAL_SA_SLIKOM_1_6");
		}
		Komunikacija.Chartboost = true;
		titleTXTd3.text = Komunikacija.adtitleFaceInterstitial3;
		callToActionTXTd3.text = Komunikacija.adCalltoActionFaceInterstitial3;
		descriptionTXTd3.text = Komunikacija.adDescriptionInterstitial3;
		
		if(Komunikacija.instance.icon != null)
		{
			slikaNatived3.sprite = Sprite.Create(Komunikacija.instance.icon,new Rect(0, 0, Komunikacija.instance.icon.width, Komunikacija.instance.icon.height), new Vector2(0.5f, 0.5f));
		}
		else
		{
			slikaNatived3.sprite = Sprite.Create(Komunikacija.instance.textures[0],new Rect(0, 0, Komunikacija.instance.textures[0].width, Komunikacija.instance.textures[0].height), new Vector2(0.5f, 0.5f));
		}
		
		slikaBigNatived3.sprite = Sprite.Create(Komunikacija.instance.textures[0],new Rect(0, 0, Komunikacija.instance.textures[0].width, Komunikacija.instance.textures[0].height), new Vector2(0.5f, 0.5f));
		
		dijalozi[2].SetActive(true);
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().PrikazanNativeInterstitialAd3();
		}
	}

		
	void UkljuciX()
	{
		closeDugme.SetActive(true);
		closeDugmed2.SetActive(true);
		closeDugmed3.SetActive(true);
	}
		
	/// <summary>
	/// Hides all three dialog roots, whichever one was shown.
	/// </summary>
	void UgasiDijaloge()
	{
		dijalozi[0].SetActive(false);
		dijalozi[1].SetActive(false);
		dijalozi[2].SetActive(false);
	}
	
	/// <summary>
	/// Runs on every deactivation, whether from a close tap, a delayed UgasiSebe or a refused
	/// registration. It restores volume first, then asks Komunikacija to reload only the ad for the
	/// dialog that was shown, after clearing that ad's static image flag.
	/// </summary>
	void OnDisable ()
	{
		AudioListener.volume = prethodniVolume;
		
		if(ponovi)
		{
			if(prikazanDijalog == 1)
			{
				Komunikacija.imaVelikuSlikuNativeIntersititial = false;
				if(GameObject.Find ("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd();
				}
			}
			else if(prikazanDijalog == 2)
			{
				Komunikacija.imaVelikuSlikuNativeIntersititial2 = false;
				if(GameObject.Find ("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd2();
				}
			}
			else if(prikazanDijalog == 3)
			{
				Komunikacija.imaVelikuSlikuNativeIntersititial3 = false;
				if(GameObject.Find ("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeInterstitialAd3();
				}
			}
		}
		
		UgasiDijaloge();
		Komunikacija.Chartboost = false;
	}
	
	/// <summary>
	/// Polls the primary mouse button: the press starts the button animation and the release fires
	/// the click and ends the animation.
	/// </summary>
	void Update()
	{
				//GET PRESS		
				if (Input.GetMouseButtonDown(0)){

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		//GET RELEASE
		else if(Input.GetMouseButtonUp(0)){
			string resMouse = RaycastFunct2DCamera(Input.mousePosition);
			if( rez2dKamera == resMouse){ //Ovo je da se registruje klik samo za dugmice za pritisak
				KlikNa2DObjekat(resMouse);
			}
			// With on set to 1, AnimacijaDugmeta ignores its argument and clears the button stored
			// in pom at press time.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	/// <summary>
	/// Dispatches on the exact name of the hit object. Any other name, including an empty one from
	/// a missed raycast, does nothing.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log("KlikNa2DObjekat native ad: " + imeObjekta);
		if(imeObjekta == "xDugmeNativeInterstitial")
		{
			Debug.Log("zatvara native ad");
			gameObject.SetActive(false);
		}
		else if(imeObjekta == "NativeInterstitialDugme")
		{
			OtvoriNativeAd();
		}		
		else if(imeObjekta == "NativeInterstitialDugme2")
		{
			OtvoriNativeAd2();
		}
		else if(imeObjekta == "NativeInterstitialDugme3")
		{
			OtvoriNativeAd3();
		}
		else if(imeObjekta == "adchoicesDugme")
		{
			Debug.Log("otvara adchoices");
			Application.OpenURL(Komunikacija.adAdChoiceUrlInterstitial);
		}
	}
	
	public void ZatvoriSve()
	{
		Debug.Log("zatvara native ad");
		gameObject.SetActive(false);
	}
	public void KlikNaAdchoice()
	{
		Debug.Log("otvara adchoices3");
		Application.OpenURL(Komunikacija.adAdChoiceUrlInterstitial);
	}
	
	/// <summary>
	/// Logs two analytics events, then deactivates the controller one second later through Invoke.
	/// It does not open any link itself.
	/// </summary>
	public void OtvoriNativeAd()
	{
		Debug.Log("OtvoriNativeAd");
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","otvorio_native_interstitial");
		}
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","KLIK_NATIVE_INTERSTITIAL_BEZ_SLIKE_1_6");
		}
		
		Debug.Log("klik na native ad");
		// The one-second delay keeps the dialog up briefly after the tap before UgasiSebe disables
		// it and OnDisable triggers the reload.
		Invoke ("UgasiSebe",1);
	}
	
	void UgasiSebe()
	{
		gameObject.SetActive(false);
	}
	
	public void OtvoriNativeAd2()
	{
		Debug.Log("OtvoriNativeAd2");
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","otvorio_native_interstitial");
		}
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","KLIK_NATIVE_INTERSTITIAL_FULLSCREEN_1_6");
		}
		
		Debug.Log("klik na native ad2");
		Invoke("UgasiSebe",1);
	}
	public void OtvoriNativeAd3()
	{
		Debug.Log("OtvoriNativeAd3");
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","otvorio_native_interstitial");
		}
		if(GameObject.Find ("Komunikacija")!=null)
		{
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","KLIK_NATIVE_INTERSTITIAL_SA_SLIKOM_1_6");
		}
		
		Debug.Log("klik na native ad3");
		Invoke("UgasiSebe",1);
	}
	

		/// <summary>
		/// A value of 0 for on stores arg in pom and sets the Animator's dugmePritisnuto flag; any
		/// other value clears that flag on the object stored in pom. In both cases the object must
		/// exist and have an Animator.
		/// </summary>
		void AnimacijaDugmeta(string arg, int on)
		{
			
			if(on == 0)
			{
				pom = arg;
				if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			} 
			else if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);	
			}
			
		} 
		
	/// <summary>
	/// Casts from the HUD camera through the screen point and returns the name of the first
	/// collider within 30 units, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit = new RaycastHit();
		Ray ray1 =  HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		
		if(Physics.Raycast(ray1, out hit, 30))
		{
			return hit.transform.name;
		} 
		return string.Empty;
			
	}

}
