/*
 * Localises this scene's TextMesh labels from an XML file in Resources under
 * Lokalizacija/MiniIgrice. The file is named after the language saved under jezik, which defaults
 * to Engleski. PromeniJezik picks the fonts, fills each label from a chosen child node and scales
 * it by that node's first attribute, then adjusts Arabic text. Z and X cycle through ImenaLok and
 * reload.
 */
using UnityEngine;
using System.Xml;

public class xmlSnake : MonoBehaviour {


    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;
    /// <summary>
    /// Tekstovi[i] reads child node brojkeZaTekstove[i], for example Tekstovi[0] takes node 26 and
    /// Tekstovi[10] takes node 68, so Tekstovi needs at least 11 entries.
    /// </summary>
    int[] brojkeZaTekstove = new int[] { 26, 27, 28, 29, 30, 1, 2, 3, 0, 8,68 };
    
    string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };

    TextAsset aset;
    /// <summary>
    /// Starts at 0 whatever language is saved, so the first Z press selects Francuski.
    /// </summary>
    int brojPom;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {

            brojPom++;

            // Wraps past the last of the 26 names back to Engleski, and X wraps from 0 to the last
            // name.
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



        string imeLok = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je "+imeLok);
        float velicinaLok = 1.0f;
        Vector3 temp = new Vector3(1.0f, 1.0f, 1.0f);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + imeLok);
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver stops the document from fetching external resources such as DTDs.
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(aset.ToString());

        XmlNode igra = xmlDoc.FirstChild;

        if (imeLok == "Tajlandski")
        {

            PromeniFontZaTai();


        }
        else
        {


            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].text = igra.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Parsed with the invariant culture so a value like 0.8 reads the same under every
            // device locale; it scales all three axes equally.
            velicinaLok = float.Parse(igra.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            temp.x = velicinaLok;
            temp.y = velicinaLok;
            temp.z = velicinaLok;

            Tekstovi[i].transform.localScale = temp;
        }


        // Runs after the texts are set because ArabicFixer rewrites the text already assigned.
        if (imeLok == "Arapski")
        {
            
            SrediArapskiObicni();
        }

        if (imeLok == "Ruski")
        {

            SrediRuski();
        }
        else {

            SrediOstalo();
            
        }

        
    }

    void PromeniFontZaTai()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;



        }
    }

    void VartiObicanFont()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;



        }

    }

    void SrediArapskiObicni()
    {


        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }


    }

    void SrediRuski()
    {

    }

    void SrediOstalo() { 

    }
}
