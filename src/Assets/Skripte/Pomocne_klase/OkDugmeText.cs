/*
 * On each enable, sets the TextMesh text from the jezik preference; Arabic text goes through
 * ArabicFixer.Fix first.
 */
using UnityEngine;

public class OkDugmeText : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
        string jez = PlayerPrefs.GetString ("jezik","Engleski");

        if (jez == "Arapski") {
            GetComponent<TextMesh> ().text = ArabicSupport.ArabicFixer.Fix ("حسنا");
        } else {
            GetComponent<TextMesh> ().text = ("确定");
        }
	}
}
