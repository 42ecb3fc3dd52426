/*
 * Jitters a camera transform around a saved pose each frame while an intensity decays, then
 * restores the pose and deactivates this GameObject; enabling it starts a shake.
 */
using UnityEngine;

public class CameraShake2 : MonoBehaviour
{
	public bool Shaking = false;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;
	public Transform camTransform;
	private float ShakeDecay = 0.05f;
	private float ShakeIntensity  = 0.1f;
	/// <summary>
	/// Captures the pose before any jitter, so the restore returns to it.
	/// </summary>
	void OnEnable() {
	DoShake();
	}
		
	void Update()
	{
		if (ShakeIntensity > 0)
		{
			camTransform.transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
			camTransform.transform.rotation = new Quaternion(
				OriginalRot.x + Random.Range(-ShakeIntensity,ShakeIntensity) * .2f,
				OriginalRot.y + Random.Range(-ShakeIntensity,ShakeIntensity) * .2f,
				OriginalRot.z + Random.Range(-ShakeIntensity,ShakeIntensity) * .2f,
				OriginalRot.w + Random.Range(-ShakeIntensity,ShakeIntensity) * .2f);
			ShakeIntensity -= ShakeDecay;
		}
		else if (Shaking)
		{
			Shaking = false;
			// Later shakes restart at 0.1 but fall by 0.01, lasting about ten frames instead of
			// about two.
			ShakeIntensity = 0.1f;
			ShakeDecay = 0.01f;
			camTransform.transform.position = OriginalPos;
			camTransform.transform.rotation = OriginalRot;
			// Reactivating runs OnEnable, starting a fresh shake.
			gameObject.SetActive(false);
		}
	}
	
	public void DoShake()
	{
		OriginalPos = camTransform.transform.position;
		OriginalRot = camTransform.transform.rotation;
		
		Shaking = true;
	}
}
