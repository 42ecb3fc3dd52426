/*
 * Switches a chicken between its falling and standing sprites and tints it. Every enable resets it
 * to the falling pose. The tint sets the normal parts to the given color and the dark parts to
 * half of that color.
 */
using UnityEngine;

public class ChickenScript : MonoBehaviour
{

    public GameObject fallingPart;
    public GameObject standingPart;
    public SpriteRenderer[] coloringParts;
    public SpriteRenderer[] darkColoringParts;
    bool isFalling = true;

	void OnEnable ()
    {
        isFalling = true;
        SetFallingState(isFalling);
    }

    public void SetFallingState(bool fall)
    {
        if (fall)
        {
            fallingPart.SetActive(true);
            standingPart.SetActive(false);
        }
        else
        {
            fallingPart.SetActive(false);
            standingPart.SetActive(true);
        }
    }



    public void SetColorOfChicken(Color color)
    {
        // The three-argument constructor sets alpha to 1, so the product halves RGB and keeps
        // alpha. For example, (1, 0.8, 0.2, 1) becomes (0.5, 0.4, 0.1, 1).
        Color darkColor = new Color(0.5f,0.5f,0.5f);
        for (int i = 0; i < coloringParts.Length; i++)
        {
            coloringParts[i].color = color;
        }
        for (int i = 0; i < darkColoringParts.Length; i++)
        {
            darkColoringParts[i].color = color * darkColor;
        }
    }
}
