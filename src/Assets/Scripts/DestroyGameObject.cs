/*
 * Destroys its own GameObject vreme seconds after each enable, with a default of one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyGameObject : MonoBehaviour {

    public float vreme = 1.0f;

    private void OnEnable()
    {
        StartCoroutine("Ugasi");
    }

    private IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(vreme);
        Destroy(gameObject);
    }

}
