/*
 * Plays, stops and pauses clips from the Sounds array chosen by index; an index outside the array
 * throws.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

    public AudioSource[] Sounds;

    void Awake() {
    }

    public void PustiLoop(int zvuk) {
        // Plays only when the MuzikaOn pref is 1 (missing counts as 1) and the clip is idle, so
        // repeat calls never restart it. Stop and pause ignore the pref.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
            if(!Sounds[zvuk].isPlaying) {
                Sounds[zvuk].Play();
            }
        }
    }
    public void ZaustaviLoop(int zvuk) {
        Sounds[zvuk].Stop();
    }
    public void PuzirajLoop(int zvuk) {
        Sounds[zvuk].Pause();
    }
    public void PustiZvuk(int zvuk) {
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
            if (!Sounds[zvuk].isPlaying) {
                Sounds[zvuk].Play();
            }
        }
    }
    public void ZaustaviZvuk(int zvuk) {
        Sounds[zvuk].Stop();
    }
}
