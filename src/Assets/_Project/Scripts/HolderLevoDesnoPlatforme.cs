/*
 * Reuses pooled platform children by placing the first inactive child at the requested position
 * and switching it on.
 */
using UnityEngine;

public class HolderLevoDesnoPlatforme : MonoBehaviour {
	
	public void NamestiNaPoziciji(Vector3 Pozicija, int pomoc)     //namesta na poziciju
    {
        float[] brzine = { 0f, 0.25f, 0.50f, 0.75f };
        string[] imena = { "Prva", "Druga", "Treca", "Cetvrta" };


        int i = 0;
        // Precondition: at least one child must be inactive, because the scan only stops on an
        // inactive child.
        while (transform.GetChild(i).gameObject.activeInHierarchy) //nadje prvi neaktivan
        {
            i++;
        }
        //postavlja potrebne stvari
        transform.GetChild(i).position = Pozicija;
        transform.GetChild(i).gameObject.SetActive(true);

    }
}
