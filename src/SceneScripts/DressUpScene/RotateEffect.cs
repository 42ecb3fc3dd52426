using UnityEngine;

public class RotateEffect : MonoBehaviour {

	public bool rotate = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The step is fixed per frame, so spin speed follows the frame rate.
		if(rotate)
			gameObject.transform.Rotate(0, 0, -0.05f);
	}
}
