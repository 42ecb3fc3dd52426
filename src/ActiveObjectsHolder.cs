/*
 * Holds the drops that are currently falling as children of this transform and controls them as a
 * group. EnableFalling and DisableFalling switch the DropScript falling flag on every child.
 * ReturnAllToParent empties the group: it first lowers the spawn counter in FallingControll by the
 * number of children, then matches each child by exact name to one of six pool transforms, resets
 * its position and deactivates it.
 */
using UnityEngine;

public class ActiveObjectsHolder : MonoBehaviour
{
    public Transform sizeOneObjectsColor1;
    public Transform sizeTwoObjectsColor1;
    public Transform sizeThreeObjectsColor1;
    public Transform sizeOneObjectsColor2;
    public Transform sizeTwoObjectsColor2;
    public Transform sizeThreeObjectsColor2;

    public FallingControll fallControll;

    public void EnableFalling()
    {
        // Every child must carry a DropScript, or GetComponent returns null and the assignment
        // throws.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<DropScript>().activateFalling = true;
        }
    }


    public void DisableFalling()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<DropScript>().activateFalling = false;
        }
    }


    public void ReturnAllToParent()
    {
        Debug.LogWarning("number of children: " + transform.childCount);
        // The count is read once because reparenting shrinks childCount during the loop.
        int numberOfChildren = transform.childCount;
        // Lowers FallingControll's counter by the number of drops removed here, so that counter
        // does not include drops that were cleared.
        fallControll.DecreaseNumberOfFallen(numberOfChildren);
        for (int i = 0; i < numberOfChildren; i++)
        {
            // Always takes child 0: each reparent removes the current first child from this
            // transform, so the next one moves into index 0.
            Transform targetTransform = transform.GetChild(0);

            if (targetTransform.name == "Color1Drop")
            {
                targetTransform.parent = sizeOneObjectsColor1;
                // Placing it at the pool's origin and deactivating it leaves it ready for
                // FallingControll to pick up again with GetChild(0).
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            if (targetTransform.name == "Color1DropSize2")
            {
                targetTransform.parent = sizeTwoObjectsColor1;
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            if (targetTransform.name == "Color1DropSize3")
            {
                targetTransform.parent = sizeThreeObjectsColor1;
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            if (targetTransform.name == "Color2Drop")
            {
                targetTransform.parent = sizeOneObjectsColor2;
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            if (targetTransform.name == "Color2DropSize2")
            {
                targetTransform.parent = sizeTwoObjectsColor2;
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            if (targetTransform.name == "Color2DropSize3")
            {
                targetTransform.parent = sizeThreeObjectsColor2;
                targetTransform.localPosition = Vector3.zero;
                targetTransform.gameObject.SetActive(false);
                continue;
            }
            // A name outside the six expected pool names only logs an error; the child is not
            // moved.
            Debug.LogError("name not found: " + targetTransform.name);
        }
    }
}
