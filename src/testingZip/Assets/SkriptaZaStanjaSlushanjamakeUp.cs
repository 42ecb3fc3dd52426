/*
 * Animator state behaviour that, while its state runs, sends "UkljuciSlusanje" with the argument
 * "bilosta" to the object named TexturePainter about every half second.
 */
using UnityEngine;

public class SkriptaZaStanjaSlushanjamakeUp : StateMachineBehaviour
{

    private float entryTime;
	private float currentTime;
	private float timeSpentInState;
	private float durrationOfAnim;
	private float timeToTryToListen;

    private int count;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        timeToTryToListen = 0.5f;
        Debug.Log("duration of anim is " + durrationOfAnim);

    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;
        if (timeSpentInState >= timeToTryToListen  )
        {
            // Resetting entryTime restarts the interval, so the message repeats instead of firing
            // every frame once 0.5 s has passed. Example: entering at t=10 sends near t=10.5, 11.0
            // and 11.5.
            entryTime = Time.time;
            GameObject.Find("TexturePainter").SendMessage("UkljuciSlusanje", "bilosta");
        }
    }

}
