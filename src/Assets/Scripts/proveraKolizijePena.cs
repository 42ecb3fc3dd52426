/*
 * When a particle hits this object, it plays the PenaReverse animation and destroys the object 0.1
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class proveraKolizijePena : MonoBehaviour {
 
	void Start () {
	
	}

	void OnParticleCollision(GameObject other) 
	{
		gameObject.GetComponent<Animation> ().Play("PenaReverse");

		StartCoroutine ("UnistiObjekat");
	}

	IEnumerator UnistiObjekat(){

		yield return new WaitForSeconds(0.1f);

		Destroy (gameObject);
	}


}
