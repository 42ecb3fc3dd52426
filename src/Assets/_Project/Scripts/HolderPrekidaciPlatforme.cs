using UnityEngine;

public class HolderPrekidaciPlatforme : MonoBehaviour {

    /// <summary>
    /// This value is static, so every instance and every PrekidacPlatforma share it. Those
    /// platforms use it as an index into Pozicije.
    /// </summary>
    public static int StanjePrekidaci;
    bool naGore = true;

    public void NamestiNaPoziciji(Vector3 Pozicija, int pomoc)     //namesta na poziciju
    {
        int i = 0;
        while (transform.GetChild(i).gameObject.activeInHierarchy) //nadje prvi neaktivan
        {
            i++;
        }
        //postavlja potrebne stvari
        transform.GetChild(i).position = Pozicija;
        transform.GetChild(i).gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Steps the shared switch state back and forth between 0 and 2.
    /// </summary>
    public void PromeniStanje()
    {
        // Tracing from 0 with naGore set, the state runs 1, 2, then 1 with the direction flipped,
        // then 0, then 1 with the direction restored, and repeats.
        if (naGore && StanjePrekidaci < 2)
        {
            StanjePrekidaci += 1;
        }else if (naGore && StanjePrekidaci == 2)
        {
            naGore = false;
            StanjePrekidaci = 1;
        }else if (!naGore && StanjePrekidaci > 0)
        {
            StanjePrekidaci -= 1;
        }else if (!naGore && StanjePrekidaci == 0)
        {
            StanjePrekidaci = 1;
            naGore = true;
        }
        Debug.Log("StanjePrekidaci: " + StanjePrekidaci);
    }
}
