/*
 * Loading screen: on enable it shows the children for the stored language and a splash sprite, and
 * requests a native ad from Komunikacija only on the first enable. It then loads the scene in the
 * static sceneToLoad asynchronously while Update scales loader_bar's x from the load progress, and
 * it deactivates itself once loading ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BeetweenScenesManager : MonoBehaviour {


	private AsyncOperation async;

	public	Transform loader_bar;
	public static int sceneToLoad = 22;
	public static bool firstLoader = true;
	public static int numberForSplash = 1;
	private float procenat;
	public static bool smanjioJeModel = false;
	public static bool povecaoJeModel = false;

	void OnEnable()
	{
		// A missing "jezik" key falls back to "Engleski", which takes the else branch.
		string arabicVar = PlayerPrefs.GetString("jezik","Engleski");

		if (arabicVar == "Arapski"){
			transform.GetChild (4).GetChild (3).gameObject.SetActive(true);
			transform.GetChild (4).GetChild (5).gameObject.SetActive(true);
		}
		else
		{
			transform.GetChild (4).GetChild (2).gameObject.SetActive(true);
			transform.GetChild (4).GetChild (2).GetComponent<SpriteRenderer>().enabled = true;
			transform.GetChild (4).GetChild (4).gameObject.SetActive(true);
		}
		// Loads the sprite at "Splash/" plus numberForSplash, e.g. 2 gives "Splash/2".
		transform.FindChild("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + numberForSplash);
		iPhoneSpeaker.ForceToSpeaker ();
		Resources.UnloadUnusedAssets();
		if (firstLoader){
			if (GameObject.Find("Komunikacija")!= null)
			{
				GameObject.Find("Komunikacija").SendMessage("UcitajNativeAd");
			}

		}
		// Cleared after the first enable so later enables skip the ad request; LoaderIzAge reads
		// it to choose a random splash.
		firstLoader = false;
		StartCoroutine ("UcitajScenu");
	}

	IEnumerator UcitajScenu()
	{
		loader_bar.transform.localScale = new Vector3(0f,loader_bar.transform.localScale.y,loader_bar.transform.localScale.z);
		async = Application.LoadLevelAsync(sceneToLoad);
		yield return async;
		Debug.Log ("Loading complete");
		gameObject.SetActive(false);
	}

	private void Update()
	{
		// x scale is progress times 4, e.g. progress 0.25 gives x 1.
		procenat = async.progress * 4;
		loader_bar.transform.localScale = new Vector3(procenat,loader_bar.transform.localScale.y,loader_bar.transform.localScale.z);
	}


}
