/*
 * When enabled, moves the X, Y and win messages into one of two preset layouts, depending on
 * whether the single-player manager and the X message are both active.
 */
using UnityEngine;

public class PodesiPorukuIksOks : MonoBehaviour {

	public GameObject singlePlayerManager;
	public Transform porukaX;
	public Transform porukaY;
	public Transform porukaWon;

	void OnEnable () {
		// Both active gives the higher layout, with X and Y at y 0.21 instead of -0.63.
		if(singlePlayerManager.activeInHierarchy && porukaX.gameObject.activeInHierarchy){
			porukaX.localPosition = new Vector3 (-2.334f, 0.21f, 0);
			porukaY.localPosition = new Vector3 (-2.334f, 0.21f, 0);
			porukaWon.localPosition = new Vector3 (-0.29f, -1.51f, 0);
		}else{
			porukaX.localPosition = new Vector3 (-2.334f, -0.63f, 0);
			porukaY.localPosition = new Vector3 (-2.334f, -0.63f, 0);
			porukaWon.localPosition = new Vector3 (-0.29f, -2.57f, 0);
		}
	}
}
