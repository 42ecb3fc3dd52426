/*
 * Each frame, places a sticker's sprite at a fixed offset for its finger plus its grandparent's
 * local position times multiplyCoef.
 */
using UnityEngine;

public class ProracunajSvojuPoziciju : MonoBehaviour
{

    public int kojiPrst = 0;
    public float multiplyCoef = 10f;
    void Start() { }

    public void PodesiPrst(int koji)
    {
        kojiPrst = koji;
    }
    void Update()
    {
        Vector3 posetnjaka = transform.parent.parent.localPosition;
        Vector3 dodaj;
        // Fingers 0, 1 and 2 have their own offsets, and any other value uses the fourth. Example:
        // finger 1, grandparent (1, 2, 0) and coefficient 10 give (-87.5, 17.2, -9.3).
        if (kojiPrst == 0)
            dodaj = new Vector3(-102.5f, -2.8f, -9.3f);
        else
        {
            if (kojiPrst == 1)
                dodaj = new Vector3(-97.5f, -2.8f, -9.3f);
            else
            {
                if (kojiPrst == 2)
                    dodaj = new Vector3(-102.5f, 1.8f, -9.3f);
                else
                    dodaj = new Vector3(-97.5f, 1.8f, -9.3f);

            }
        }
        transform.position = dodaj + posetnjaka * multiplyCoef;

    }
}
