using UnityEngine;

public class zalepiDesnoRedHands : MonoBehaviour {
	public Camera GlavnaKameran;
	// Use this for initialization
	void Awake () {
		// At Awake, moves this object horizontally to the camera's right screen edge, keeping its
		// y and z.
		transform.position = new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width , 0 )).x, transform.position.y, transform.position.z);
	}
	
}
