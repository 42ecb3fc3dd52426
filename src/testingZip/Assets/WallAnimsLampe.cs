/*
 * On enable, starts "lampaBagdad" on each child's Animator at a random normalized time, so the
 * lamps are out of step. Every child needs an Animator.
 */
using UnityEngine;

public class WallAnimsLampe : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
        for (int i = 0; i < transform.childCount; i++)
        {
			transform.GetChild(i).GetComponent<Animator>().Play ("lampaBagdad", 0, Random.Range(0f, 1f));
        }
	}
	
}
