/*
 * Acts as a catch zone for one color. When a drop enters, its name decides whether it counts as
 * color1 or color2, and the result is compared with isColor1Field. On a match, the drop is frozen,
 * MainControll is told it was caught, its chickens switch to standing, a sound plays, and after
 * 0.1 seconds the drop goes back to its pool by exact name. On a mismatch the drop is frozen and
 * MainControll receives ElementWasWrong with this field's color.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FieldScript : MonoBehaviour
{
    public bool isColor1Field = false;

    public Transform sizeOneObjectsColor1;
    public Transform sizeTwoObjectsColor1;
    public Transform sizeThreeObjectsColor1;
    public Transform sizeOneObjectsColor2;
    public Transform sizeTwoObjectsColor2;
    public Transform sizeThreeObjectsColor2;

    public static float timeOfSound;

    public SoundControl soundCtrl;

    void OnTriggerEnter(Collider other)
    {
        // The substring test matches all three color1 names, because they all contain
        // "Color1Drop". Any other collider is treated as color2.
        if (other.name.Contains("Color1Drop"))
        {
            waitUntilDone = true;
            if (isColor1Field)
            {
                GoodTrigger(other.transform);
            }
            else
            {
                BadTrigger(other.transform);
            }
        }
        else
        {
            waitUntilDone = true;
            if (isColor1Field)
            {
                BadTrigger(other.transform);
            }
            else
            {
                GoodTrigger(other.transform);
            }
        }
    }

    bool waitUntilDone = false;

    IEnumerator WaitAndMove(Transform other)
    {
        // Turning off the collider and the fall right away keeps the drop from entering other
        // triggers while the coroutine waits.
        other.GetComponent<BoxCollider>().enabled = false;
        other.GetComponent<DropScript>().activateFalling = false;

        // The receiver is looked up by scene object name each time, so an object named
        // "MainControll" must exist or Find returns null.
        GameObject.Find("MainControll").SendMessage("CaughtOneElement");

        for (int i = 0; i < other.childCount; i++)
        {
            // Only active chicken children are switched, because inactive children may have no
            // visible pose.
            if (other.GetChild(i).gameObject.activeInHierarchy)
            {
                other.GetChild(i).GetComponent<ChickenScript>().SetFallingState(false);
            }
        }
        soundCtrl.PustiZvuk(1);
        yield return new WaitForSeconds(0.1f);

        if (other.name == "Color1Drop")
        {
            other.parent = sizeOneObjectsColor1;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        else if (other.name == "Color1DropSize2")
        {
            other.parent = sizeTwoObjectsColor1;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        else if (other.name == "Color1DropSize3")
        {
            other.parent = sizeThreeObjectsColor1;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        else if (other.name == "Color2Drop")
        {
            other.parent = sizeOneObjectsColor2;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        else if (other.name == "Color2DropSize2")
        {
            other.parent = sizeTwoObjectsColor2;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        else if (other.name == "Color2DropSize3")
        {
            other.parent = sizeThreeObjectsColor2;
            other.localPosition = Vector3.zero;
            other.gameObject.SetActive(false);
        }
        // The flags are restored before deactivation so the pooled object is ready for its next
        // spawn; DropScript's OnEnable also resets them.
        other.GetComponent<BoxCollider>().enabled = true;
        other.GetComponent<DropScript>().activateFalling = true;
        other.gameObject.SetActive(false);
        waitUntilDone = false;

        other.GetComponent<DropScript>().isDead = false;
    }


    void GoodTrigger(Transform other)
    {
        // isDead stops a second trigger contact from starting another coroutine for the same drop;
        // it is cleared at the end of WaitAndMove.
        if (!other.GetComponent<DropScript>().isDead)
        {

            other.GetComponent<DropScript>().isDead = true;
            // The string overload of StartCoroutine passes the transform as the single argument.
            StartCoroutine("WaitAndMove", other);

        }
    }

    void BadTrigger(Transform other)
    {
        other.GetComponent<BoxCollider>().enabled = false;
        other.GetComponent<DropScript>().activateFalling = false;
        Debug.Log("Death");
        // The bool sent identifies this field's color to MainControll.
        GameObject.Find("MainControll").SendMessage("ElementWasWrong", isColor1Field);
    }
}
