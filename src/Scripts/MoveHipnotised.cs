/*
 * Once moveToEyes is set, moves this object toward eyesLocator each frame. On arrival it hides
 * itself and returns to its starting position.
 */
using UnityEngine;

public class MoveHipnotised : MonoBehaviour {

	public bool moveToEyes=false;
	public GameObject eyesLocator;
	private Vector3 startPosition;

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if (moveToEyes==true) {
			float dist = Vector3.Distance(transform.position, eyesLocator.transform.position); 
			if (dist < 0.01f) {
				moveToEyes=false;
				gameObject.SetActive(false);
				transform.position=startPosition;
			}
			else {
				// The step is 0.7 units per second, so it moves at the same speed at any frame
				// rate.
				transform.position = Vector3.MoveTowards( transform.position, eyesLocator.transform.position, Time.deltaTime * 0.7f);
			}

		}

	}



}
