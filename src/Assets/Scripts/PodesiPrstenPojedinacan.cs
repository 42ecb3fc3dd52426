using UnityEngine;

public class PodesiPrstenPojedinacan : MonoBehaviour {

    public GameObject[] prstenje;
    public GameObject[] deloviBoje;

    /// <summary>
    /// stanje indexes both prstenje and deloviBoje, which are paired by index. Only that ring is
    /// switched on here; the others are left as they are.
    /// </summary>
    public void PodesiPrsten(int stanje, Color boja) {     
        // activiramo prsten
        prstenje[stanje].SetActive(true);

        // pribavljamo koji deo bojenja prstena podesavamo i zatim podesavamo boju
        deloviBoje[stanje].GetComponent<Renderer>().material.color = boja;
    }
}
