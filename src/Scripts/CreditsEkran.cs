/*
 * Shows the credits screen. On every enable it fills a nested TextMesh with right-aligned Arabic
 * text when the saved language jezik is Arapski, and with left-aligned English text otherwise.
 * Escape or a tap on xDugmeCredits returns to the legal-and-support screen. Escape first sends
 * SkloniChartboost to the Komunikacija object when Komunikacija.Chartboost is set. Taps are
 * matched by name between press and release, as in the other screens.
 */
using UnityEngine;
using ArabicSupport;
public class CreditsEkran : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// English credits shown for any language except Arapski; Start overwrites this value with the
	/// mesh's current text.
	/// </summary>
	private string pomocni="Product Owner - Alex Turner\n" +
			"Game Producer - Sara Lind\n" +
			"Lead Game Developer - Tom Berg\n" +
			"Game Developers - Ivan Holm, Paul Reed,\n" +
			"Leo Vance\n" +
			"3D Designers - Carl Moss, \n" +
			"Dan Frost, Eric Stone, Hugo Lane \n" +
			"Interface & UX - Oscar Wells\n" +
			"Illustrations - Ben Carter\n" +
			"Sound Design - Sam Hayes\n" +
			"Voice over - Felix Grant, Nina Ross \n" +
			"Marketing - Eva Price, Max Cole, \nLena Ford, Anna Webb\n\n"+
			"Developed by Taldevo\n"+
			"Published by ZalvaLio";
	/// <summary>
	/// Arabic credits, passed through ArabicFixer.Fix each time they are shown.
	/// </summary>
	private string pomocniArapski="مالك المنتج Alex Turner\n" +
			" مصمم اللعبة Sara Lind\n" +
			"مطور اللعبة الأساسي Tom Berg\n" +
			"مطورو اللعبة Ivan Holm,Paul Reed,\nLeo Vance\n"+
			"مصممو ثلاثي الأبعاد Carl Moss, \n" +
			"Dan Frost, Eric Stone, Hugo Lane\n" +
			"واجهة المستخدم Oscar Wells\n" +
			"رسومات Ben Carter\n"+
			"تصميم الأصوات Sam Hayes\n" +
			"تسجيلات صوتية Felix Grant, Nina Ross\n" +
			"فريق التسويق Eva Price, Max Cole,\nLena Ford, Anna Webb\n\n" +
			"تطوير شركة Taldevo\n"+
			"نشر شركة ZalvaLio";
	private string pom=string.Empty;
	
	/// <summary>
	/// Unity calls OnEnable before Start, so the first enable has already written text into the
	/// mesh by the time Start copies it into pomocni. The child path 0, 3, 0, 0 must exist and hold
	/// a TextMesh.
	/// </summary>
	void Start () {
		
		if(transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0)!=null)
		{
			pomocni=transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMesh>().text;
		}
	
		
	}
	
	void OnEnable()
	{
		// A missing key falls back to Engleski, which selects the English text.
		string pomLang=PlayerPrefs.GetString("jezik","Engleski");
		if(pomLang=="Arapski")
		{
			transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMesh>().text=ArabicFixer.Fix(pomocniArapski);
			transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMesh>().alignment=TextAlignment.Right;
		}
		else
		{
			transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMesh>().text=pomocni;
			transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMesh>().alignment=TextAlignment.Left;
		}
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape hides the Komunikacija overlay when Komunikacija.Chartboost is set; only
		// otherwise does it leave the screen.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
					if(GameObject.Find("Komunikacija")!= null)
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");						
			}
			else
			{
				kontrolaProtoka.UpaliLeagalandSupport();
			}
		}
		
		
		// The pressed name is stored so a release over a different object neither clicks nor
		// animates the wrong button.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string provera;
			provera=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==provera)
				KlikNa2DObjekat(provera);	
				
			AnimacijaDugmeta(rez2dKamera,1);	
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		// Only the close button reacts, and the click sound plays only for it.
		if(imeObjekta=="xDugmeCredits")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliLeagalandSupport();
		}
	}
	
	
	/// <summary>
	/// A press (0) remembers the name and sets dugmePritisnuto; a release clears it on the
	/// remembered object, if that object is still active.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		// Returns the name of the first object hit within 30 units, or empty when nothing is hit
		// or Komunikacija.Chartboost is set.
		Ray ray=HudCamera.ScreenPointToRay(tach+(Vector3.forward*(4.71f)));
		
		
		if (Physics.Raycast(ray,out hit,30.0f) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
}
