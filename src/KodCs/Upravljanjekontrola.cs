/*
 * Activates the entry of tipoviKontrola whose index is saved under tipKontrola, or the first entry
 * when none is saved.
 */
using UnityEngine;

public class Upravljanjekontrola : MonoBehaviour {


    public GameObject[] tipoviKontrola;

	// Use this for initialization
	void Start () {



        int vratiTipKontrola = PlayerPrefs.GetInt("tipKontrola", 0);

        tipoviKontrola[vratiTipKontrola].SetActive(true);
 

	}


}
