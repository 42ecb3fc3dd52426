/*
 * On enable, unloads unused assets and loads the scene whose index is in the static
 * sceneForLoadMedjuscena asynchronously, hiding Ugasi first. The object turns itself off when
 * loading ends, and Update stretches loader_bar along x to show progress.
 */
using UnityEngine;
using System.Collections;

public class MedjuScenaLoader : MonoBehaviour {
	
	static public int sceneForLoadMedjuscena = 1;
	
	public Transform loader_bar;
	
	public GameObject Ugasi;
	public GameObject[] logoi;
	
	public bool Unity_pro=true;
	
	AsyncOperation async;
	private float procenat;
	
	void OnEnable()
	{
		Resources.UnloadUnusedAssets ();
		
		StartCoroutine("UcitajScenu"); 
		
	}
	

	
	
	
	int i_test = 1;
	void UpaliLogo(int arg){
	}
	
	IEnumerator UcitajScenu()
	{
		if (Ugasi != null) {
			Ugasi.SetActive(false);
		}


		async = Application.LoadLevelAsync (sceneForLoadMedjuscena);
		
		yield return async;
		
		Debug.Log ("Loading complete");
		
		this.gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// StartCoroutine runs up to the first yield inside OnEnable, so async is set before Update
		// runs. A progress of 0.5 gives an x scale of 2.
		procenat = async.progress * 4;
		
		loader_bar.transform.localScale = new Vector3 (procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		
	}
}
