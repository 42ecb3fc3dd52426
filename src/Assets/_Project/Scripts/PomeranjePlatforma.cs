/*
 * Works with the drag and holder scripts on a draggable platform.
 */
using UnityEngine;

public class PomeranjePlatforma : MonoBehaviour
{

    int index;
    public GameObject Strelice;
    bool PrviPut = true;

    /// <summary>
    /// Each activation shows the arrows again and restores the grabbable child name that
    /// KliktanjeNaPlatforme looks for.
    /// </summary>
    void OnEnable()
    {
        Strelice.SetActive(true);
        transform.GetChild(0).name = "PlatformaDetePomeranje";
    }
    public void UgasiStrelice()
    {
        Strelice.SetActive(false);
    }
    public void SkocioNaMene()
    {
        // Only the first landing after each activation counts. It ends any drag, makes the child
        // ungrabbable by renaming it, and reports the index. OnDisable resets this for reuse.
        if (PrviPut)
        {
            PrviPut = false;
            GameObject.Find("KliktanjeNaPlatforme").SendMessage("PrekiniDrzanje", transform);
            transform.GetChild(0).name = "PlatformaDetePomeranje2";
            transform.parent.SendMessage("SkocioNa", index);
        }
    }

    void OnDisable()
    {
        PrviPut = true;
    }

    public void PostaviIndex(int ind)
    {
        index = ind;
    }
}
