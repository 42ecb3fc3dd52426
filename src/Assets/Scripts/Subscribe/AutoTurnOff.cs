/*
 * Hides its object a set time after each enable, 3.2 seconds by default.
 */
using UnityEngine;

public class AutoTurnOff : MonoBehaviour
{
    public float timeOfDeath = 3.2f;
    void OnEnable()
    {
        Invoke("TurnOfYourself", timeOfDeath);
    }

    void TurnOfYourself()
    {
        gameObject.SetActive(false);
    }
}
