/*
 * On start, sets this object's x to the world x that HUDCamera gives for screen point (0, 0),
 * keeping its own y and z.
 */
using UnityEngine;

public class DugmiciLevo : MonoBehaviour {

    public Camera HUDCamera;

	// Use this for initialization
	void Start () {

        float pozx;

        Vector3 levi = HUDCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));

        pozx = levi.x;

        this.transform.position = new Vector3(pozx, this.transform.position.y, this.transform.position.z);
	
	}

    
}
