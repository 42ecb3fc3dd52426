/*
 * Keeps at most one entry of Ekrani active and tracks its index in prethodnoUpaljeniEkran, with -1
 * meaning none.
 */
using UnityEngine;

public class KontrolaEkranaZmija : MonoBehaviour {

    public GameObject[] Ekrani;
    int prethodnoUpaljeniEkran = -1;


    public void UpaliEkran(int ekran) {


       


        // Asking again for the screen already shown returns early without touching any object.
        if (ekran != prethodnoUpaljeniEkran)
        {
            if (prethodnoUpaljeniEkran != -1)
            {

                Ekrani[prethodnoUpaljeniEkran].SetActive(false);

            }

            Ekrani[ekran].SetActive(true);

            prethodnoUpaljeniEkran = ekran;
        }
        else {

            return;
        }
    }

    public void UgasiSve()
    {
        if (prethodnoUpaljeniEkran != -1)
        {

            Ekrani[prethodnoUpaljeniEkran].SetActive(false);
            
        }
        prethodnoUpaljeniEkran = -1;
    }


}
