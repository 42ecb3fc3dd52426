/*
 * On enable, it snaps this object to the camera's left screen edge and records the brush position
 * in a static field.
 */
using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour {

	public Camera GlavnaKamera;
	private float xPoz;

    public static Vector3 pocPozCetkice;

    public Transform cetkica;

	void OnEnable () 
	{
		// Passing this object's z as the depth keeps the edge correct for a perspective camera.
		xPoz =  GlavnaKamera.ScreenToWorldPoint (new Vector3 (0, 0, transform.position.z)).x;

		Debug.Log ("***********************************");
		Debug.Log("xPoz je " + xPoz + " za objekat : " + gameObject.name);
		transform.position = new Vector3 (xPoz, transform.position.y, transform.position.z);

        pocPozCetkice = cetkica.position;
	}
}
