using UnityEngine;

/// <summary>
/// Applies the sorting layer and order so this text renderer sorts among sprites.
/// </summary>
public class TextLayerChicken : MonoBehaviour
{

    public int sortingOrder; // da dodelim  u editoru
    public string NazivLayera = "Default"; // svako ponaosob ime treba da dodelim


    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }


    /// <summary>
    /// Same as Start; call it after changing NazivLayera or sortingOrder at runtime.
    /// </summary>
    public void RefreshText()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }


}
