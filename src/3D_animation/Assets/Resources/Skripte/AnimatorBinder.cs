/*
 * Holds one KontrolaAnimacijaTusiranje reference for the inspector; Start and Update do nothing.
 */
using UnityEngine;

public class AnimatorBinder : MonoBehaviour {

	public KontrolaAnimacijaTusiranje kontrolaAnimacijaTusiranje;
	
	void Start () {
	}

	void Update () {
	}
}
