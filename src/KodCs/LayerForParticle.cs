/*
 * On start, puts this object's renderer into the named sorting layer at the given order.
 */
using UnityEngine;

public class LayerForParticle : MonoBehaviour {

    public string layer;
    public int red_broj;

	// Use this for initialization
	void Start () {

        gameObject.GetComponent<Renderer>().sortingLayerName = layer;
        gameObject.GetComponent<Renderer>().sortingOrder = red_broj;
	
	}
	
	
}
