using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declared in the global namespace, so in global-namespace files PlayerPrefs means this wrapper,
/// not UnityEngine's. Calls inside use the full name to avoid calling themselves.
/// </summary>
public class PlayerPrefs : MonoBehaviour {

	
	public static List<PrefsPodatak> listaItemaPrefs = new List<PrefsPodatak>();

    /// <summary>
    /// Ucitava listu sa svim dodatim PrefsPodacima
    /// </summary>
    public static void UcitajListu()
    {
		// Cleared first, so repeated loads don't duplicate entries.
		listaItemaPrefs.RemoveRange(0, listaItemaPrefs.Count);
		// Reads LISTA0, LISTA1 and so on, stopping at the first missing index.
		for (int i = 0; HasKey ("LISTA" + i) == true; i++) {
			string pom = UnityEngine.PlayerPrefs.GetString ("LISTA" + i);
			// Entries have the form key###tip. With no "###", index 1 throws, and a non-numeric
			// tip makes Parse throw.
			string[] vrednosti = pom.Split (new string[] { "###" }, System.StringSplitOptions.None);
			PrefsPodatak prefPodatak = new PrefsPodatak ();
			prefPodatak.tip = System.Int32.Parse (vrednosti[1]);
			prefPodatak.key = vrednosti[0];
			listaItemaPrefs.Add(prefPodatak);
		}
    }

    /// <summary>
    /// Cuva celu listu PrefsPodataka u PlayerPrefzovima
    /// </summary>
    public static void SacuvajCeluListu()
    {
        for (int i = 0; i < listaItemaPrefs.Count; i++)
        {
            // Only the list index is stored, so entries are read back in list order.
            UnityEngine.PlayerPrefs.SetString("LISTA" + i, listaItemaPrefs[i].key + "###" + listaItemaPrefs[i].tip);
        }
    }

    /// <summary>
    /// Zapisuje PlayerPrefs na uredjaj
    /// </summary>
    public static void Save()
    {
        // Only flushes to disk. SacuvajCeluListu must run first for the list to be included.
        UnityEngine.PlayerPrefs.Save();
    }

	/// <summary>
	/// Linear scan over the whole list, with no early exit.
	/// </summary>
	public static bool ProveriKljuc(string kljuc)
	{
		bool povrat = false;
		for (int i = 0; i < listaItemaPrefs.Count; i++) {
			if (listaItemaPrefs [i].key == kljuc) {
				povrat = true;
			}
		}
		return povrat;
	}

    /// <summary>
    /// Sejvuj Float
    /// </summary>
    /// <param name="key">
    /// Kljuc za float
    /// </param>
    /// <param name="value">
    /// Vrednost float-a
    /// </param>
    public static void SetFloat(string key, float value)
    {
		PrefsPodatak pom = new PrefsPodatak ();
		// The tip codes are 1 for float, 2 for int and 3 for string. Only the first set of a key
		// is recorded, so a later set with another type keeps the old tip.
		pom.tip = 1;
		pom.key = key;
		if (!ProveriKljuc (key)) {
			listaItemaPrefs.Add (pom);
		}
		UnityEngine.PlayerPrefs.SetFloat(key, value);
    }

	public static void SetInt(string key, int value)
	{
		PrefsPodatak pom = new PrefsPodatak ();
		pom.tip = 2;
		pom.key = key;
		if (!ProveriKljuc (key)) {
			listaItemaPrefs.Add (pom);
		}
		UnityEngine.PlayerPrefs.SetInt(key, value);
	}

	public static void SetString(string key, string value)
	{
		PrefsPodatak pom = new PrefsPodatak ();
		pom.tip = 3;
		pom.key = key;
		if (!ProveriKljuc (key)) {
			listaItemaPrefs.Add (pom);
		}
		UnityEngine.PlayerPrefs.SetString(key, value);
	}

	public static void StampajListu()
	{
		Debug.LogWarning ("PocetakListe");
		for (int i = 0; i < listaItemaPrefs.Count; i++) 
		{
			Debug.LogWarning ("Lista: " + listaItemaPrefs[i].key + " ---- " + listaItemaPrefs [i].tip);
		}
		Debug.LogWarning ("KrajListe");
	}

	public static float GetFloat(string key)
	{
		// When the key is missing, Unity's default for the type is returned.
		return UnityEngine.PlayerPrefs.GetFloat(key);
	}

	public static int GetInt(string key)
	{
		return UnityEngine.PlayerPrefs.GetInt(key);
	}

	public static string GetString(string key)
	{
		return UnityEngine.PlayerPrefs.GetString(key);
	}

    /// <summary>
    /// Uzmi float
    /// </summary>
    /// <param name="key">Kljuc za float</param>
    /// <param name="value">defaultna vrednost</param>
    /// <returns>float sa kljucem key ili value ukoliko ne postoji</returns>
    public static float GetFloat(string key, float value)
    {
        return UnityEngine.PlayerPrefs.GetFloat(key, value);
    }

    /// <summary>
    /// Uzmi int
    /// </summary>
    /// <param name="key">Kljuc za int</param>
    /// <param name="value">defaultna vrednost</param>
    /// <returns>int sa kljucem key ili sa value ukoliko ne postoji</returns>
    public static int GetInt(string key, int value)
    {
        return UnityEngine.PlayerPrefs.GetInt(key, value);
    }

    /// <summary>
    /// Uzmi string
    /// </summary>
    /// <param name="key">Kljuc za string</param>
    /// <param name="value">defaultna vrednost</param>
    /// <returns>string sa kljucem key ili value ako ne postoji</returns>
    public static string GetString(string key, string value)
    {
        return UnityEngine.PlayerPrefs.GetString(key, value);
    }

    /// <summary>
    /// Ispituje da li postoji promenljiva u PlayerPrefzovima
    /// </summary>
    /// <param name="key">naziv promenljive</param>
    /// <returns>true ako postoji</returns>
    public static bool HasKey(string key)
    {
        return UnityEngine.PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Brise promenljivu na adresi key u PlayerPrefzovima
    /// </summary>
    /// <param name="key">naziv promenljive</param>
    public static void DeleteKey(string key)
    {
        // listaItemaPrefs is left unchanged here.
        UnityEngine.PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// Brise sve promenljive u PlayerPrefzovima
    /// </summary>
    public static void DeleteAll()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
    }

}
