/*
 * Shows every mirror animation object while KontrolaEnergija.prljaviZubi is set and hides them
 * otherwise. The flag is checked at start and when decor is turned off, while turning decor on
 * hides them regardless.
 */
using UnityEngine;

public class SetMirrors : MonoBehaviour
{
	public GameObject[] mirrorsAnims;
	
	void Start ()
	{
		if (KontrolaEnergija.prljaviZubi) {
			SetDirtyTeeth ();
		} else {
			SetCleanTeeth ();
		}
	}
	
	public void UpaljenDecor ()
	{
		SetCleanTeeth ();
	}
	
	public void UgasenDecor ()
	{
		if (KontrolaEnergija.prljaviZubi) {
			SetDirtyTeeth ();
		} else {
			SetCleanTeeth ();
		}
	}

	public void SetCleanTeeth ()
	{
		for (int i=0; i<mirrorsAnims.Length; i++) {
			mirrorsAnims [i].SetActive (false);
		}
	}
	
	public void SetDirtyTeeth ()
	{
		for (int i=0; i<mirrorsAnims.Length; i++) {
			mirrorsAnims [i].SetActive (true);
		}
	}
}
