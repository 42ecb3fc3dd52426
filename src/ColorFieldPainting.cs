/*
 * Colors a field and picks which cube sprite it shows. PaintFields tints the first child at half
 * alpha and all cubes at full alpha. SetTheCube hides the cubes and then shows one of them
 * according to the field's place in the row.
 */
using UnityEngine;

public class ColorFieldPainting : MonoBehaviour {

    public GameObject[] cubesAll;

    /// <summary>
    /// This flag is static, so every field shares it when choosing the sprite for a middle element.
    /// </summary>
    public static bool typeOfMiddleElementIsFirst = true;


    public void PaintFields(Color color)
    {
        transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, 0.5f);

        for (int i = 0; i < cubesAll.Length; i++)
        {
            cubesAll[i].GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, 1f);
        }
    }


    public void SetTheCube(string type)
    {
        // The last two entries are skipped here, so they keep their current active state.
        for (int i = 0; i < cubesAll.Length - 2; i++)
        {
            cubesAll[i].SetActive(false);
        }

        if (type == "leftEdge")
        {
            cubesAll[0].SetActive(true);
        }
        else if (type == "rightEdge")
        {
            cubesAll[3].SetActive(true);
        }
        else if (typeOfMiddleElementIsFirst)
        {
            cubesAll[1].SetActive(true);
        }
        else
        {
            cubesAll[2].SetActive(true);
        }
    }
}
