/*
 * Applies localized interface texts to a reorderable list of TextMesh entries, each pointing at a
 * child index of the root node of an XML file in Resources. ChangeLanguage stores the language
 * name in PlayerPrefs, loads the file, reads every node's text and scale, and writes them into
 * each entry's TextMesh. It uses the Thai font for Tajlandski and the Arabic fixer for Arapski.
 * Start, OnEnable, RefreshLanguage and ChangeLanguageByIndex all call ChangeLanguage with
 * "Kineski", and VratiVelicinu reads its scale from the same file.
 */
using UnityEngine;
using System.Xml;
using System;
using Malee;
using UnityEngine.SocialPlatforms;
using ArabicSupport;
using System.Globalization;

public class uniqueLocalization : MonoBehaviour
{
    [System.Serializable]
    public class TextElementList : ReorderableArray<Texts>
    {

    }
    /// <summary>
    /// One text on screen: the TextMesh transform, the XML child index for its text, and its scale
    /// and position before localization.
    /// </summary>
    [System.Serializable]
    public class Texts
    {
        public Transform textTransform;
        public int xmlIndex;
        public string description = "";
        [HideInInspector]
        public float textScale = 1f;
        [HideInInspector]
        public Vector3 basicScale = new Vector3(1, 1, 1);
        [HideInInspector]
        public Vector3 basicPos = new Vector3(0, 0, 0);

    }
    int counter;
    /// <summary>
    /// Base scales are captured on the first ChangeLanguage only, so later calls scale from the
    /// original size instead of compounding.
    /// </summary>
    bool basicPosAndScalesSet = false;

    public Font StandardFont;
    public Font thaiFont;
    public Material StandardFontMat;
    public Material ThaiMat;
    [Reorderable]
    public TextElementList texts;
    private string[] languages = {"Kineski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski",
												"Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
												"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski",
												"Madjarski", "Rumunski"
        };
    private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
    private static string pathToLocalizationFileItems = "Lokalizacija/ImenaItema/";
    private static string pathToLocalizationFileSubscription = "Lokalizacija/Subscription/";
    private static string pathToLocalizationFileNotifications = "Lokalizacija/Notifikacije/";
    // Use this for initialization
    void Start()
    {
        RefreshLanguage();
    }
    void OnEnable()
    {
        RefreshLanguage();
    }
    public void RefreshLanguage()
    {
        Debug.Log("zapamceni jezik je : " + PlayerPrefs.GetString("language", "Engleski"));
        ChangeLanguage("Kineski");
    }
    public void ChangeLanguageByIndex(int index)
    {
        // Only stores the index in PlayerPrefs; the language that gets loaded does not depend on
        // it.
        PlayerPrefs.SetInt("setovan_indeks_jezik_a", index);
        ChangeLanguage("Kineski");
    }
    public float VratiVelicinu(int index)
    {
        TextAsset aset;
        string tempLanguage = "Kineski";
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + tempLanguage);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode first = doc.FirstChild;
        // Returns the first attribute of the given child, parsed with the invariant culture; the
        // index must be below the child count.
        return float.Parse(first.ChildNodes[index].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
    }
    public void ChangeLanguage(string language)
    {
        // Outside loaded level 1, an xmlParserSubscribe on the first child is refreshed as well.
        if (Application.loadedLevel != 1)
        {
            if (transform.childCount > 0)
            {
                if (transform.GetChild(0).GetComponent<xmlParserSubscribe>() != null)
                {
                    transform.GetChild(0).GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();
                }
            }
        }
        Debug.Log("Jezik je : " + language);
        PlayerPrefs.SetString("language", language);
        PlayerPrefs.SetString("jezik", language);
        TextAsset aset;
        aset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode first = doc.FirstChild;
        // The buffers are sized to the root's child count, so every xmlIndex must be below it.
        string[] tempText = new string[doc.FirstChild.ChildNodes.Count];
        float[] tempTextScale = new float[doc.FirstChild.ChildNodes.Count];
        // basicPos is re-read from the current local position on every call.
        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i].textTransform != null)
                texts[i].basicPos = texts[i].textTransform.localPosition;
        }

        if (!basicPosAndScalesSet)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i].textTransform != null)
                    texts[i].basicScale = texts[i].textTransform.localScale;

            }
            basicPosAndScalesSet = true;

        }
        for (int i = 0; i < tempText.Length; i++)
        {
            tempText[i] = first.ChildNodes[i].InnerText;
            tempTextScale[i] = float.Parse(first.ChildNodes[i].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
        }

        // Entries 104 to 111 have their line breaks replaced by spaces, so the file needs at least
        // 112 nodes or this throws IndexOutOfRangeException.
        for (int i = 104; i < 112; i++)
        {
            tempText[i] = tempText[i].Replace("\n", " ");
        }
        for (int i = 0; i < texts.Length; i++)
        {
            // Entries without a transform are skipped, and each remaining one needs a TextMesh
            // component.
            if (texts[i].textTransform == null)
                continue;
            if (language == "Tajlandski")
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
            }
            else
            {
                texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont; ;
                texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
            }
            texts[i].textTransform.GetComponent<TextMesh>().text = tempText[texts[i].xmlIndex];
            texts[i].textScale = tempTextScale[texts[i].xmlIndex];
            // Example: a basic scale of (2,2,2) and a node scale of 0.8 give (1.6,1.6,1.6) on
            // every call, because basicScale is not overwritten after the first.
            texts[i].textTransform.localScale = new Vector3(texts[i].basicScale.x * texts[i].textScale, texts[i].basicScale.y * texts[i].textScale, texts[i].basicScale.z * texts[i].textScale);

            if (language == "Arapski")
            {
                texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
            }
        }
    }
}
