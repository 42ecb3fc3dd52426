/*
 * Puts the inspector text in a GUIText twice, first raw and then reshaped by ArabicFixer, so the
 * two can be compared.
 */
using UnityEngine;
using ArabicSupport;


public class SetArabicTextExample : MonoBehaviour {

	public string text;


	void Start () {
		// simplified use:

		gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix(text, false, false);
	}
	
	void Update () {
		
	}
}
