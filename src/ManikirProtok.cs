/*
 * Reacts to a completed purchase or reward. It first asks whichever coin counter object exists to
 * refresh, then opens either the full-game dialog or the reward dialog. PodesiRewardDijalog sets
 * the reward text by source. Video and Invite also add coins both to the brojKoina preference and
 * to CoinsKontroler.brojKoina, while the coin-pack sources change only the text and its position.
 */
using UnityEngine;

public class ManikirProtok : MonoBehaviour {

	public GameObject dialogPosleFullGame;
	public GameObject dialogPosleCoins;

	public TextMesh rewardText;

	/// <summary>
	/// Tries three spellings of the coin counter object in order and messages only the first one
	/// found. Screens is used only when scene 12 is loaded.
	/// </summary>
	public void OsveziPosleKupovine(string arg){
        if (GameObject.Find ("CoinsController") != null) {
            GameObject.Find ("CoinsController").SendMessage ("OsveziBrojKoina");
        } else if (GameObject.Find ("CoinsControler") != null) {
            GameObject.Find ("CoinsControler").SendMessage ("OsveziBrojKoina");
        } else if (GameObject.Find ("CoinsKontroler") != null) {
            GameObject.Find ("CoinsKontroler").SendMessage ("OsveziBrojKoina");
        }else if (GameObject.Find ("Screens") != null && Application.loadedLevel == 12) {
			GameObject.Find ("Screens").SendMessage ("OsveziBrojCoina");
		}

		if (arg == "fullgame") {
			UpaliPosleKupovineDijalog ();
		} else {
			UpaliRewardDijalog (arg);
		}
	}

	void UpaliPosleKupovineDijalog(){
		dialogPosleFullGame.SetActive (true);
	}

	public void UpaliRewardDijalog(string odakle){
		PodesiRewardDijalog(odakle);
		dialogPosleCoins.SetActive (true);
	}

	void PodesiRewardDijalog(string odakle){

		// Default text position. Wider amounts move the text further left: -0.588 for 1000 and
		// 5000, and -0.798 for 15000.
		rewardText.transform.localPosition = new Vector3(-0.483f, 0.319f,0f);
		if (odakle == "Video") {
			// The video amount comes from Komunikacija.dobitakVideo. An unknown source leaves the
			// text as it was, but the dialog still opens.
			rewardText.text = "+" + Komunikacija.dobitakVideo;
			int prethodno = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", prethodno + Komunikacija.dobitakVideo);

			CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;


		} else if (odakle == "Invite") {
			int broj = 100;
			rewardText.text = "+" + broj.ToString ();
			int prethodno = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", prethodno + 100);
			CoinsKontroler.brojKoina += 100;


		} else if (odakle == "PileOfCoins") {
			int broj = 1000;
			rewardText.transform.localPosition = new Vector3(-0.588f, 0.319f,0f);
			rewardText.text = "+" + broj.ToString ();

		} else if (odakle == "BagOfCoins") {
			int broj = 5000;
			rewardText.transform.localPosition = new Vector3(-0.588f, 0.319f,0f);
			rewardText.text = "+" + broj.ToString ();

		} else if (odakle == "ChestOfCoins") {
			int broj = 15000;
			rewardText.transform.localPosition = new Vector3(-0.798f, 0.319f,0f);
			rewardText.text = "+" + broj.ToString ();

		}


	}
}
