/*
 * Localizes six first-scene text meshes from the same interface XML files, using the language
 * stored under "jezik". PromeniJezik runs on enable and after the Z key cycles the language. It
 * switches fonts, sets each mapped node's text and scale, and reshapes Arabic text. Thai text is
 * also moved down 0.5 units, and BioTaiJezik records that the shift is in place so it is applied
 * and undone only once.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserPrvaScena : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh [] Tekstovi;

	/// <summary>
	/// Tekstovi[i] shows the root child at index brojkeZaTekstove[i], so Tekstovi needs at least
	/// six elements.
	/// </summary>
	private int[] brojkeZaTekstove = new int [] {
		121, 122, 54, 123, 114, 34
	};

	private TextAsset aset;
	private int brojPom = 0;

	private string[] ImenaLok = new string[] {"Engleski", "Francuski","Spanski", "Ruski", "Portugalski", 
		"Nemacki", "Arapski","Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", 
		"Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };

	private bool BioTaiJezik = false;

	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Z)) 
		{
			brojPom++;
			if(brojPom > ImenaLok.Length-1){
				brojPom = 0;
			}
			
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom] );
			PromeniJezik();
			
		}
	}

	void OnEnable ()
	{
		PromeniJezik ();
	}

	private void StampajTekst ()
	{
		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = Resources.Load("Lokalizacija/MiniIgrice/"+imeLokacije) as TextAsset;

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());

		XmlNode rootNode = doc.FirstChild;

		string sveUnovo = string.Empty;

		for (int i = 0;i < rootNode.ChildNodes.Count; i++) 
		{
			sveUnovo += rootNode.ChildNodes[i].InnerText + "\n";
		}

		Debug.Log ( sveUnovo );

	}

	public void PromeniJezik(){
		
		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("*************************** Jezik je *************************** " + imeLokacije);
		
		float velicina = 1.0f;
		Vector3 noviScale = new Vector3(1,1,1);
		
		aset = Resources.Load("Lokalizacija/Interfejs/"+imeLokacije) as TextAsset;
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());
		
		XmlNode rootNode = doc.FirstChild;
		
		// PromeniFontZaTai reads BioTaiJezik before this line sets it to true, so the shift
		// happens only on entering Thai. Example: a text at y 2.0 moves to 1.5, stays at 1.5 on a
		// repeated Thai call, and returns to 2.0 when another language is chosen.
		if (imeLokacije == "Tajlandski") 
		{
			PromeniFontZaTai ();
			BioTaiJezik = true;
		}
		else if (imeLokacije != "Tajlandski") 
		{
			VartiObicanFont ();
		}

		for (int i =0; i< brojkeZaTekstove.Length; i++)
		{
			Tekstovi [i].text = (rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText);
			
			// The size comes from the node's first attribute and is parsed with the invariant
			// culture, so a dot decimal works in any locale.
			velicina = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture );
			
			noviScale.x = velicina;
			noviScale.y = velicina;
			noviScale.z = velicina;
			
			Tekstovi[i].transform.localScale = noviScale;
			
			
		}
		
		if (imeLokacije == "Arapski") 
		{
			SrediArapskiObicni();
		}

	}

	private void PromeniFontZaTai ()
	{
		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;

			if(!BioTaiJezik)
			{
				Tekstovi[i].transform.position = new Vector3( Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - 0.5f, Tekstovi[i].transform.position.z);
			}
		}
	}
	
	/// <summary>
	/// Undoes the 0.5 shift only while the Thai offset is in place, then clears the flag so it
	/// cannot be undone twice.
	/// </summary>
	private void VartiObicanFont ()
	{
		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			
			if(BioTaiJezik)
			{
				Tekstovi[i].transform.position = new Vector3( Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + 0.5f, Tekstovi[i].transform.position.z);
			}
		}
		
		if(BioTaiJezik)
		{
			BioTaiJezik = false;
		}
	}

	private void SrediArapskiObicni()
	{
		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
