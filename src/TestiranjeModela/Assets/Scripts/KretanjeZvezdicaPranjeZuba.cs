/*
 * Moves the object on a circle around its Awake position at angle Time.time*freq, with the radius
 * growing by one unit per second so it spirals outward. The object is destroyed 1.5 seconds after
 * it is enabled.
 */
using UnityEngine;
using System.Collections;

public class KretanjeZvezdicaPranjeZuba : MonoBehaviour {

	public float speed;

	
	public float freq;

	
	float xPos;

	float yPos;



	float xPosStart;

	float yPosStart;

	void Awake(){
		xPosStart = transform.position.x;
		yPosStart = transform.position.y;
	}
	

	void OnEnable(){
		StartCoroutine ("UnistiSe");
		
	}
	
	IEnumerator UnistiSe(){
		yield return new WaitForSeconds (1.5f);
		Destroy (gameObject);
	}

	void Update () {

		xPos = xPosStart + ( speed * (float) System.Math.Cos((double) Time.time * freq));
		
		yPos = yPosStart + ( speed * (float) System.Math.Sin((double) Time.time * freq));


		speed += Time.deltaTime;
		
		transform.position = new Vector3 (xPos, yPos, transform.position.z);

	}

}
