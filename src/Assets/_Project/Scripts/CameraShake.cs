/*
 * Each frame while enabled, jitters camTransform within a sphere of radius shakeVrednost around
 * the position saved in OnEnable, which OnDisable puts back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float shakeVrednost = .7f;
    public Transform camTransform;

    private Vector3 originalPos;


    void OnEnable()
    {
        originalPos = camTransform.position;
    }

    void OnDisable()
    {
        camTransform.position = originalPos;
    }

    void Update()
    {
        camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeVrednost;
    }
}
