/*
 * Hides every hand at start and on each mouse press. On release, it shows only the hand at index
 * stanjeTutorijalaManikir - 1 while the tutorial is active; otherwise all hands stay hidden.
 */
using UnityEngine;

public class PodesiRukeManikir : MonoBehaviour {

    public Transform[] sveRuke;
	
	void Start () {
        UgasiSveRuke();
	}
	
	void LateUpdate () {
        if(Input.GetMouseButtonDown(0)) {
            UgasiSveRuke();
        }

        if (Input.GetMouseButtonUp(0)) {
            UkljuciPravi();
        }
    }

    private void UgasiSveRuke() {
        for(int i=0;i< sveRuke.Length; i++) {
            sveRuke[i].gameObject.SetActive(false);
        }
    }

    public void UkljuciPravi() {
        for(int i=0;i< sveRuke.Length; i++) {
            if(MainMenuManikir.tutorijalManikirAktivan && i== MainMenuManikir.stanjeTutorijalaManikir-1) {
                sveRuke[i].gameObject.SetActive(true);
            }
        }
    }
}
