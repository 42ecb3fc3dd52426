/*
 * Loads an XML text resource named by the "jezik" player preference and copies chosen child nodes
 * into an array of TextMesh labels, scaling each label by that node's first attribute. It runs on
 * enable and again each time Z is released, which steps to the next language name. Thai swaps in
 * another font and moves labels down, and leaving Thai moves them back, with BioTaiJezik recording
 * which state the labels are in. Input placeholders take nodes 1 and 2, and Arabic text is
 * reshaped with ArabicFixer last.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserSubscribe : MonoBehaviour {
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;
	
	public TextMesh[] Tekstovi;

	private TextAsset aset;	

	/// <summary>
	/// Each entry is a child index under the root node, paired by position with Tekstovi, so
	/// Tekstovi needs at least 12 elements.
	/// </summary>
	private int [] brojkeZaTekstove = {9,11,11,4,12,14,6,5,15,10,10,3};
	private string [] ImenaLok = {"Engleski", "Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski"};

	public InputField nameTXT;
	public InputField emailTXT;

	private bool BioTaiJezik;


	private int brojPom;
	void Update(){
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;
			// After the 20th name the index wraps to 0.
			if (brojPom > ImenaLok.Length-1) {
				brojPom = 0;			
			}
			PlayerPrefs.SetString("jezik" , ImenaLok[brojPom]);
			PromeniJezikSubscribe();
		}
	}


	void OnEnable(){
		PromeniJezikSubscribe ();
	}

	public void PromeniJezikSubscribe()
	{

		string pom = PlayerPrefs.GetString("jezik" , "Engleski");
		
		Debug.Log("*************************** Jezik je *************************** "+pom );
		
		float f= 1;
		
		Vector3 v = new Vector3(1,1,1);
		

		aset = (TextAsset) Resources.Load ("Lokalizacija/Subscription/" + pom);
		
		XmlDocument test1 = new XmlDocument();
		test1.XmlResolver = null;
		
		test1.LoadXml(aset.ToString());
		
		
		// All texts are read from the document's first node, so the resource must begin with the
		// element that holds the entries.
		XmlNode node = test1.FirstChild;

		
		
		// The flag stops a second Thai load in a row from shifting the labels down twice.
		if (pom == "Tajlandski" && !BioTaiJezik) {
			PromeniFontZaTai();
			BioTaiJezik = true;
		}

		else if (pom != "Tajlandski") {
			VartiObicanFont();
		}

		for (int i=0; i < brojkeZaTekstove.Length ; i++) {

			Tekstovi [i].text = node.ChildNodes [brojkeZaTekstove [i]].InnerText;


			// Invariant culture makes "0.8" parse the same on any device locale; 0.8 gives a
			// uniform scale of (0.8, 0.8, 0.8).
			f= float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			v.x = f;
			v.y = f;
			v.z = f;
			
			Tekstovi [i].transform.localScale = v;


		}

		if (nameTXT != null) {
			nameTXT.placeholder.GetComponent<Text>().text = node.ChildNodes[1].InnerText;
		}
		if (emailTXT != null) {
			emailTXT.placeholder.GetComponent<Text>().text = node.ChildNodes[2].InnerText;
		}

		// This runs after the texts are set because it rewrites Tekstovi in place; the
		// placeholders are left as loaded.
		if (pom == "Arapski") {
			SrediArapskiObicni();			
		}
		
		
	}

	private void PromeniFontZaTai(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			Tekstovi[i].font = taiFont;
			
			Tekstovi[i].GetComponent<MeshRenderer>().material = taiMaterijal;


			float f1 = 0;

			if (i == 0 || i == 1 || i == 2 || i == 8) {
				f1 = 0.2f;			
			}

			else if (i == 9 || i == 10) {
				f1 = 0.6f;			
			}


			else {
				f1 = 0.4f;
			}

			// Offsets by index: 0, 1, 2 and 8 move 0.2; 9 and 10 move 0.6; the rest move 0.4.
			// VartiObicanFont adds the same amounts back.
			Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - f1, Tekstovi[i].transform.position.z);

			
		}	
	}

	private void VartiObicanFont(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			Tekstovi[i].font = ObicanFont;
			
			Tekstovi[i].GetComponent<MeshRenderer>().material = ObicanFontMaterijal;

			// The upward shift happens only when the labels were moved down for Thai, so they end
			// at their first height.
			if (BioTaiJezik) {
				float f1 = 0;
				
				if (i == 0 || i == 1 || i == 2 || i == 8) {
					f1 = 0.2f;			
				}
				
				else if (i == 9 || i == 10) {
					f1 = 0.6f;			
				}
				
				
				else {
					f1 = 0.4f;
				}
				
				Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + f1, Tekstovi[i].transform.position.z);

			}


			
		}

		if (BioTaiJezik) {
			BioTaiJezik = false;

		}


	}

	private void SrediArapskiObicni(){
		for (int i=0; i < brojkeZaTekstove.Length ; i++) {
			
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);

		}
	}

	
}
