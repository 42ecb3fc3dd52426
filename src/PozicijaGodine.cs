using UnityEngine;

public class PozicijaGodine : MonoBehaviour {

	// Use this for initialization

	public bool logujPoziciju;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (logujPoziciju){
			Vector3 pom = transform.position;
			Debug.Log (pom.y);
		}
		// The blend follows world y every frame, so moving the object drives the animation.
		GetComponent<Animator>().SetFloat("Blend", transform.position.y);
	}
}
