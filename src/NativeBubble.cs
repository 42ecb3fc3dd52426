/*
 * Shows a native ad bubble filled from the Komunikacija singleton each time it is enabled. It
 * registers its three buttons and checks that the ad is fully loaded, deactivating itself if
 * either check fails. Otherwise it builds the icon sprite, falling back to the first
 * texturesBubble entry, and notifies the Komunikacija object. It notifies that object again on
 * disable.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class NativeBubble : MonoBehaviour {

	public Text callToActionTXT;
	public Text titleTXT;
	public Image ikonica;

	public GameObject ctaButton;
	public GameObject adchoiceButton;
	public GameObject iconButton;

	// Use this for initialization
	void OnEnable () {
		iconButton.name = "IkonicaDugme";
		titleTXT.text = Komunikacija.adtitleFace;
		callToActionTXT.text = Komunikacija.adCalltoActionFace;


		if(!Komunikacija.instance.RegisterForBubble(ctaButton, iconButton, adchoiceButton)){
			this.gameObject.SetActive(false);
			return;
		}


		if (!Komunikacija.instance.unifiedNativeAdFullyLoadedBubble) {
			this.gameObject.SetActive (false);
			return;
		}

		if (Komunikacija.instance.iconBubble != null) {
			// The sprite covers the whole texture with a centred pivot.
			ikonica.sprite = Sprite.Create (Komunikacija.instance.iconBubble, new Rect (0, 0, Komunikacija.instance.iconBubble.width, Komunikacija.instance.iconBubble.height), new Vector2 (0.5f, 0.5f));
		}
		else {
			ikonica.sprite = Sprite.Create (Komunikacija.instance.texturesBubble[0], new Rect (0, 0, Komunikacija.instance.texturesBubble[0].width, Komunikacija.instance.texturesBubble[0].height), new Vector2 (0.5f, 0.5f));
		}


		if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PrikazanNativeBubble();
		}

	}

	void OnDisable(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().SklonjenNativeBubble ();
		}
	}


}
