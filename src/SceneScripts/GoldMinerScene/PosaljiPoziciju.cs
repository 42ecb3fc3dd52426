/*
 * Exposes two corner transforms and a HUD camera; PodesiPoz only waits 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class PosaljiPoziciju : MonoBehaviour {
	
	public Transform tackaLevoDole;
	public Transform tackaGoreDesno;
	public Camera hudKamera;
	
	void OnEnable () {	
	}	

	void OnDisable () {
	}
	IEnumerator PodesiPoz() {
		yield return new WaitForSeconds(0.05f);

	}

}
