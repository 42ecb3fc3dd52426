/*
 * Defines a component whose Start method runs no code.
 */
using UnityEngine;

public class PodesavanjeModelaTusiranje : MonoBehaviour {

	void Start () 
	{
	}

}
