/*
 * Loads interface strings from an XML TextAsset in Resources under "Lokalizacija/Interfejs/". Each
 * child node of the root holds one string, indexed by position, with a numeric first attribute
 * used as a scale. ChangeLanguage saves the language name and writes each configured entry's
 * string and scale into its TextMesh. It also switches font and material for Thai, reshapes
 * Arabic, and then fills LevelKontroler's static size and level labels. Every call made inside
 * this class passes "Kineski", and the static and lookup helpers hard-code it. Each lookup reloads
 * and reparses the whole file.
 */
using UnityEngine;
using Malee;
using System;
using System.Xml;
using ArabicSupport;

public class Localization : MonoBehaviour
{
	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts> { }

	int counter;

	bool basicPosAndScalesSet = false;

	public Font StandardFont;
	public Font thaiFont;
	public Material StandardFontMat;
	public Material ThaiMat;

	[Reorderable]
	public TextElementList texts;

	/// <summary>
	/// ChangeLanguageECL maps names to indices through their position here. "Kineski" appears
	/// twice, so a match on it gives index 0.
	/// </summary>
	string[] languages = new string[]{
		"Kineski",
		"Francuski",
		"Spanski",
		"Ruski",
		"Portugalski",
		"Nemacki",
		"Arapski",
		"Holandski",
		"Turski",
		"Danski",
		"Italijanski",
		"Vijetnamski",
		"Malezijski",
		"Indonezanski",
		"Tajlandski",
		"Poljski",
		"Srpski",
		"Hrvatski",
		"Kineski",
		"Norveski",
		"Svedski",
		"Japanski",
		"Ceski",
		"Koreanski",
		"Madjarski",
		"Rumunski"
	};

	/// <summary>
	/// The local language is fixed, so this branch picks the standard font and material.
	/// </summary>
	public void SrediFontNaMesh(TextMesh textPom){

		string language = "Kineski";
		if(language == "Tajlandski"){
			textPom.font = thaiFont;
			textPom.GetComponent<Renderer>().material = ThaiMat;
		} else {
			textPom.font = StandardFont;
			textPom.GetComponent<Renderer>().material = StandardFontMat;
		}
	}

	void Start(){
		RefreshLanguage();
	}

	public void RefreshLanguage(){
		Debug.Log("zapamceni jezik je : "+ PlayerPrefs.GetString("language","Kineski"));
		ChangeLanguage("Kineski");
	}

	public void ChangeLanguageByIndex(int index){
		PlayerPrefs.SetInt("setovan_indeks_jezik_a",index);
		ChangeLanguage("Kineski");
	}

	public void ChangeLanguageECL(string language){
		// This runs only once per install, because the "language_eclipse" key is set before
		// matching. A name not in the list stores index 0.
		if (!PlayerPrefs.HasKey ("language_eclipse")) {
			bool startsWithSys = false;
			PlayerPrefs.SetInt ("language_eclipse", 1);
			for (int i = 0; i < languages.Length; i++) {
				if (languages [i] == language) {
					ChangeLanguageByIndex (i);
					startsWithSys = true;
					break;
				}
			}
			if (!startsWithSys) {
				ChangeLanguageByIndex (0);
			}
		}
	}

	static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
	static string pathToLocalizationFileItems = "Lokalizacija/ImenaItema/";
	static string pathToLocalizationFileSubscription = "Lokalizacija/Subscription/";
	static string pathToLocalizationFileNotifications = "Lokalizacija/Notifikacije/";

	public static string getTextSpecial(){
		int specialIndex = 0;
		TextAsset database;
		string language = "Kineski";
		database = (TextAsset) (Resources.Load (pathToLocalizationFile+language));// radi
		XmlDocument doc = new XmlDocument();
		doc.LoadXml (database.ToString());
		XmlNode root = doc.FirstChild;
		// Reads child node 150; getTextSpecial2 reads node 149.
		return root.ChildNodes [150 + specialIndex].InnerText;
	}
	public static string getTextSpecial2(){
		int specialIndex = 0;
		TextAsset database;
		string language = "Kineski";
		database = (TextAsset) (Resources.Load (pathToLocalizationFile+language));// radi
		XmlDocument doc = new XmlDocument();
		doc.LoadXml (database.ToString());
		XmlNode root = doc.FirstChild;
		return root.ChildNodes [150 + specialIndex - 1].InnerText;
	}

	/// <summary>
	/// Parses the file on every call, so SetStaticStrings parses it seven times.
	/// </summary>
	public string GetText2(int index)
	{
		TextAsset database;
		string language = "Kineski";
		database = (TextAsset)(Resources.Load(pathToLocalizationFile + language));// radi
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(database.ToString());
		XmlNode root = doc.FirstChild;
		if (language == "Arapski") {
			return ArabicFixer.Fix(root.ChildNodes[index].InnerText);
		}
		return root.ChildNodes[index].InnerText;
	}

	public float VratiVelicinu(int index){
		TextAsset database;
		string language = "Kineski";
		database = (TextAsset)(Resources.Load(pathToLocalizationFile + language));// radi
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(database.ToString());
		XmlNode root = doc.FirstChild;
		// Parsing with the invariant culture reads "0.8" as 0.8 whatever the device locale is.
		return float.Parse (root.ChildNodes[index].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Promeni jezik
	/// </summary>
	/// <param name="language">Jezik.</param>
	public void ChangeLanguage(string language)
	{
		// Outside scene 1, a first child that carries xmlParserSubscribe is told to switch its own
		// texts too.
		if (Application.loadedLevel!=1 && transform.childCount>0 && transform.GetChild(0).GetComponent<xmlParserSubscribe>() != null) {
			transform.GetChild(0).GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();
		}
		Debug.Log ("Jezik je : " + language);
		PlayerPrefs.SetString("language", language);
		PlayerPrefs.SetString("jezik", language);
		TextAsset database;
		database = (TextAsset) (Resources.Load (pathToLocalizationFile+language));// radi
		XmlDocument doc = new XmlDocument();
		doc.LoadXml (database.ToString());
		XmlNode root = doc.FirstChild;
		string[] strRes = new string[doc.FirstChild.ChildNodes.Count];
		float[] scaleRes = new float[doc.FirstChild.ChildNodes.Count];
		// basicPos is refreshed on every call but basicScale only once. The scale below is
		// overwritten with basicScale times textScale, so capturing it again would compound the
		// scale on each language change.
		for (int i = 0; i < texts.Length; i++) {
			if (texts [i].textTransform != null) {
				texts [i].basicPos = texts [i].textTransform.localPosition;
			}
		}
		if (!basicPosAndScalesSet) {
			for (int i = 0; i < texts.Length; i++) {
				if (texts [i].textTransform != null) {
					texts [i].basicScale = texts [i].textTransform.localScale;
				}
			}
			basicPosAndScalesSet = true;
		}
		for(int i=0;i<strRes.Length;i++){
			strRes[i] =	root.ChildNodes [i].InnerText ;
			scaleRes [i] = float.Parse (root.ChildNodes [i].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
		}
		// Line breaks in strings 104 to 111 are turned into spaces, so the file needs at least 112
		// child nodes.
		for (int i=104; i<112;i++){
			strRes[i] = strRes[i].Replace ("\n", " ");
		}
		for(int i=0;i<texts.Length;i++){
			if (texts [i].textTransform == null) {
				continue;
			}
			if (language == "Tajlandski") {
				texts [i].textTransform.GetComponent<TextMesh> ().font = thaiFont;
				texts [i].textTransform.GetComponent<TextMesh> ().GetComponent<Renderer>().material = ThaiMat;
			} else {
				texts [i].textTransform.GetComponent<TextMesh> ().font = StandardFont;
				texts [i].textTransform.GetComponent<TextMesh> ().GetComponent<Renderer>().material = StandardFontMat;
			}
			// xmlIndex 90 and 91 are rewritten to 186 and 187 in the stored entry itself, so the
			// change persists. For any language other than "Engleski", those two get a fixed scale
			// of 0.6 instead of the value from the file.
			if (texts [i].xmlIndex == 90) {
				texts [i].xmlIndex = 186;
			}
			if (texts [i].xmlIndex == 91) {
				texts [i].xmlIndex = 187;
			}
			texts [i].textTransform.GetComponent<TextMesh>().text = strRes[texts [i].xmlIndex];
			texts [i].textScale = scaleRes [texts [i].xmlIndex];


			if (language != "Engleski") {
				if (texts [i].xmlIndex == 186) {
					texts [i].textScale = 0.6f;
				}
				if (texts [i].xmlIndex == 187) {
					texts [i].textScale = 0.6f;
				}

			}

			// For example, a basicScale of (1,1,1) with textScale 0.6 gives a localScale of
			// (0.6,0.6,0.6).
			texts [i].textTransform.localScale = new Vector3 (texts [i].basicScale.x * texts [i].textScale,
				texts [i].basicScale.y * texts [i].textScale,
				texts [i].basicScale.z * texts [i].textScale);
			if (language == "Arapski") {
				texts [i].textTransform.GetComponent<TextMesh> ().text = ArabicFixer.Fix (texts [i].textTransform.GetComponent<TextMesh> ().text);
			}
		}
		SetStaticStrings ();
	}

	/// <summary>
	/// Copies strings 161 to 166 and 67 into LevelKontroler's static fields, then asks a
	/// "LevelController" object to refresh. DontRequireReceiver avoids an error if no object has an
	/// OsveziTekstove method.
	/// </summary>
	void SetStaticStrings(){
		Debug.Log ("vrati lokalizaciju velicine");
		LevelKontroler.sizeBaby = GetText2 (161);
		LevelKontroler.sizeKind = GetText2 (162);
		LevelKontroler.sizeKid = GetText2 (163);
		LevelKontroler.sizeTeen = GetText2 (164);
		LevelKontroler.sizeStudent = GetText2 (165);
		LevelKontroler.sizeAdult = GetText2 (166);
		LevelKontroler.levelText = GetText2 (67);
		if (GameObject.Find ("LevelController") != null) {
			GameObject.Find ("LevelController").SendMessage ("OsveziTekstove", SendMessageOptions.DontRequireReceiver);
		}
	}

	[System.Serializable]
	public class Texts
	{
		public Transform textTransform;
		/// <summary>
		/// Position of the child node in the XML root that supplies this entry's string and scale.
		/// </summary>
		public int xmlIndex;
		public string description = string.Empty;
		/// <summary>
		/// Scale read from the node's first attribute, multiplied into basicScale.
		/// </summary>
		[HideInInspector]
		public float textScale = 1f;
		/// <summary>
		/// Captured from the transform on the first ChangeLanguage call.
		/// </summary>
		[HideInInspector]
		public Vector3 basicScale = new Vector3(1f, 1f, 1f); // skalira se u odnsou na tekst
		[HideInInspector]
		public Vector3 basicPos = new Vector3(0f, 0f, 0f);
	}
}
