/*
 * Shows only the icon at iconIndex and writes elementName into the text mesh. iconIndex must be
 * within icons.
 */
using UnityEngine;

public class SetTextAndIconUnlockedMini : MonoBehaviour {

	public GameObject[] icons;
	public TextMesh textt;
	private int trenutnoAktivan;

    public void SetElement(int iconIndex, string elementName)
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].SetActive(false);
        }
			icons[iconIndex].SetActive(true);
			textt.text=elementName;
			trenutnoAktivan=iconIndex;
	}

	public void KliknutoNaTebe()
	{
	}
}
