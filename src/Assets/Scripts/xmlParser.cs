/*
 * Fills the interface text meshes from the XML file for the language saved under the "jezik"
 * PlayerPrefs key, which defaults to "Engleski". PromeniJezik loads that file from Resources and
 * picks the font for the language. It then copies each mapped node's text and size, reshapes
 * Arabic text, and finally has the xmlParserSubscribe component on the same object update its own
 * texts. It runs on every enable and whenever the Z key steps to the next language. The Vrati
 * helpers each reload a file and return a single value.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlParser : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;


	public TextMesh[] Tekstovi;

	private TextAsset aset;
	private int brojPom = 0;


	private bool BioTaiJezik = false;

	/// <summary>
	/// Entry i is the index of the root child node shown by Tekstovi[i]; a repeated value shows one
	/// string in several places. Tekstovi needs at least as many elements as this table, because
	/// every loop runs over the table's length.
	/// </summary>
	private int[] brojkeZaTekstove = new int [] {
		0, 1, 0, 1, 0, 1, 0, 1, 0, 1,
		2, 3, 4, 5, 6, 7, 8, 9, 10, 11,
		12, 13, 14, 15, 16, 17, 18, 144, 20, 21,
		29, 22, 24, 25, 26, 27, 28, 29, 30, 31,
		32, 33, 34, 35, 36, 37, 38, 39, 20, 21,
		40, 20, 21, 41, 42, 43, 44, 45, 46, 46,
		47, 48, 49, 50, 51, 52, 53, 54, 55, 56,
		57, 58, 58, 59, 60, 61, 62, 63, 64, 65,
		65, 66, 66, 67, 67, 68, 68, 69, 70, 70,
		71, 72, 73, 74, 75, 76, 77, 78, 79, 80,
		81, 82, 83, 84, 84, 85, 86, 87, 88, 89,
		90, 91, 92, 93, 94, 95, 96, 97, 98, 98,
		98, 98, 98, 98, 98, 98, 98, 98, 99, 100,
		100, 101, 101, 102, 102, 103, 103, 104, 105, 106,
		107, 108, 109, 110, 111, 112, 112, 113, 113, 65,
		65, 66, 66, 114, 114, 115, 115, 116, 116, 116,
		116, 116, 116, 116, 116, 116, 116, 117, 117, 118,
		65, 65, 66, 66, 119, 119, 119, 119, 119, 119,
		124, 124, 125, 99, 98, 140, 141, 142, 24, 159,
		126, 126, 141, 23, 160, 120, 158, 30, 169, 170,
		152, 154, 157, 151, 32, 32, 152, 154, 157, 151,
		32, 32, 98
	};

	/// <summary>
	/// These names double as resource file names under the Lokalizacija folders and set the order
	/// the Z key steps through, wrapping from the last back to the first.
	/// </summary>
	private string[] ImenaLok = new string[] {"Engleski", "Francuski","Spanski", "Ruski", "Portugalski", 
		"Nemacki", "Arapski","Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", 
		"Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };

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

	void OnEnable(){

		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			if( brojkeZaTekstove[i] == 125){
				Debug.Log("Broje je: " + i);
			}
		}
		
		PromeniJezik();
	}


	public void PromeniJezik(){
		
		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		Debug.Log("*************************** Jezik je *************************** " + imeLokacije);

		float velicina = 1.0f;
		Vector3 noviScale = new Vector3(1,1,1);

		// If the file is missing, the cast yields null and the following ToString call throws, so
		// every language name needs a matching TextAsset.
		aset = Resources.Load("Lokalizacija/Interfejs/"+imeLokacije) as TextAsset;

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());

		// FirstChild is used as the root element, so the file must begin directly with that
		// element and not with an XML declaration or a comment.
		XmlNode rootNode = doc.FirstChild;
		
		if (imeLokacije == "Tajlandski") 
		{
			PromeniFontZaTai ();
			BioTaiJezik = true;
		}
		else if (imeLokacije != "Tajlandski") 
		{
			VartiObicanFont ();
		}

		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi [i].text = (rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText);
			
			// The node's first attribute holds its size. Parsing with the invariant culture keeps
			// "0.8" valid on devices that use comma decimals, and the value becomes a uniform
			// scale of (0.8, 0.8, 0.8).
			velicina = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture );

			noviScale.x = velicina;
			noviScale.y = velicina;
			noviScale.z = velicina;

			Tekstovi[i].transform.localScale = noviScale;


		}

		// Reshaping runs after all strings are assigned, because it rewrites the text already on
		// each mesh.
		if (imeLokacije == "Arapski") 
		{
			SrediArapskiObicni();
		}

		// Requires an xmlParserSubscribe component on this same GameObject.
		gameObject.GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe ();


	}

	private void PromeniFontZaTai ()
	{
		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	private void VartiObicanFont ()
	{
		for (int i =0; i<brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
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

	/// <summary>
	/// Maps arg through the table to a node and returns that node's size attribute, reloading the
	/// interface file on every call.
	/// </summary>
	public float VratiVelicinu (int arg)
	{
		float velicina = 1.0f;

		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = Resources.Load("Lokalizacija/Interfejs/"+imeLokacije) as TextAsset;
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());
		
		XmlNode rootNode = doc.FirstChild;

		velicina = float.Parse(rootNode.ChildNodes[ brojkeZaTekstove[arg ] ].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);

		string detektujTekst = rootNode.ChildNodes[arg].InnerText;

		Debug.Log ("Tekst je " + detektujTekst);

		return velicina;
	}

	/// <summary>
	/// Reads from the item-names file and uses arg as a direct node index, without the mapping
	/// table; Arabic text is reshaped before it is returned.
	/// </summary>
	public string VratiMiTekst (int arg)
	{
		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = Resources.Load("Lokalizacija/ImenaItema/"+imeLokacije) as TextAsset;
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());
		
		XmlNode rootNode = doc.FirstChild;

		string tekst = rootNode.ChildNodes[arg].InnerText;

		if(imeLokacije == "Arapski")
		{
			tekst = ArabicFixer.Fix(tekst);
		}

		return tekst;
	}

	/// <summary>
	/// Works like VratiMiTekst but reads the interface file, again using arg as a direct node
	/// index.
	/// </summary>
	public string VratiMiTekst2 (int arg)
	{
		string imeLokacije =  PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = Resources.Load("Lokalizacija/Interfejs/"+imeLokacije) as TextAsset;
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString());
		
		XmlNode rootNode = doc.FirstChild;
		
		string tekst = rootNode.ChildNodes[arg].InnerText;
		
		if(imeLokacije == "Arapski")
		{
			tekst = ArabicFixer.Fix(tekst);
		}
		
		return tekst;
	}

}
