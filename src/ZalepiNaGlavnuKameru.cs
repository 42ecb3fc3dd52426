/*
 * Once, at Start, sets the object's x to the screen's bottom-right corner (or bottom-left when
 * desnaStrana is false) at depth daljinaOdKamere, keeping its own y and z.
 */
using UnityEngine;

public class ZalepiNaGlavnuKameru : MonoBehaviour {
	public float daljinaOdKamere;
	public bool desnaStrana = true;

	// Use this for initialization
	void Start () {
		Vector3 zalepiNa;
		if(desnaStrana)
			zalepiNa = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, daljinaOdKamere));
		else
			zalepiNa = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, daljinaOdKamere));
		transform.position = new Vector3(zalepiNa.x, transform.position.y, transform.position.z);
	}
}
