/*
 * Pulls this object up to trail 6 units below Kamera, with x and z at 0. It only moves upward, and
 * only while Pudla.Mrtav is false.
 */
using UnityEngine;

public class PratiKameruEnd : MonoBehaviour {

    public Transform Kamera;
	// Update is called once per frame
	void Update () {
        Vector3 pozicija = Kamera.position;
        if ((pozicija.y - 6f > transform.position.y) && !Pudla.Mrtav)
        {
            transform.position = new Vector3(0, Kamera.position.y - 6, 0);
        }
    }
}
