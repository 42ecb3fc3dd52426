/*
 * At start, moves the object horizontally to the left or right screen edge as seen by the main
 * camera, keeping its own y and z.
 */
using UnityEngine;

public class AlingmentScript : MonoBehaviour
{

    public bool alignLeft = true;
    void Start()
    {
        float xPosition;
        if (alignLeft)
        {
            Vector3 vect = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
            xPosition = vect.x;
        }
        else
        {
            Vector3 vect = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
            xPosition = vect.x;
        }

        transform.position = new Vector3(xPosition, transform.position.y, transform.position.z);
    }
}
