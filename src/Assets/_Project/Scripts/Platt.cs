using UnityEngine;

public class Platt : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }




    /// <summary>
    /// Deactivates its own object once no camera renders it, unless Pudla.Mrtav is set.
    /// </summary>
    void OnBecameInvisible()
    {
        if (!Pudla.Mrtav)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
