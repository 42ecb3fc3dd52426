/*
 * Restores the rings placed on three fingers from saved preferences when the scene starts. Every
 * ring object is hidden first. Then, for each finger index 0 to 2, the saved type picks the heart,
 * diamond or gold ring, whose first child's material is tinted with the saved hex color before the
 * ring is enabled. Each of the three arrays needs at least three entries, one per finger.
 */
using UnityEngine;
using System;

public class SetTheRings : MonoBehaviour {

    public GameObject[] srcePrstenje;
    public GameObject[] dijamantPrstenje;
    public GameObject[] zlatnoPrstenje;
    // Use this for initialization
    void Start () {
        OsveziPrstenje ();
    }
		


    void OsveziPrstenje(){


        for (int i = 0; i < 3; i++) {
            srcePrstenje [i].SetActive (false);
            dijamantPrstenje [i].SetActive (false);
            zlatnoPrstenje [i].SetActive (false);
        }

        for (int i = 0; i < 3; i++) {
            // -1 means nothing is saved for that finger. Types 0, 1 and 2 select srce, dijamant
            // and zlato; any other value leaves the finger empty. A missing color defaults to
            // FFFFFFFF, which is opaque white.
            int tip = PlayerPrefs.GetInt ("PostavljenNaPrst" + i, -1);

            if (tip != -1) {
                Debug.Log ("ima prsten na prst: " + i + "a tip je : " + tip);
                string boja = PlayerPrefs.GetString ("PostavljenaBojaNaPrst" + i,"FFFFFFFF");
                if (tip == 0) {//srce

                    // Reading Renderer.material gives this renderer its own material instance, so
                    // tinting one finger's ring leaves the shared material unchanged.
                    PostaviMaterijalFinalni (srcePrstenje [i].transform.GetChild(0).GetComponent <Renderer> ().material, hexToColor(boja));
                    srcePrstenje [i].SetActive (true);

                } else if (tip == 1) {//dijamant

                    PostaviMaterijalFinalni (dijamantPrstenje [i].transform.GetChild(0).GetComponent <Renderer> ().material, hexToColor(boja));
                    dijamantPrstenje [i].SetActive (true);

                } else if (tip == 2) {
                    //zlato

                    PostaviMaterijalFinalni (zlatnoPrstenje [i].transform.GetChild(0).GetComponent <Renderer> ().material, hexToColor(boja));
                    zlatnoPrstenje [i].SetActive (true);
                }
            }
        }
    }


    void PostaviMaterijalFinalni(Material mat, Color boja ){
        mat.color = boja;
    }

    /// <summary>
    /// After removing 0x and #, reads four two-digit hex bytes as R, G, B, A. For example, FF000080
    /// gives red at alpha 128. At least eight hex digits must remain or Substring throws; digits
    /// beyond eight are ignored.
    /// </summary>
    public static Color hexToColor(string hex)
    {

        hex = hex.Replace ("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace ("#", "");//in case the string is formatted #FFFFFF
        byte a = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
        byte c = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
        byte d = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(a, b,c,d);
    }


   
}
