using UnityEngine;

public class GenerishiPomociIMonstere : MonoBehaviour
{
    public Transform Federi;                //holder federa
    public Transform[] PomociIMonsteri;     //holder za svaku vrstu pomoci i monstera

    public void PostaviFeder(Vector3 Pozicija)
    {
        Postavi(Federi, Pozicija);
    }

    public void PostaviNesto(Vector3 Pozicija)
    {
        PostaviTacno(Random.Range(0, PomociIMonsteri.Length), Pozicija);
    }

    public void PostaviTacno(int koji, Vector3 Pozicija)
    {
        Postavi(PomociIMonsteri[koji], Pozicija);
    }

    public void PostaviTacnoProcenat(int koji, Vector3 Pozicija)
    {
        //sto je veci opseg to je manja sansa da nesto postavi
        if (koji < PomociIMonsteri.Length)
        {
            PostaviTacno(koji, Pozicija);
        }
    }

    void Postavi(Transform Holder, Vector3 Pozicija)
    {
        int i = 0;
        while (Holder.GetChild(i).gameObject.activeInHierarchy) //nadje prvi neaktivan
        {
            i++;
        }
        Holder.GetChild(i).position = Pozicija;
        Holder.GetChild(i).gameObject.SetActive(true);
    }
}
