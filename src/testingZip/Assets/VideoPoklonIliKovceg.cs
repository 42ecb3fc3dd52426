/*
 * On enable, shows the first child and hides the second when Komunikacija.prikaziKovceg is true,
 * and the reverse otherwise. At least two children are required.
 */
using UnityEngine;

public class VideoPoklonIliKovceg : MonoBehaviour {

    void OnEnable() {
        if (Komunikacija.prikaziKovceg)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
