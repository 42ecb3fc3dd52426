/*
 * When L is released, saves a screenshot at three times screen resolution into the persistent data
 * folder and logs its path.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.L)) {
			Application.CaptureScreenshot (Application.persistentDataPath + "/Screen" + DateTime.Now.ToLongTimeString () + ".png", 3);
			Debug.Log (Application.persistentDataPath + "/Screen" + DateTime.Now.ToLongTimeString () + ".png");
		}
	}
}
