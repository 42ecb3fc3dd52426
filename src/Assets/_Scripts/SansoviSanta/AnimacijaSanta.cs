/*
 * Passes PaoPoklon on to the linked box's PoklonPaoNaZemlju.
 */
using UnityEngine;

public class AnimacijaSanta : MonoBehaviour {

    public KutijaKontrola kutija;
	
	public void PaoPoklon()
    {
        kutija.PoklonPaoNaZemlju();
    }
	
}
