/*
 * On start, activates one hat from kape, chosen by saved values: "characterActive0" when it is
 * non-zero, otherwise "characterActive5" when "costumeSelected" is 1. Some values are redirected
 * to higher array slots.
 */
using UnityEngine;

public class SrediKapeIKose : MonoBehaviour {
    public GameObject[] kape;
	// Use this for initialization
	void Start () {
        int ind =   PlayerPrefs.GetInt("characterActive0", 0);
        if (ind != 0) {
            Debug.Log("kape aktivne");
            // Values 15 to 21 map to elements 28 to 34 (value + 13). Any other non-zero value is
            // used as the index itself. Example: 17 gives kape[30] and 5 gives kape[5].
            if (ind == 15)
            {
                kape[28].SetActive(true);
            }
            else if (ind == 16)
            {
                kape[29].SetActive(true);
            }
            else if (ind == 17)
            {
                kape[30].SetActive(true);
            }
            else if (ind == 18)
            {
                kape[31].SetActive(true);
            }
            else if (ind == 19)
            {
                kape[32].SetActive(true);
            }
            else if (ind == 20)
            {
                kape[33].SetActive(true);
            }
            else if (ind == 21)
            {
                kape[34].SetActive(true);
            }
            else
            {
                if (kape[ind] != null)
                {
                    kape[ind].SetActive(true);
                }
            }
        }
        else if (PlayerPrefs.GetInt("costumeSelected", 0) == 1) {
            int i = PlayerPrefs.GetInt("characterActive5", 0);
            Debug.Log("kostimi aktivni " + i);
            // Costume value 13 gives kape[35] and 15 gives kape[36]. Value 16 activates nothing.
            // Any other value uses value + 15: 2 gives kape[17] and 0 gives kape[15].
            if (i == 13)
            {
                if (kape[35] != null)
                {
                    kape[35].SetActive(true);
                }
            }
            else if (i == 15)
            {
                Debug.Log("upali 36");
                if (kape[36] != null)
                {
                    kape[36].SetActive(true);
                }
            }
            else if (i != 16) {
                Debug.Log("upali " + (i+15).ToString());
                if (kape[i+15] != null)
                {
                    kape[i+15].SetActive(true);
                }
            }


        }
	}
	
}
