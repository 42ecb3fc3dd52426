/*
 * Runs a newsletter sign-up form. The player types a name and an email, and a tap on SendDugme
 * validates both. When both pass, SubscribujWWW posts them with a mailing-list id chosen from the
 * saved language. A successful post adds 100 coins to PlayerPrefs and to the static counter, asks
 * any coin display found by name to refresh, and closes the form. Update raises the form while
 * either field has focus, lowers it half a second after focus leaves, and hides an error label
 * once the user edits the rejected field. mozeKlik blocks a second send while a request is
 * pending.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;
using System.Globalization;

public class EmailSubscription : MonoBehaviour {
	
	public InputField nameField;
	public InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;
	/// <summary>
	/// Shadows the inherited Object.name inside this class; holds the name text captured on send
	/// and posted by SubscribujWWW.
	/// </summary>
	private string name=string.Empty;
	private string email=string.Empty;
	
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private Komunikacija kom;
	private string pom=string.Empty;
	/// <summary>
	/// False while a request is in flight; set back to true after the response and in OnDisable.
	/// </summary>
	private bool mozeKlik=true;
	private EventSystem system;
	
	public GameObject loader;
	private Vector3 startPanelPos;
	/// <summary>
	/// Set once focus has been handed from one field to the other, so EndEditName and EndEditEmail
	/// do not bounce focus back and forth. It is reset whenever the form returns to its rest
	/// position.
	/// </summary>
	private bool prebacio;
	public Transform panel;
	public GameObject introTekst;
	public Transform forma;
	/// <summary>
	/// True while the form is raised for typing.
	/// </summary>
	private bool podesiPozicijuForme;
	
	/// <summary>
	/// After a failed check, these flags are true and the duzina fields hold the rejected text
	/// length; Update hides the error as soon as the length changes. Example: the name 123 fails
	/// and duzinaName becomes 3; typing a fourth character hides errorName and zeroes duzinaName.
	/// </summary>
	private bool proveriErrorIme;
	private bool proveriErrorEmail;
	private int duzinaName;
	private int duzinaEmail;
	
	/// <summary>
	/// When true, a successful subscribe only deactivates this object instead of opening the
	/// confirmation dialog.
	/// </summary>
	public bool uManikirJe;
	
	void Start () {
		
		
	}
	
	void OnEnable()
	{

		loader.SetActive(false);
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		name=string.Empty;
		email=string.Empty;

		errorName.SetActive(false);
		duzinaName=0;

		errorEmail.SetActive(false);
		duzinaEmail=0;
		
		// Started by name after a 0.05 s delay to put the form in its rest layout: form at y
		// -1.58, panel at y -1.1 and z 90, intro text visible.
		StartCoroutine("PodesiNaPocetku");
		
		if(kom!=null)
		{
			kom.LogujFlurryDogadjaj("Subrscribe: EkranOtvoren");
		}
		
	}

	IEnumerator PodesiNaPocetku()
	{
		yield return new WaitForSeconds(0.05f);
		
		forma.position=new Vector3(100.0f,	-1.58f,	0f);
		panel.position=new Vector3(100,-1.1f,90.0f);
		introTekst.SetActive(true);
		
		prebacio=false;
	}
	
	void OnDisable()
	{
		loader.SetActive(false);
		prebacio=false;
		mozeKlik=true;
		// Stops a pending lowering, which is started by name; StopCoroutine with a string only
		// affects coroutines started the same way.
		StopCoroutine("sacekajMalo");
	}
	
	public void EndEditName()
	{
		Debug.Log("EndEditName "+prebacio);
		
		
		// Moves focus to the email field when name editing ends, but only the first time per form
		// session.
		if(!prebacio)
		{			
			emailField.Select();
			emailField.ActivateInputField();
			prebacio=true;
		}
	}
	public void EndEditEmail()
	{
		Debug.Log("EndEditEmail "+prebacio);
		
		
		if(!prebacio)
		{
			nameField.Select();
			nameField.ActivateInputField();
			prebacio=true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
					if(GameObject.Find("Komunikacija")!= null)
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");						
			}
			else
			{
				kontrolaProtoka.UpaliShopZaCoins();
			}
		}
		
		
		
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
		
		// An empty field always shows its placeholder; the placeholder is hidden only at the
		// moment an error clears.
		if(nameField.text.Length==0)
		{
			nameField.placeholder.enabled=true;
		}
		else
		{
			if(nameField.text.Length!=duzinaName)
			{
				if(proveriErrorIme)
				{
					nameField.placeholder.enabled=false;
					proveriErrorIme=false;
					errorName.SetActive(false);
					duzinaName=0;
				}
			}
		}
		
		if(emailField.text.Length==0)
		{
			emailField.placeholder.enabled=true;
		}
		else
		{
			if(emailField.text.Length!=duzinaEmail)
			{
				if(proveriErrorEmail)
				{
					
					emailField.placeholder.enabled=false;
					proveriErrorEmail=false;
					errorEmail.SetActive(false);
					duzinaEmail=0;
				}
			}
		}
		
		
		
		
		
		// While either field has focus, the form is raised to y 2.9 with the panel at y 3.4 and
		// the intro hidden, once per focus period, and any pending lowering is cancelled.
		if(nameField.isFocused || emailField.isFocused)
		{
			if(!podesiPozicijuForme)
			{
				podesiPozicijuForme=true;
				introTekst.SetActive(false);
				forma.position=new Vector3(100.0f,	2.9f,	0f);
				panel.position=new Vector3(panel.position.x,3.4f,panel.position.z);
				StopCoroutine("sacekajMalo");
			}
		}
		else 
		{
			// Lowering waits 0.5 s and is not started while the last pressed object is SendDugme
			// or xDugmeSubscribe.
			if(rez2dKamera!="SendDugme" && rez2dKamera!="xDugmeSubscribe" && !nameField.isFocused && !emailField.isFocused)
			{
				if(podesiPozicijuForme)
				{
					StartCoroutine("sacekajMalo");
					podesiPozicijuForme=false;
				}
			}
		}
		
		
	}
	
	IEnumerator sacekajMalo()
	{
		yield return new WaitForSeconds(0.5f);
		
		forma.position=new Vector3(100.0f,	-1.58f,	0f);
		panel.position=new Vector3(100,-1.1f,90.0f);
		introTekst.SetActive(true);
	
		prebacio=false;
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta=="xDugmeSubscribe")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta=="NameDugme")
		{
			Debug.Log("NameDugme");
			nameField.Select();
			nameField.ActivateInputField();
		}
		else if(imeObjekta=="EmailDugme")
		{
			Debug.Log("EmailDugme");
			emailField.Select();
			emailField.ActivateInputField();
		}

		else if(imeObjekta=="SendDugme")
	{
		
		

		// Requires a network connection and no request in flight. The else branch runs whenever
		// either condition fails, so a tap during a pending send also toasts nemanet.
		if(Komunikacija.ImaNet && mozeKlik)
	{
		
		
		
		bool imeDobro=false;
		bool emailDobro=false;
		name=nameField.text.ToString();
		email=emailField.text.ToString();
		
		// A name passes unless it is empty or made only of numeric characters: Ana passes, while
		// 123 and the empty string fail.
		if(!IsAllNumbers(name))
		{
			Debug.Log("************* Dobro je IME *********");
			imeDobro=true;
			errorName.SetActive(false);
		}
		else
		{
			Debug.Log("************* NIJE Dobro IME *********");
			proveriErrorIme=true;
			duzinaName=nameField.text.Length;
			imeDobro=false;
			errorName.SetActive(true);
		}
		
		
		// Both email checks must pass; on failure the rejected length is stored for Update.
		if(IsValidEmail(email) &&  VerifyEmailAddress(email))
		{
			emailDobro=true;
			errorEmail.SetActive(false);
			Debug.Log("************* Dobar je Email *********");
		}
		else
		{
			proveriErrorEmail=true;
			duzinaEmail=emailField.text.Length;
			emailDobro=false;
			errorEmail.SetActive(true);
			Debug.Log("************* NIJE DOBAR Email *********");
		}
		
		
		
		// Only when both fields pass is the request started, further sends blocked and the loader
		// shown.
		if(emailDobro)
		{
			if(imeDobro)
			{
				errorName.SetActive(false);
				errorEmail.SetActive(false);

				duzinaName=0;
				duzinaEmail=0;
			
				proveriErrorIme=false;
				proveriErrorEmail=false;
				
				StartCoroutine(SubscribujWWW());
				mozeKlik=false;
				loader.SetActive(true);
			}
		}
		}
		else
		{
			if(kom!=null)
			{
				kom.Toastuj("nemanet");
			}
		}
	}
	}
	
	IEnumerator SubscribujWWW()
	{
		WWWForm form = new WWWForm();
		form.headers["Method"] = "POST";
		form.headers["Accept"] = "applicaton/json";
		string jezik=PlayerPrefs.GetString("jezik","Engleski");
		
		string kojaLista=string.Empty;
		
		// Any language not listed here uses the default list id.
		if(jezik=="Arapski")
		{
			kojaLista="YOUR_LIST_ID_ARABIC";
		}
		else if(jezik=="Engleski")
		{
			kojaLista="YOUR_LIST_ID_ENGLISH";
		}
		else if(jezik=="Francuski")
		{
			kojaLista="YOUR_LIST_ID_FRENCH";
		}
		else if(jezik=="Portugalski")
		{
			kojaLista="YOUR_LIST_ID_PORTUGUESE";
		}
		else if(jezik=="Ruski")
		{
			kojaLista="YOUR_LIST_ID_RUSSIAN";
		}
		else if(jezik=="Spanski")
		{
			kojaLista="YOUR_LIST_ID_SPANISH";
		}
		else if(jezik=="Srpski")
		{
			kojaLista="YOUR_LIST_ID_SERBIAN";
		}
		else if(jezik=="Turski")
		{
			kojaLista="YOUR_LIST_ID_TURKISH";
		}
		else if(jezik=="Vijetnamski")
		{
			kojaLista="YOUR_LIST_ID_VIETNAMESE";
		}
		else
		{
			kojaLista="YOUR_LIST_ID_DEFAULT";
		}
		
		form.AddField("name",name);
		form.AddField("email",email);
		form.AddField("Igrica","MyTalkingCatEmma");
		form.AddField("list",kojaLista);
		
		
		Dictionary<string, string> headers = form.headers;

        // Posts form.data with the form's headers and waits for the response.
        WWW w = new WWW("https://newsletter.example/subscribe", form.data, headers);

		yield return w;
		
			
			// w.error is null on success; on failure only an event is logged and no coins are
			// given.
			if(w.error!=null)
			{
					if(kom!=null)
					{
						kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeGreska");
					}
					
					Debug.Log("NIJE Uspeno Subscribovao");
			}
			else
			{
				Debug.Log(" Uspeno Subscribovao");
				
				// This local pom is an int unrelated to the pom field; a missing brojKoina key
				// reads as 0.
				int pom=PlayerPrefs.GetInt("brojKoina");		
				PlayerPrefs.SetInt("brojKoina",pom+100);
				CoinsKontroler.brojKoina+=100;
				
				// Coin displays are found by object name and asked to refresh through SendMessage.
				// In level 12 the Screens object is used when neither CoinsKontroler nor
				// CoinsControler exists.
				if(GameObject.Find("CoinsController")!=null)
				{
						GameObject.Find("CoinsController").SendMessage("OsveziBrojKoina");
				}
				else if(GameObject.Find("CoinsControler")!=null)
				{
						GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");
				}
					
				
				if(GameObject.Find("CoinsKontroler")!=null)
				{
						GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
				}
				else if(GameObject.Find("CoinsControler")!=null)
				{
						GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");
				}
				else if(GameObject.Find("CoinsKontroler")!=null)
				{
						GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
				}
				else if(GameObject.Find("Screens")!=null && Application.loadedLevel==12)
				{
						GameObject.Find("Screens").SendMessage("OsveziBrojCoina");
				}
				
				if(kom!=null)
					{
						kom.LogujFlurryDogadjaj("Subrscribe: SubrscribeUspesan");
					}
				
				
				// uManikirJe decides whether to only hide this object or to open the subscribe
				// dialog through kontrolaProtoka.
				if(uManikirJe)
				{
					this.gameObject.SetActive(false);
				}
				else
				{
					kontrolaProtoka.UpaliSubscribeDijalog();
				}
				

			}
			
			// Runs after both outcomes, so a failed post can be retried.
			mozeKlik=true;	
			loader.SetActive(false);
			
			
		
	}
	
	
	/// <summary>
	/// Returns true if any character is numeric, not only when all are; used on the second domain
	/// label. Null or empty input gives false.
	/// </summary>
	bool IsNumber(string str)
    { 
 
        if (string.IsNullOrEmpty(str))
            return false;
 
        for (int i = 0; i < str.Length; i++)
        {
            if (Char.IsNumber(str[i]))
                return true;
        }
        return false;
    }
	
	/// <summary>
	/// Counts numeric characters and returns true when every character is one. Null or empty input
	/// also returns true, which is why an empty name fails.
	/// </summary>
	bool IsAllNumbers(string str)
	{
		int brojac=0;
		if (string.IsNullOrEmpty(str))
		{
			Debug.Log("Nul");
			return true;
		}
			
 
        for (int i = 0; i < str.Length; i++)
        {
            if (Char.IsNumber(str[i]))
                brojac+=1;
        }
		
		if(brojac==str.Length)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Set by DomainMapper during the Regex.Replace in IsValidEmail and reset at the start of each
	/// call, so the mapping and the check below must run in that order.
	/// </summary>
	bool invalid = false;
	/// <summary>
	/// Maps the domain, meaning everything after the first @, to ASCII with IdnMapping (for example
	/// bücher.de becomes xn--bcher-kva.de), then matches a pattern. The local part must be quoted,
	/// or alphanumeric with no consecutive dots and ending in a letter or digit. The domain must be
	/// a bracketed IPv4 address or dotted labels ending in a 2 to 17 character top label.
	/// </summary>
	public bool IsValidEmail(string strIn)
		{
			
			invalid = false;
			if (string.IsNullOrEmpty(strIn))
				return false;

			// Use IdnMapping class to convert Unicode domain names.
			strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper, RegexOptions.None);

			if (invalid)
				return false;

			// Return true if strIn is in valid e-mail format.
			return Regex.IsMatch(strIn,
				   @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" + 
				   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
				   RegexOptions.IgnoreCase);
		}
		
		/// <summary>
		/// Rebuilds the @ plus the ASCII domain; an ArgumentException from GetAscii marks the
		/// address invalid and keeps the domain unchanged.
		/// </summary>
		private string DomainMapper(Match match)
		{
			// IdnMapping class with default property values.
			IdnMapping idn = new IdnMapping();

			string domainName = match.Groups[2].Value;
			try {
				domainName = idn.GetAscii(domainName);
			}
			catch (ArgumentException) {
				invalid = true;
			}
			return match.Groups[1].Value + domainName;
		}
		
		
		
		private bool VerifyEmailAddress(string address)
		{
		    string[] parts = address.Split(new[] {'@'});
		    if (parts[0].Length < 1 || IsAllNumbers(parts[0]))
		    {
		        return false;
		    }
		    if (parts.Length == 2)
		    {
		        parts = parts[1].Split(new[] {'.'});
		        if (parts.Length >= 2)
		        {
		            if (parts[parts.Length - 1].Length == 0 || parts[0].Length < 1 || parts[1].Length < 1 || IsNumber(parts[1]))
		            {
		                return false;
		            }
		            return true;
		        }
		        return false;
		    }
		    return false;

		}
		
		
	/// <summary>
	/// A press (0) remembers the name and sets dugmePritisnuto; a release clears it on the
	/// remembered object.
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
	
	/// <summary>
	/// Returns the name of the first object hit within 30 units of the HUD camera ray, or empty
	/// when nothing is hit or Komunikacija.Chartboost is set.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		Ray ray=HudCamera.ScreenPointToRay(tach+(Vector3.forward*(4.71f)));
		
		
		if (Physics.Raycast(ray,out hit,30.0f) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
	
}
