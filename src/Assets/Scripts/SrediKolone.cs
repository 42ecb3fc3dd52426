/*
 * Once at start, it places four columns across the HUD camera's width. The outer two sit 0.7 units
 * in from the screen edges, and the inner two sit at the thirds between them.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {

	public Transform[] kolone;
	public Camera HUDCamera;

	void Start () 
	{
		float xMin;
		float xMax;

		float zelenaX;
		float crvenaX;

		//Umesto Main Cameras (Ortografic), Sirina HUD kamere
		xMin = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		xMax = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;

		zelenaX = xMin + 0.7f;
		crvenaX = xMax - 0.7f;

		// Example: edges at -5 and 5 give outer columns at -4.3 and 4.3 and inner columns at about
		// -1.43 and 1.43.
		float zeltaX = zelenaX + (crvenaX - zelenaX) / 3;

		float plavaX = crvenaX - (crvenaX - zelenaX) / 3;

		kolone [0].position = new Vector3 (zelenaX, kolone [0].position.y, kolone [0].position.z);

		kolone [1].position = new Vector3 (zeltaX, kolone [1].position.y, kolone [1].position.z);

		kolone [2].position = new Vector3 (plavaX, kolone [2].position.y, kolone [2].position.z);

		kolone [3].position = new Vector3 (crvenaX, kolone [3].position.y, kolone [3].position.z);
	}
}
