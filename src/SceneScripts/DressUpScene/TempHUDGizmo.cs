/*
 * Draws a yellow 5.625 by 10 wire box, a 9:16 portrait frame, in the Scene view.
 */
using UnityEngine;

public class TempHUDGizmo : MonoBehaviour
{
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.yellow;
		float screenAspect = 16f / 9f;
		Gizmos.DrawWireCube (transform.position, new Vector3 (10f / screenAspect, 10f, 100f));
	}
}
