/*
 * A select button that shows one of several prepared looks, chosen by SelectButtonType, with
 * setters for its price and unlock-level labels.
 */
using UnityEngine;

public class SelectButtonInterface : MonoBehaviour {

	/// <summary>
	/// The int values index izgledi, so the array order must follow this enum.
	/// </summary>
	public enum SelectButtonType {Selected = 0, LockedUntilLevel = 1, Select = 2, Premium = 3, Buy = 4, LockedSpecial = 5, LockedEaster = 6, LockedPainting = 7}

	// po jedan izgled dugmeta za svaki SelectButtonType, istim redom
	public GameObject[] izgledi;
	public TextMesh buyPriceText;
	public TextMesh unlockAtLevelText;

	/// <summary>
	/// Hides every look first, so exactly one stays visible; izgledi must be longer than (int)tip.
	/// </summary>
	public void Activate(SelectButtonType tip)
	{
		for (int i = 0; i < izgledi.Length; i++)
		{
			izgledi[i].SetActive(false);
		}
		izgledi[(int)tip].SetActive(true);
	}

	public void SetBuyPriceText(int cena)
	{
		buyPriceText.text = cena.ToString();
	}

	public void SetUnlockAtLevelText(int level)
	{
		unlockAtLevelText.text = level.ToString();
	}
}
