/*
 * On each enable, copies the RGB of the parent's sprite color and sets alpha to 0.1, so this
 * sprite becomes a faint copy of the parent's current tint.
 */
using UnityEngine;

public class ChildOfChicken : MonoBehaviour
{
	void OnEnable () {
        Color parentColor = transform.parent.GetComponent<SpriteRenderer>().color;
        GetComponent<SpriteRenderer>().color = new Color(parentColor.r, parentColor.g, parentColor.b, 0.1f);
	}

}
