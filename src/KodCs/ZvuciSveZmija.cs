/*
 * Plays the AudioSource at the index that others send through PustiZvuk messages.
 */
using UnityEngine;

public class ZvuciSveZmija : MonoBehaviour {
   
    public AudioSource[] zvuciSvi;
    // Use this for initialization
	void Start () {
	
	}
	
    public void PustiZvuk(int zvuk) {

        zvuciSvi[zvuk].Play();
    
    }
}
