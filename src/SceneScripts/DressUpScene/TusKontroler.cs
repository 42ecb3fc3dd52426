/*
 * Shows the first child while KontrolaEnergija.prljavJe is set and hides it otherwise, checking at
 * start and when decor is turned off; turning decor on hides it regardless.
 */
using UnityEngine;

public class TusKontroler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (KontrolaEnergija.prljavJe) {
			SetDirty();
		} else {
			SetClean();
		}
	}
	
	public void UpaljenDecor(){
		SetClean();
	}
	
	public void UgasenDecor(){
		if (KontrolaEnergija.prljavJe) {
			SetDirty();
		} else {
			SetClean();
		}
	}
	
	public void SetClean(){
		transform.GetChild(0).gameObject.SetActive(false);
	}
	
	public void SetDirty(){
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
