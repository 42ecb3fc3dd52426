/*
 * On every enable, hides the first child and shows it again after activateChildAfter seconds,
 * within ±0.1 seconds when randomizator is set.
 */
using UnityEngine;
using System.Collections;

public class ActivateChildAfter : MonoBehaviour {
	public float activateChildAfter;
	public bool randomizator;

	void OnEnable() {
		transform.GetChild(0).gameObject.SetActive(false);
		// Stopping by name first restarts a pending delay on re-enable.
		StopCoroutine("Wait");
		StartCoroutine("Wait");
	}

	IEnumerator Wait() {
		if(randomizator)
			yield return new WaitForSeconds(Random.Range(activateChildAfter-0.1f, activateChildAfter+0.1f));
		else
			yield return new WaitForSeconds(activateChildAfter);
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
