/*
 * Pools platforms as children. It activates the first inactive child at the requested position and
 * pushes that child's Animator speed further from zero by a random 0.02 to 0.04, keeping its sign.
 */
using UnityEngine;

public class HolderLazne2 : MonoBehaviour {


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
        // A positive speed such as 1.0 becomes 1.02 to 1.04, while a zero or negative speed such
        // as -1.0 becomes -1.02 to -1.04.
        if (transform.GetChild(i).GetComponent<Animator>().speed>0)
        {
            transform.GetChild(i).GetComponent<Animator>().speed += Random.Range(0.02f, 0.04f);
        }
        else
        {
            transform.GetChild(i).GetComponent<Animator>().speed -= Random.Range(0.02f, 0.04f);
        }
    }

}
