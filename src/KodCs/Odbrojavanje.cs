/*
 * UgasiSe deactivates the object this component is attached to.
 */
using UnityEngine;

public class Odbrojavanje : MonoBehaviour {

    public void UgasiSe() {

        this.gameObject.SetActive(false);
    
    }
}
