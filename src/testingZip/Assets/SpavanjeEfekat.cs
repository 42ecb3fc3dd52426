/*
 * Moves this object toward "LevelDugme", then after 0.4 s toward "SpavacaSobaDugme", easing with
 * Lerp each frame. It disables itself on arrival or when it has no target. Disabling restores the
 * start position for the next enable.
 */
using UnityEngine;

public class SpavanjeEfekat : MonoBehaviour {

    private Transform target;

    private Vector3 pocetnaPoz;
    public float speed = 20f;

	// Use this for initialization
	void OnEnable () {
        pocetnaPoz = transform.position;
        target = GameObject.Find("LevelDugme").transform;
            Invoke("NadjiDruguMetu",0.4f);
    }

    void OnDisable() {
        transform.position = pocetnaPoz;
    }

    void NadjiDruguMetu() {
        target = GameObject.Find("SpavacaSobaDugme").transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            // With speed 20 at 60 fps, the factor is about 0.33, so roughly a third of the
            // remaining distance is covered per frame. Arrival means within 0.1 units.
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
            if (Vector3.Distance(transform.position, target.position) < 0.1f)
            {
                gameObject.SetActive(false);
            }
        }
        else {
            gameObject.SetActive(false);
        }
	}
}
