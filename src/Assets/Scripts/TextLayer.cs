/*
 * At start, it applies the configured sorting layer name and order to this object's renderer.
 * RefreshText applies them again after either field is changed at runtime.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {

	public int sortingOrder;
	public string NazivLayera = "Default";

	void Start () 
	{
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}

	public void RefreshText(){

		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;

	}

}
