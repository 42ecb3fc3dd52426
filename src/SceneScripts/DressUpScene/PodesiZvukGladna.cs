/*
 * Sets the clip of the attached AudioSource without playing it: "24" selects anim24, and any other
 * string selects anim25.
 */
using UnityEngine;

public class PodesiZvukGladna : MonoBehaviour {

	public AudioClip anim24;
	public AudioClip anim25;

	public void Podesi(string pom){
		if (pom == "24") {
			GetComponent<AudioSource> ().clip = anim24;
		} else {
			GetComponent<AudioSource> ().clip = anim25;
		}
	}
}
