/*
 * On enable, it moves this object's x to the right screen edge as seen by the camera, but only if
 * a camera is assigned.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {

	public Camera GlavnaKameran;
	private float xPoz;

	void OnEnable () 
	{
		if (GlavnaKameran != null) 
		{
			xPoz =  GlavnaKameran.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
			transform.position = new Vector3 (xPoz, transform.position.y, transform.position.z);
		}
	}
}
