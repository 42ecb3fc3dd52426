/*
 * Holds skin and eye material slots for assignment in the Inspector.
 */
using UnityEngine;

public class PodesiMaterijaleModelPasPranjeZuba : MonoBehaviour {

	public Material skinMaterijal;
	public Material okoMaterijal;

	void OnEnable () {
		
	}
}
