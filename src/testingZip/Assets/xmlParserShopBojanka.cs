/*
 * Localizes a fixed set of TextMeshes from a per-language XML resource. PromeniJezik reads "jezik"
 * (default "Engleski") and loads "Lokalizacija/MiniIgrice/<language>". It swaps fonts for
 * Tajlandski, then copies each chosen node's text and first-attribute scale into Tekstovi, and
 * runs ArabicFixer for Arapski. VratiMiTekstBojanka and VratiMiVelicinu reload the same file to
 * return one node's text or scale. The Z and X keys cycle through the saved language.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlParserShopBojanka : MonoBehaviour
{

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    /// <summary>
    /// Child-node indices of the root: element i fills Tekstovi[i], so Tekstovi needs at least
    /// seven entries. Entries 0 and 1 both read node 100.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] {100, 100,  88, 90, 92, 93, 94};

    private TextAsset aset;

    /// <summary>
    /// Order used by Z/X cycling. Each name is also a resource file name, since the stored value
    /// goes into the load path.
    /// </summary>
    string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };

    /// <summary>
    /// Starts at 0 whatever language is saved, so the first Z press selects Francuski.
    /// </summary>
    int brojPom = 0;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            // Wraps around: Z after Rumunski (index 25) returns to Engleski, and X from Engleski
            // goes to Rumunski.
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
    void Start()
    {
        PromeniJezik();
    }

    public void PromeniJezik()
    {


        string JezikKojiJePodesen = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + JezikKojiJePodesen);
        float vel = 1f;
        Vector3 skorul = new Vector3(1f, 1f, 1f);

                // A TextAsset must exist for every name stored in "jezik"; otherwise aset is null
                // and aset.ToString() throws.
                aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + JezikKojiJePodesen);

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        // The file must begin with its root element, since an XML declaration would be FirstChild.
        // ChildNodes counts every child node, so comments in the file shift the indices.
        XmlNode node = doc.FirstChild;

        // Fonts and materials are switched before the texts are set. Every language other than
        // Tajlandski gets the normal font back.
        if (JezikKojiJePodesen == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (JezikKojiJePodesen != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
			if (Tekstovi[i] != null) {
				Tekstovi [i].text = node.ChildNodes [brojkeZaTekstove [i]].InnerText.ToString ();
				
				// The first attribute is parsed with the invariant culture, so "0.8" reads the
				// same on devices that use a comma decimal separator. It becomes a uniform scale
				// of (0.8, 0.8, 0.8).
				vel = float.Parse (node.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);
				skorul.x = vel;
				skorul.y = vel;
				skorul.z = vel;
				
				Tekstovi [i].transform.localScale = skorul;

			} 


            
        }

		// The fix runs after all texts are reloaded, so each string is fixed once per call.
		if (JezikKojiJePodesen == "Arapski")
        {
            SrediArapskiObicni();
        }
    }


    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            if (Tekstovi[i] != null)
            {
                Tekstovi[i].font = taiFont;


                Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            }
        }


    }


    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            if (Tekstovi[i] != null)
            {
                Tekstovi[i].font = ObicanFont;


                Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            }
        }


    }


    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            if (Tekstovi[i] != null)
            {
                Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
            }
        }
     
    }



    /// <summary>
    /// Parses the whole file on every call. arg is a child-node index, as in brojkeZaTekstove, and
    /// Arabic text is fixed before it is returned.
    /// </summary>
    public string VratiMiTekstBojanka(int arg)
    {
        float vel = 1f;
        string JezikKojiJePodesen = PlayerPrefs.GetString("jezik", "Engleski");

                aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + JezikKojiJePodesen);


        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode node = doc.FirstChild;

        string tekstVracen = node.ChildNodes[arg].InnerText.ToString();

        if (JezikKojiJePodesen == "Arapski")
        {
            tekstVracen = ArabicFixer.Fix(tekstVracen);
        }

        return tekstVracen;

    }



    /// <summary>
    /// Returns the first attribute of child node arg as a float, parsed with the invariant culture.
    /// </summary>
    public float VratiMiVelicinu(int arg)
    {
        float vel = 1f;
        string JezikKojiJePodesen = PlayerPrefs.GetString("jezik", "Engleski");

                aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + JezikKojiJePodesen);


        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());

        XmlNode node = doc.FirstChild;

        vel = float.Parse(node.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);



        return vel;

    }

}
