/*
 * Places the first inactive pooled child at a position and activates it. When pomoc is 1, it also
 * arms the vanishing behaviour on that child's first grandchild.
 */
using UnityEngine;

public class HolderNestajajuceplatforme : MonoBehaviour {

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
        if (pomoc == 1)
        {
            // The message reaches the component at child 0 of child 0, so the prefab must keep
            // that nesting.
            transform.GetChild(i).GetChild(0).GetChild(0).SendMessage("PotvrdiGashenje");
        }
    }
}
