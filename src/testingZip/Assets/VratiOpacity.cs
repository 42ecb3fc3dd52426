/*
 * Saves the SpriteRenderer colour on enable and restores it on disable, undoing colour or alpha
 * changes made while the object was active.
 */
using UnityEngine;

public class VratiOpacity : MonoBehaviour {
    private Color boja;

    void OnEnable() {
        boja = GetComponent<SpriteRenderer>().color;
    }

    void OnDisable() {
        GetComponent<SpriteRenderer>().color = boja;
    }


}
