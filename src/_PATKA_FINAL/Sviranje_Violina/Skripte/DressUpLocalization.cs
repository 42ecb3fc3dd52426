/*
 * Reads per-language item strings and size values from XML text assets under Resources, picking
 * the asset by the "jezik" PlayerPrefs key (default "Engleski"). Each public getter reloads and
 * reparses the asset on every call and takes the arg-th child of the document's first node. For
 * "Arapski" the text is passed through ArabicFixer.Fix. VratiMiTekst then wraps it with
 * AdjustTextFunct, while VratiMiTekstBezEntera flattens it to one line. The X key runs a test that
 * appends an element to another asset and saves the result to the file TestDodavanje.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class DressUpLocalization : MonoBehaviour 
{
	TextAsset aset;

	int MaxCharNoInOneRow = 18;

	public string AdjustTextFunct(string original)
	{
		// Spanish allows 20 characters per row; the field keeps 20 for every later call on this
		// instance.
		if(PlayerPrefs.GetString("jezik","Engleski").Equals("Spanski"))
		{
			MaxCharNoInOneRow = 20;
		}
		Debug.Log("Adjust Text Funct");
		bool succededInSpliting = false;
		char[] tacke = original.ToCharArray();
		if(tacke.Length > MaxCharNoInOneRow)
		{
			// The length check above keeps index MaxCharNoInOneRow in range. Scanning backward
			// from it finds the last space that still fits, and only that one becomes a line
			// break. Example: "Blue summer dress with bow" has a space at index 17, giving "Blue
			// summer dress\nwith bow".
			for(int i = MaxCharNoInOneRow; i>-1; i--)
			{
				if(tacke[i].Equals(' ') && !succededInSpliting)
				{
					succededInSpliting = true;
					string prvi = original.Substring(0,i);
					string drugi = original.Substring(i+1);
					original = prvi+"\n"+drugi;
				}
			}
		}
		// With no space in the first row, the text is cut hard at the limit and a hyphen is added.
		// Either way at most one break is inserted.
		if(!succededInSpliting && tacke.Length > MaxCharNoInOneRow)
		{
			string prvi = original.Substring(0,MaxCharNoInOneRow);
			string drugi = original.Substring(MaxCharNoInOneRow);
			original = prvi+"-\n"+drugi;
		}
		return original;
	}
	// Use this for initialization
	void Start () 
	{

		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.X))
		{
			IzlogujIzLadyDog();
		}
	}

	void IzlogujIzLadyDog()
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItemaLadyDog/"+jezik);
		
		XmlDocument mojDoktor = new XmlDocument();
		mojDoktor.XmlResolver = null;
		mojDoktor.LoadXml(aset.ToString());
		XmlNode rootNode = mojDoktor.FirstChild;
		
		XmlElement elem = mojDoktor.CreateElement("recenicaaa");
		elem.SetAttribute("velicina","1.0");
		elem.InnerText = "test text";
		rootNode.AppendChild(elem);
		Debug.Log(elem);
		mojDoktor.Save("TestDodavanje");
	}

	public string VratiMiTekst(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);

		XmlDocument mojDoktor = new XmlDocument();
		mojDoktor.XmlResolver = null;
		mojDoktor.LoadXml(aset.ToString());
		XmlNode rootNode = mojDoktor.FirstChild;

		string o = rootNode.ChildNodes[arg].InnerText;

		if(jezik == "Arapski"){
			o = ArabicFixer.Fix(o);
		}

		o = AdjustTextFunct(o);

		return o;
	}


	public string VratiMiTekstBezEntera(int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
		
		XmlDocument mojDoktor = new XmlDocument();
		mojDoktor.XmlResolver = null;
		mojDoktor.LoadXml(aset.ToString());
		XmlNode rootNode = mojDoktor.FirstChild;
		
		string o = rootNode.ChildNodes[arg].InnerText;
		
		if(jezik == "Arapski"){
			o = ArabicFixer.Fix(o);
		}

		// Newlines become spaces so the entry reads as a single line; no wrapping is applied here.
		o=o.Replace("\n", " ");
		
		return o;
	}

	public float VratiVelicinu(int arg)
	{
		float fljot=1;
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
		
		
		XmlDocument mojDoktor = new XmlDocument();
		mojDoktor.XmlResolver = null;
		mojDoktor.LoadXml(aset.ToString());
		XmlNode rootNode = mojDoktor.FirstChild;
		
		// The node's first attribute is read as the size. Invariant culture makes "1.0" parse the
		// same under any device locale, and the default of 1 is always replaced.
		fljot = float.Parse(rootNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		
		string o = rootNode.ChildNodes[arg].InnerText;
		Debug.Log("Tekst je "+o);
		return fljot;
	}
}
