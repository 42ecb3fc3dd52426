/*
 * Holds a private tempScale field and an empty Start, and does no work.
 */
using UnityEngine;

public class ScaleScript : MonoBehaviour {

    private float tempScale;

    void Start () {
    }

}
