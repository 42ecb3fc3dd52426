/*
 * Picks the scene the loading screen will open, then loads scene 1 asynchronously. Without the
 * "tutorijal111" key it sets that key and picks 22. Otherwise, VelicinaPande (default 1) below 4
 * picks 27 or 24, and 4 or more picks 17 or 2, taking the first of each pair when
 * "OstavljenDaSpava" is "da".
 */
using UnityEngine;
using System.Collections;

public class LoaderIzAge : MonoBehaviour {

	// Use this for initialization

	IEnumerator Start () {
		if (!BeetweenScenesManager.firstLoader){
			// The int overload of Random.Range excludes its upper bound, so rand is 1, 2 or 3.
			int rand = Random.Range(1,4);
			BeetweenScenesManager.numberForSplash = rand;
			transform.FindChild("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + rand);
		}
		if (!PlayerPrefs.HasKey("tutorijal111"))
		{
			Debug.Log ("***************** PALIM INTRO IZ ECLIPSA***************");
			PlayerPrefs.SetString("tutorijal111","sss");
			BeetweenScenesManager.sceneToLoad = 22;
		}
		else
		{
			int velicina = PlayerPrefs.GetInt("VelicinaPande",1);
			if (velicina < 4)
			{
				if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
				{
					BeetweenScenesManager.sceneToLoad = 27;
				}else
				{
					BeetweenScenesManager.sceneToLoad = 24;
				}
			}
			else{
				if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
				{
					BeetweenScenesManager.sceneToLoad = 17;
				}else
				{
					BeetweenScenesManager.sceneToLoad = 2;
				}
			
			}
		}
		async = Application.LoadLevelAsync(1); 
		yield return async; 
		Debug.Log("Loading complete MedjuScena"); 
	}
	private AsyncOperation async;
}
