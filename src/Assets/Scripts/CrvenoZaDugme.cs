/*
 * Fires the "UgasiSe" animator trigger, then deactivates the object 3.2 seconds later. The ugasiSe
 * flag is cleared on each enable and set on a call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrvenoZaDugme : MonoBehaviour {

    private bool ugasiSe;

    private void OnEnable()
    {
        ugasiSe = false;
    }

    public void UgasiSe()
    {
        if(!ugasiSe)
        {
            ugasiSe = true;
        }
        StartCoroutine("Gashenje");
    }

    private IEnumerator Gashenje()
    {
        GetComponent<Animator>().SetTrigger("UgasiSe");
        // This wait allows time for the triggered animation before the object is hidden.
        yield return new WaitForSeconds(3.2f);
        gameObject.SetActive(false);
    }
}
