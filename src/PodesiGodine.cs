/*
 * At start, writes i-1 into child i's first Text for children 1 to childCount-3.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiGodine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		for (int i = 1; i < transform.childCount - 2; i ++)
		{
			transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i - 1).ToString();
		}
	}

}
