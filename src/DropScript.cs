/*
 * Moves a drop straight down each frame while activateFalling is set. Each enable resets its
 * collider, its isDead flag and its speed, taking the speed from MainController.
 */
using UnityEngine;

public class DropScript : MonoBehaviour
{
    public bool activateFalling = false;
    Rigidbody myRigidbody;

    [HideInInspector]
    public bool isDead = false;

    public float speedOfFalling = 0.1f;


    void Start()
    {
        myRigidbody = gameObject.GetComponent<Rigidbody>();
    }


    void OnEnable()
    {
        GetComponent<BoxCollider>().enabled = true;

        isDead = false;

        // The speed is read only on enable, so a change to the global speed affects only drops
        // spawned after it.
        speedOfFalling = MainController.s_mainSpeedOfFalling;
        activateFalling = true;
    }

    void OnDisable()
    {

    }

    void FixedUpdate()
    {
    }


	// Update is called once per frame
	void Update () {
        if (activateFalling)
        {
            // The target lies speedOfFalling*95 units per second below the drop. The step limit of
            // 1000 units per second only binds above a speed of about 10.5. With speed 0.1 the
            // drop falls 9.5 units per second.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, transform.position.y - speedOfFalling * Time.deltaTime * 95, transform.position.z), Time.deltaTime * 1000);
        }
	}
}
