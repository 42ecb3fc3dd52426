/*
 * On each particle hit, it spawns a splash at the colliding object's x, this object's y and a
 * fixed z of -0.2.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {

	public GameObject splash;

	private Vector3 pozDole;
	
	void Start () {

	}
	
	void OnParticleCollision(GameObject other) 
	{
		pozDole = new Vector3 (other.transform.position.x, gameObject.transform.position.y, -0.2f);

		Instantiate (splash, pozDole, gameObject.transform.rotation);
	}

}
