/*
 * Handles a sprite that makes its grandparent platform vanish. Once armed by PotvrdiGashenje,
 * becoming visible fires the grandparent's UgasiSe animator trigger 1 to 4 seconds later. Leaving
 * view below the camera disarms it and deactivates the grandparent, returning it to its pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class NestajanjeSprite : MonoBehaviour
{
    bool UgasiSe;
    public void PotvrdiGashenje()
    {
        UgasiSe = true;    
    }
    void OnBecameVisible()
    {
        // The delay is picked at random each time the sprite appears. Nestani does nothing unless
        // the sprite was armed.
        Invoke("Nestani", Random.Range(1f, 4f));
    }
    void OnBecameInvisible()
    {
        if (!Pudla.Mrtav)
        {
            if (Camera.main != null)
            {
                Vector3 poz = Camera.main.transform.position;
                // The platform is recycled only when the camera's y is above the sprite, meaning
                // it scrolled off the bottom rather than the top.
                if (poz.y > transform.position.y)
                {
                    UgasiSe = false;
                    if (transform.parent.parent.gameObject != null)
                    {
                        transform.parent.parent.gameObject.SetActive(false);
                    }
                }
            }
        }
        
    }

    void Nestani()
    {
        if (UgasiSe)
        {
            // Disarming first makes the trigger fire once per arming.
            UgasiSe = false;
            transform.parent.parent.GetComponent<Animator>().SetTrigger("UgasiSe");
        }

    }
}
