/*
 * Cycles a fixed set of child platforms. Start caches the children and gives each one its index.
 * Placement walks them round-robin. SkocioNa hides the platform that was landed on and shows the
 * next one, so only a jump reveals its successor.
 */
using UnityEngine;

public class HolderPojavljivanjePlatforme : MonoBehaviour {

    Transform[] Deca;
    int PomDeca = 0;

    void Start()
    {
        Deca = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            Deca[i] = transform.GetChild(i);
            transform.GetChild(i).GetComponent<PojavljivanjePlatforma>().PostaviIndex(i);
        }
    }

    public void NamestiNaPoziciji(Vector3 Pozicija, int pomoc)     //namesta na poziciju
    {

        transform.GetChild(PomDeca).position = Pozicija;
        // Only pomoc 5 makes a placed platform visible. Other placements stay hidden until
        // SkocioNa activates them.
        if (pomoc == 5)
        {
            transform.GetChild(PomDeca).gameObject.SetActive(true);
        }
        PomDeca++;
        if (PomDeca == transform.childCount)
        {
            PomDeca = 0;
        }
        
    }

    public void SkocioNa(int index)
    {


        Debug.Log("Skocio na: " + index);
        Deca[index].gameObject.SetActive(false);
        int ind;
        // The index wraps around: with 4 children, landing on index 3 activates child 0.
        if (index == transform.childCount - 1)
        {
            ind = 0;
        }
        else
        {
            ind = index + 1;
        }
        Deca[ind].gameObject.SetActive(true);
    }

}
