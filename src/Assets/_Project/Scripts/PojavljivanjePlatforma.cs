/*
 * Stores the index given by its holder and sends it back through SkocioNa when SkocioNaMene is
 * called.
 */
using UnityEngine;

public class PojavljivanjePlatforma : MonoBehaviour
{

    int index;
    public void SkocioNaMene()
    {
        transform.parent.SendMessage("SkocioNa", index);
    }

    public void PostaviIndex(int ind)
    {
        index = ind;
    }
}
