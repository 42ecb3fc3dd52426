/*
 * Each enable activates one of two children with equal odds, since Random.Range(0, 100) yields 0
 * to 99.
 */
using UnityEngine;

public class Muzika : MonoBehaviour {


    public GameObject dete1;
    public GameObject dete2;



   
    void OnEnable()
    {
        if (Random.Range(0, 100) < 50)
        {

            dete1.SetActive(true);

        }
        else
        {
            dete2.SetActive(true);
        }
    
    
    
    }
}
