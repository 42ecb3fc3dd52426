/*
 * Nestajem deactivates this object, and UgasiSeSkocio fires its Animator's UgasiSe trigger.
 */
using UnityEngine;

public class PlatformaKojaNestaje : MonoBehaviour
{
    public void Nestajem()
    {
        gameObject.SetActive(false);
    }
    public void UgasiSeSkocio()
    {
        GetComponent<Animator>().SetTrigger("UgasiSe");
    }
}
