/*
 * Static camera and model presets for the dog rooms, which other scripts can read. The class also
 * counts unseen items by summing the per-category list that each dress or decor script returns.
 * PodesiVelicinuPande scales the room's model from the saved "VelicinaPande" value.
 */
using UnityEngine;
using System.Collections.Generic;

public class PozicijePandePoSobama : MonoBehaviour {

	// kamera i mali pas u dressUp sobi
	public static Vector3 PozKamereDressUpSobaMaliPas = new Vector3 (0f, 1f, -10f);
	public static Vector3 RotacijaKamereDressUpSobaMaliPas = new Vector3 (0f, 0f, 0f);
	public static float fieldOfViewKamereDressUpSobaMaliPas = 60f;
	public static Vector3 PozMalogPsaDressUpSoba = new Vector3 (0f, 0f, 0f);
	public static Vector3 ScaleMalogPsaDressUpSoba = new Vector3 (1f, 1f, 1f);

	// kamera za malog psa u kuhinji
	public static Vector3 PozKamereKuhinjaSobaMaliPas = new Vector3 (0f, 1f, -10f);
	public static Vector3 RotacijaKamereKuhinjaSobaMaliPas = new Vector3 (0f, 0f, 0f);
	public static float fieldOfViewKamereKuhinjaSobaMaliPas = 60f;

	// kamera za malog psa u kupatilu
	public static Vector3 PozKamereKupatiloSobaMaliPas = new Vector3 (0f, 1f, -10f);
	public static Vector3 RotacijaKamereKupatiloSobaMaliPas = new Vector3 (0f, 0f, 0f);
	public static float fieldOfViewKamereKupatiloSobaMaliPas = 60f;

	// odakle se broje nove stvari
	public DressCharacter dressUpScript;
	public DressLiving decorDnevnaScript;
	public DressBathRoom decorKupatiloScript;

	// velicina modela u sobi
	public Transform Velicina3DModela;
	public Vector3[] scaleModela;

	public int VratiNoveStvariDressUp ()
	{
		return SaberiNoveStvari (dressUpScript.GetCategoryIndecesAndElementsNumberForUnseenElements ());
	}

	public int VratiNoveStvariDecorDnevna ()
	{
		return SaberiNoveStvari (decorDnevnaScript.GetCategoryIndecesAndElementsNumberForUnseenElements ());
	}

	public int VratiNoveStvariDecorKupatilo ()
	{
		return SaberiNoveStvari (decorKupatiloScript.GetCategoryIndecesAndElementsNumberForUnseenElements ());
	}

	/// <summary>
	/// Adds up the per-category counts, e.g. [2, 0, 3] gives 5; an empty list gives 0.
	/// </summary>
	int SaberiNoveStvari (List<int> noviPoKategorijama)
	{
		int brojac = 0;
		for (int i = 0; i < noviPoKategorijama.Count; i++) {
			brojac += noviPoKategorijama [i];
		}
		return brojac;
	}

	/// <summary>
	/// "VelicinaPande" defaults to 6. Values 1 to 3 map to indices 0 to 2, and values of 4 and up
	/// map to value minus 4, so 4 gives 0 and 6 gives 2. The two ranges share the same scaleModela
	/// entries, and the saved value must give an index inside the array.
	/// </summary>
	public void PodesiVelicinuPande ()
	{
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 6);
		if (velicinaPande < 4) {
			Velicina3DModela.localScale = scaleModela [velicinaPande - 1];
		} else {
			Velicina3DModela.localScale = scaleModela [velicinaPande - 4];
		}
	}
}
