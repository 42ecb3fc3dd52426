/*
 * Tints every pooled drop under this transform: it colors the ChickenScript on each drop's first
 * child and the drop's own sprite, then turns that sprite on.
 */
using UnityEngine;

public class DropObjectsPool : MonoBehaviour {

    public void SetColorOfChildren(Color color, TypeOfChicken type)
    {
        int i = 0;
        for (int j = 0; j < transform.childCount; j++)
        {
            // Index i is always 0, so only the first child of each drop is colored as a chicken.
            transform.GetChild(j).GetChild(i).GetComponent<ChickenScript>().SetColorOfChicken(color);
            transform.GetChild(j).GetComponent<SpriteRenderer>().color = color;
            transform.GetChild(j).GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
