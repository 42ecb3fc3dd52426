/*
 * On enable, flies this object toward the LevelDugme object, retargets to KuhinjaSobaDugme after
 * 0.4 seconds and hides itself within 0.1 units. It returns to its starting position when
 * disabled.
 */
using UnityEngine;

public class KuhinjaEfekat : MonoBehaviour {

	private Transform target;

    private Vector3 pocetnaPoz;

	public float speed = 20f;

	void OnEnable()
    {
        pocetnaPoz = transform.position;
        target = GameObject.Find("LevelDugme").transform;
        Invoke("NadjiDruguMetu",0.4f);
    }

    void OnDisable()
    {
        transform.position = pocetnaPoz;
    }

    void NadjiDruguMetu()
    {
        target = GameObject.Find("KuhinjaSobaDugme").transform;
    }

	void Update()
	{
        // Lerping by deltaTime*speed covers a fraction of the remaining gap each frame, so the
        // motion slows near the target.
        transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
        if (Vector3.Distance(transform.position, target.position) < 0.1f)
        {
            gameObject.SetActive(false);
        }
	}
}
