/*
 * Deactivates any object entering this trigger whose name contains "Zubi".
 */
using UnityEngine;

public class KolizijaSaStrokomNaZubima : MonoBehaviour {

	private int brojac;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name.Contains ("Zubi")) {
			other.gameObject.SetActive(false);
		}
	}
}
