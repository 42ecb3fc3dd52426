/*
 * Sets this camera's viewport from the screen aspect ratio once, in Awake. The viewport narrows as
 * the aspect grows, and it always stays horizontally centred, because x + w/2 = 0.5.
 */
using UnityEngine;

public class CameraRect : MonoBehaviour
{
    public Camera camera;

    void Awake()
    {
        float sirinaEkrana = (float)Screen.width / (float)Screen.height;
        float x = 0.64f * sirinaEkrana - 0.3f;
        float w = -1.28f * sirinaEkrana + (1.28f * 1.25f);

        camera.rect = new Rect(x, 0.27f, w, 0.48f);
    }
}
