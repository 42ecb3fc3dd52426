/*
 * Plays sounds by index into Zvuci. PustiLoop starts a source only when it is silent, so calling
 * it every frame does not restart the sound.
 */
using UnityEngine;

public class kontrolaZvukaRedHands : MonoBehaviour {

	public AudioSource[] Zvuci;

	public void PustiZvuk(int zvuk) {
		Zvuci[zvuk].Play();
	}

	public void PustiLoop(int zvuk) {
		if (!Zvuci[zvuk].isPlaying) {
			Zvuci[zvuk].Play();
		}
	}
}
