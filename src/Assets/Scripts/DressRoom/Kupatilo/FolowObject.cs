/*
 * Hides this object's SkinnedMeshRenderer while the Animator's IntSwitch integer equals 5 and
 * shows it otherwise, checked every frame after animation runs.
 */
using UnityEngine;

public class FolowObject : MonoBehaviour
{
    /// <summary>
    /// Tracks the last applied state, so the renderer is toggled only when IntSwitch moves into or
    /// out of 5.
    /// </summary>
    private bool ugasen;

    public Animator anim;

    void Start()
    {
    }

    void LateUpdate()
    {
        if (anim.GetInteger("IntSwitch") == 5)
        {
            if (!ugasen)
            {
                ugasen = true;
                GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
        }
        else
        {
            if (ugasen)
            {
                ugasen = false;
                GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
        }
    }
}
