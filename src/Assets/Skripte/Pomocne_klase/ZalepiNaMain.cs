/*
 * At start, moves this object horizontally to the left or right screen edge as kamera sees it at
 * the object's own depth, keeping y and z.
 */
using UnityEngine;

public class ZalepiNaMain : MonoBehaviour {

    public Camera kamera;
    public bool levo = true;

    void Start () {
        float x;
        if (levo) {
            x = kamera.ScreenToWorldPoint (new Vector3 (0, 0, transform.position.z - kamera.transform.position.z)).x;
        } else {
            x = kamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, transform.position.z - kamera.transform.position.z)).x;
        }

        transform.position = new Vector3 (x, transform.position.y, transform.position.z);
    }
}
