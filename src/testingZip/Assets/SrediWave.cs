/*
 * At start, fixes waveArab's text with ArabicFixer. It then shows waveArab when the saved "jezik"
 * is "Arapski" and wave otherwise, defaulting to "Engleski".
 */
using UnityEngine;
using ArabicSupport;


public class SrediWave : MonoBehaviour
{

    public GameObject wave;
    public GameObject waveArab;

    // Use this for initialization
    void Start()
    {

        waveArab.GetComponent<TextMesh>().text = ArabicFixer.Fix(waveArab.GetComponent<TextMesh>().text);
     
        string mojJezik = PlayerPrefs.GetString("jezik", "Engleski");

             if (mojJezik == "Arapski")
            {
                waveArab.SetActive(true);
                wave.SetActive(false);
            }
            else
            {
                waveArab.SetActive(false);
                wave.SetActive(true);
            }
		
    }

}
