/*
 * Loads the tutorial's interface texts in the language stored under "jezik" and applies them to a
 * fixed set of TextMesh objects. PromeniJezik reads an XML file from Resources, takes the root's
 * child nodes listed in brojkeZaTekstove, and sets each text and its uniform scale. The Thai font
 * path moves the texts down by 0.4 units and the normal font path moves them back up, so switching
 * into and out of Thai cancels out. Pressing Z cycles through the language names.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
using System.Globalization;

public class xmlParserTut : MonoBehaviour
{
    public Font ObicanFont;

    public Material ObicanFontMaterijal;
    public Font taiFont;

    public Material taiMaterijal;

    public TextMesh[] Tekstovi;
    private TextAsset aset;
    /// <summary>
    /// Entry j is the XML child index for Tekstovi[j], so Tekstovi needs at least 16 elements.
    /// </summary>
    private int[] brojkeZaTekstove = { 128, 129, 130, 131, 132, 133, 134, 135, 143, 137, 136, 139, 139, 66, 66, 138 };
    private string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };
    private int brojPom;
    /// <summary>
    /// True while the texts sit in their Thai-shifted position, so the 0.4 shift is applied only
    /// once per switch.
    /// </summary>
    private bool BioTaiJezik;

    void OnEnable()
    {
        PromeniJezik();
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            // Wraps from the last of the 20 names back to the first.
            if (brojPom > ImenaLok.Length - 1)
                brojPom = 0;
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
    public void PromeniJezik()
    {
        string jez = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je " + jez);
        float pom = 1;
        Vector3 pomV = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jez);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode first = doc.FirstChild;

        if (jez == "Tajlandski")
        {
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (jez != "Tajlandski")
        {
            VartiObicanFont();
        }
        for (int j = 0; j < brojkeZaTekstove.Length; j++)
        {
            Tekstovi[j].text = first.ChildNodes[brojkeZaTekstove[j]].InnerText;
            // The first attribute of each node holds the scale, parsed with the invariant culture
            // so that "0.8" reads the same under any device locale.
            pom = float.Parse(first.ChildNodes[brojkeZaTekstove[j]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            pomV.x = pom;
            pomV.y = pom;
            pomV.z = pom;
            Tekstovi[j].transform.localScale = pomV;
        }
        if (jez == "Arapski")
        {
            SrediArapskiObicni();
        }
    }
    private void PromeniFontZaTai()
    {
        for (int j = 0; j < brojkeZaTekstove.Length; j++)
        {
            Tekstovi[j].font = taiFont;
            Tekstovi[j].GetComponent<Renderer>().material = taiMaterijal;
            // Example: switching from Engleski to Tajlandski moves each text from y to y - 0.4; a
            // second Thai load leaves it there because the flag was set after the first.
            if (!BioTaiJezik)
                Tekstovi[j].transform.position = new Vector3(Tekstovi[j].transform.position.x, Tekstovi[j].transform.position.y - 0.4f, Tekstovi[j].transform.position.z);
        }
    }
    private void VartiObicanFont()
    {
        for (int j = 0; j < brojkeZaTekstove.Length; j++)
        {
            Tekstovi[j].font = ObicanFont;
            Tekstovi[j].GetComponent<Renderer>().material = ObicanFontMaterijal;
            if (BioTaiJezik)
                Tekstovi[j].transform.position = new Vector3(Tekstovi[j].transform.position.x, Tekstovi[j].transform.position.y+0.4F, Tekstovi[j].transform.position.z);
        }
        if (BioTaiJezik)
            BioTaiJezik = false;
    }
    private void SrediArapskiObicni()
    {
        for (int j = 0; j < brojkeZaTekstove.Length; j++)
        {
            // Runs after the texts are set, so it reshapes the Arabic strings already placed.
            Tekstovi[j].text = ArabicFixer.Fix(Tekstovi[j].text);
        }
    }
}
