/*
 * When the sprite leaves view, it deactivates its grandparent platform, provided Pudla.Mrtav is
 * false and the platform has fallen far enough below the camera. The holder scan can then reuse
 * it. Any exception is logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObicnaSprite : MonoBehaviour
{
    void OnBecameInvisible()
    {
        try
        {
            if (!Pudla.Mrtav)
            {
                if (Camera.main != null)
                {
                    // The platform must be more than 5 units below the camera's y. With the camera
                    // at 12, a sprite at 6 is recycled but one at 8 is not.
                    if (Camera.main.transform.position.y - 5f > transform.position.y)
                    {
                        if (transform.parent.parent.gameObject != null)
                        {
                            transform.parent.parent.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        catch (System.Exception greska)
        {
            Debug.Log(greska.ToString());
        }

    }
}
