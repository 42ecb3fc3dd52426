/*
 * Plays background audio sources by index, and lets the one chosen by the saved "livingActive0"
 * index start at most once per four seconds, using the mozeZvuk flag.
 */
using UnityEngine;

public class BackgroundSounds : MonoBehaviour {

    public AudioSource[] zvuciPozadine;

    private bool mozeZvuk = true;

    public void PustiZvukPozadine(int koji) {

        zvuciPozadine[koji].Play();
    }


    public void PustiTrenutnoIzabranZvukPozadine()
    {
        int j = PlayerPrefs.GetInt("livingActive0", 0);

        if (!zvuciPozadine[j].isPlaying && mozeZvuk)
        {
            Invoke("OmoguciZvuk",4f);
            mozeZvuk = false;
            zvuciPozadine[j].Play();
        }
    }

    public void OmoguciZvuk() {
        mozeZvuk = true;
    }

}
