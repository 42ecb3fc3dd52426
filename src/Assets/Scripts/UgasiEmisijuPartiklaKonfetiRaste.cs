/*
 * Resets the emission rate of two particle systems to 60 each time the object is enabled, then
 * after 3 seconds lowers it in 100 small steps about 0.01 s apart.
 */
using UnityEngine;
using System.Collections;

public class UgasiEmisijuPartiklaKonfetiRaste : MonoBehaviour
{
    public ParticleSystem par1, par2;
    void OnEnable()
    {
        par1.emissionRate = 60;
        par1.emissionRate = 60;
        par2.emissionRate = 60;
        par2.emissionRate = 60;
        StartCoroutine("Ugasi");
    }
    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(3);
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.01f);
            par1.emissionRate -= 0.6f;
            par1.emissionRate -= 0.6f;
            par2.emissionRate -= 0.6f;
            par2.emissionRate -= 0.6f;
        }
    }
}
