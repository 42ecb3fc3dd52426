/*
 * Activates the first inactive pooled platform at a position. It then uses the pomoc code to tell
 * PomociIMonsteriHolder what to put on that platform, if anything.
 */
using UnityEngine;

public class HolderObicnePlatforme : MonoBehaviour
{
    public GenerishiPomociIMonstere PomociIMonsteriHolder;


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

        // Here is how pomoc is read. -2 calls PostaviFeder, 0 calls PostaviNesto, and -1 places
        // nothing. Values above 20 force variant pomoc-21, so 23 gives 2. Any other value passes
        // Random.Range(0, pomoc), so 5 gives 0 to 4.
        if (pomoc == -2)
        {
            PomociIMonsteriHolder.PostaviFeder(Pozicija);
        }
        else if (pomoc == 0)
        {
            //ovde postavlja nesto
            PomociIMonsteriHolder.PostaviNesto(Pozicija);
        }
        else if (pomoc > 20)
        {
            //prisiljava na tacnu varijantu
            PomociIMonsteriHolder.PostaviTacno(pomoc-21, Pozicija);
        }
        else if (pomoc != -1)
        {
            //ostale pomoci i monsteri
            PomociIMonsteriHolder.PostaviTacnoProcenat(Random.Range(0, pomoc), Pozicija);
        }

    }
}
