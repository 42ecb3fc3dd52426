/*
 * Hides the pause HUD while this object is enabled and shows it again when the object is disabled.
 */
using UnityEngine;

public class GasiHUDSmash : MonoBehaviour {
	public GameObject hudPauza;

	void OnEnable() {
		hudPauza.SetActive(false);
	}

	void OnDisable(){
		hudPauza.SetActive(true);
	}
}
