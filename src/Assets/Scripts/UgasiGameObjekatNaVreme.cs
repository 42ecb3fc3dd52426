/*
 * While this object is active, it sets a static bubble flag, and it deactivates the object after
 * vreme seconds.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

	public float vreme = 1.0f;

	void OnEnable () 
	{
		KontrolaProtokaKrozEkrane.aktivanBubble = true;
		StartCoroutine ("Ugasi");
	}

	IEnumerator Ugasi ()
	{
		yield return new WaitForSeconds (vreme);

		KontrolaProtokaKrozEkrane.aktivanBubble = false;

		gameObject.SetActive (false);
	}

    /// <summary>
    /// Clears the flag also when the object is turned off before the timer ends.
    /// </summary>
    void OnDisable()
    {
        KontrolaProtokaKrozEkrane.aktivanBubble = false;
    }
}
