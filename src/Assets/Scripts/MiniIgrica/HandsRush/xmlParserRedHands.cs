/*
 * Localises a fixed set of TextMesh labels from an XML file chosen by the saved language; Z and X
 * step through the languages at runtime. PromeniJezik loads Lokalizacija/MiniIgrice/<language>
 * from Resources and picks the Thai or the normal font for every label. It then fills each label
 * from one child of the XML root and scales it by that child's first attribute. Arabic text is
 * reshaped last, after all text is set.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class xmlParserRedHands : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
    public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private int brojPom;
	/// <summary>
	/// Each entry is the root child index for the label at the same position in Tekstovi, so
	/// Tekstovi needs at least as many elements; repeated indices give several labels the same
	/// string.
	/// </summary>
	int[] brojkeZaTekstove = {36 ,37 , 38 , 39 ,40 ,35 ,35 
		,44 ,44 ,44 ,44 ,43 ,43,43 ,43 ,42,42 , 42 , 42 , 41 , 41 , 41, 41, 42 , 42 , 42 , 42 , 41 , 41 , 41 , 41 , 0 , 3 , 1 , 2 , 46 , 66, 66 , 66 , 66 ,66, 66 , 66 , 66 , 67 , 67 , 67 ,67 , 67 , 67 , 67 , 67 , 45,68};
	string[] ImenaLok = {"Engleski", "Francuski" , "Spanski" , "Ruski" , "Portugalski" , "Nemacki" , "Arapski" , "Holandski" , "Turski" , "Danski" , "Italijanski", "Vijetnamski" , "Malezijski" , "Indonezanski" , "Tajlandski" , "Poljski" , "Srpski" , "Hrvatski" , "Kineski" , "Norveski" , "Svedski" , "Japanski" , "Ceski" , "Koreanski" , "Madjarski" , "Rumunski"};

	void Update(){
        if (Input.GetKeyUp(KeyCode.Z)){
			brojPom++;
			// brojPom wraps around: Z past the last name goes back to 0, and X below 0 goes to the
			// last name. It starts at 0 whatever language is saved.
			if (brojPom > ImenaLok.Length - 1){
				brojPom = 0;
			}
			PlayerPrefs.SetString("jezik" , ImenaLok[brojPom]);
			PromeniJezik();

		}else if (Input.GetKeyUp(KeyCode.X)){
			brojPom--;
			if (brojPom < 0){
				brojPom = ImenaLok.Length - 1;
			}
			PlayerPrefs.SetString("jezik" , ImenaLok[brojPom]);
			PromeniJezik();
		}
	}

	// Use this for initialization
	void Start () {
      PromeniJezik();
	}

	public void PromeniJezik()		{
		string lokalizacija = PlayerPrefs.GetString("jezik" , "Engleski") ;
		Debug.Log("Jezik je " + lokalizacija);
		float  test = 1;
		Vector3 scaleTest = new Vector3(1,1,1);
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + lokalizacija);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode rootNode = doc.FirstChild;
		if (lokalizacija == "Tajlandski"){
			PromeniFontZaTai();
		}else if (lokalizacija != "Tajlandski"){
			VartiObicanFont();
		}


		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// Parsing uses the invariant culture, so a value of 0.8 reads the same on any device
			// locale and scales the label uniformly to 80%.
			test = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			scaleTest.x = test;
			scaleTest.y = test;
			scaleTest.z = test;
			Tekstovi[i].transform.localScale = scaleTest;
		}
		if (lokalizacija == "Arapski"){
		SrediArapskiObicni();
		}
	}
	private void PromeniFontZaTai(){
		for (int i = 0; i < brojkeZaTekstove.Length; i ++ ) {
           Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	private void VartiObicanFont(){
		for (int i = 0; i < brojkeZaTekstove.Length; i ++ ) {
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	private void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i ++ ) {
		Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
