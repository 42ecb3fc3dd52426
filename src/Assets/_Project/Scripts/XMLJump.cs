/*
 * Localizes the screen's text meshes. It loads the XML named after the saved language from
 * Resources and copies selected child nodes of the root into Tekstovi, scaling each mesh by a
 * per-node factor. Thai and other languages get different fonts, and Arabic text is reshaped last.
 * Z and X cycle through the languages and save the choice.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class XMLJump : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;
	TextAsset aset;
	/// <summary>
	/// These entries map Tekstovi slots to child node positions, so Tekstovi[4] takes node 9.
	/// Tekstovi must have at least 14 entries.
	/// </summary>
	int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 9, 10, 11, 12, 26, 27, 28, 29, 34, 68 };

	string[] ImenaLok = new string[] {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki",
	"Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski",
	"Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski",
	"Koreanski", "Madjarski", "Rumunski"};

	/// <summary>
	/// Starts at 0 whatever language is saved, so the first Z press always goes to Francuski.
	/// </summary>
	int brojPom;

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			// The index wraps at both ends: Z past the last entry returns to 0, and X below 0 goes
			// to the last entry.
			if(brojPom>ImenaLok.Length-1)
				brojPom = 0;
			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);
			PromeniJezik();
        }
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			if(brojPom<0)
				brojPom = ImenaLok.Length - 1;
			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);
			PromeniJezik();
        }
	}

	// Use this for initialization
	void Start () {
		PromeniJezik ();
	}

	void PromeniJezik()
	{
		// Defaults to Engleski when nothing is saved, and the resource file must use the same
		// name.
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");

        float pom=1;
        Vector3 myScale = new Vector3(1, 1, 1);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+ jezik);
		XmlDocument docFajl = new XmlDocument();
		// A null resolver means no external DTDs or entities are fetched during parsing.
		docFajl.XmlResolver = null;
		docFajl.LoadXml(aset.ToString());
		// The root element must be the first node, so the resource must not start with a
		// declaration or comment.
		XmlNode cvorGlavni = docFajl.FirstChild;
		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (jezik != "Tajlandski") {
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
            Tekstovi[i].text = cvorGlavni.ChildNodes[brojkeZaTekstove[i]].InnerText;

            // The first attribute of each node holds its scale. With InvariantCulture, "1.2"
            // parses the same on every device locale and becomes a uniform scale of (1.2, 1.2,
            // 1.2).
            pom = float.Parse(cvorGlavni.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            myScale.x = pom;
            myScale.y = pom;
            myScale.z = pom;

            Tekstovi[i].transform.localScale = myScale;
		}

            // This runs after the texts are assigned, so it reshapes the loaded strings in place.
            if (jezik == "Arapski")
		{
			SrediArapskiObicni();
		}
	}

	void PromeniFontZaTai()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = taiMaterijal;
		}
	}

	void VartiObicanFont()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer> ().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}
}
