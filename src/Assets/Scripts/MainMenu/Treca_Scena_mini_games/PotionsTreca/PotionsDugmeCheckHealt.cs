/*
 * Each time this object is enabled, shows pulseBolestan if KontrolaEnergija.bolestanJe is true and
 * hides it otherwise; later flag changes show only after it is re-enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PotionsDugmeCheckHealt : MonoBehaviour {


    public GameObject pulseBolestan;

    void OnEnable()
    {
        
        if(KontrolaEnergija.bolestanJe)
        {
            pulseBolestan.SetActive(true);
        }
        else
        {
            pulseBolestan.SetActive(false);
        }


    }
}
