/*
 * Loads the current language's mini-game text file from Resources, parses it as XML and fills a
 * fixed set of on-screen text meshes from chosen child nodes, scaling each mesh by a number read
 * from that node's first attribute. The language name comes from the "jezik" player preference, so
 * the Z and X keys in Update only change that preference and then rerun PromeniJezik. Thai gets
 * its own font and material before the text is written, and Arabic strings are reshaped
 * afterwards. VratiTextCatchTheChicken reads a single node the same way for callers that need just
 * one string.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using ArabicSupport;
using UnityEngine.UI;

public class xmlParserCatchTheChicken : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
	public Material taiMaterijal;
    public TextMesh[] Tekstovi;

    TextAsset aset;

    /// <summary>
    /// Index into ImenaLok used only by the Z and X keys. It starts at 0 whatever language is
    /// stored, so the first Z press selects index 1 (Francuski).
    /// </summary>
    int brojPom = 0;

	/// <summary>
	/// Each name is both the value stored under "jezik" and the resource file name under
	/// Lokalizacija/MiniIgrice.
	/// </summary>
	private string[] ImenaLok= new string[]{ "Engleski", "Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski","Malezijski", "Indonezanski", "Tajlandski",
					      "Poljski", "Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};


    /// <summary>
    /// Child-node positions in the XML, paired by index with Tekstovi, so Tekstovi needs at least
    /// as many entries as this array holds (13).
    /// </summary>
    int[] brojkeZaTekstove = new int[] {47, 47, 48, 00, 01, 02, 3, 34, 26, 28, 27, 29, 68 }; // niz sa brojevima teksotva u zavisnosti od jezika



    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
			// Wraps forward: with 26 names, index 25 plus one becomes 0.
			if(brojPom> ImenaLok.Length-1)
            {
                brojPom = 0;
            }

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);

            PromeniJezik();
        }
        else
        if(Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
				brojPom = ImenaLok.Length - 1;
            }

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);

            PromeniJezik();
        }
    }

    void Start()
    {

        PromeniJezik();// ucitava tekstove

    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je " + jezik);
        float ScaleSizeFactor = 1;
        Vector3 SizeVektor = new Vector3(1, 1, 1);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString()); // Ucitiv fajl u xml formatu
        XmlNode parent = doc.FirstChild; // Node koji sadrzi celi xml txt polje

        // Font and material are chosen before any text is assigned to the meshes.
        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        if (jezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        for(int i=0;i< brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].text = parent.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The node's first attribute holds a scale parsed with the invariant culture, so "1.2"
            // reads as 1.2 in every locale and the mesh's local scale becomes (1.2, 1.2, 1.2).
            ScaleSizeFactor = float.Parse(parent.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            SizeVektor.x = ScaleSizeFactor;
            SizeVektor.y = ScaleSizeFactor;
            SizeVektor.z = ScaleSizeFactor;

            Tekstovi[i].transform.localScale = SizeVektor;

        }



        // Reshaping works on the text already written to the meshes, so it has to run after the
        // loop.
        if(jezik == "Arapski")
        {
            SrediArapskiObicni();
        }

    }

    private void PromeniFontZaTai()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].font = taiFont; // slucaj za thai jezik
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;

        }


    }

    private void VartiObicanFont()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

           

            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

        }


    }

    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
           
                Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);

        }
    }


	/// <summary>
	/// Reloads and parses the whole file on every call and returns the inner text of the child at
	/// position arg. Unlike PromeniJezik, it changes no font or scale.
	/// </summary>
	public string VratiTextCatchTheChicken(int arg)
	{
		float ScaleSizeFactor = 1;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");


		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString()); // Ucitiv fajl u xml formatu
		XmlNode parent = doc.FirstChild; // Node koji sadrzi celi xml txt polje



		string tekst=  parent.ChildNodes[arg].InnerText; // ovde se oznacava koji deo teksta se cita trenutno

		if(jezik == "Arapski")
		{
			tekst = ArabicFixer.Fix(tekst);
		}


		return tekst;
	}




}
