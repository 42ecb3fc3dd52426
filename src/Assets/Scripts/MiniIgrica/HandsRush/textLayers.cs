/*
 * Applies the sorting layer name and order set in the inspector to this object's renderer at
 * Start, and again whenever RefreshText is called after they change.
 */
using UnityEngine;

public class textLayers : MonoBehaviour {
	public int sortingLayer;
	public string sortingID = "Default";

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = sortingID;
		GetComponent<Renderer>().sortingOrder = sortingLayer;
	}
	public void RefreshText(){
		GetComponent<Renderer>().sortingLayerName = sortingID;
		GetComponent<Renderer>().sortingOrder = sortingLayer;
	}
}
