/*
 * An animator state behaviour that keeps the static aktivnaAnimSelfie flag true from state entry
 * to state exit. Once per entry, when the elapsed time reaches two seconds before the state's
 * length, it sends ZakociUSelfieMod to the object named KontrolaAnimacija. If the state is shorter
 * than two seconds, that happens on the first update.
 */
using UnityEngine;

public class SkriptaZAStanjeTakeASelfie : StateMachineBehaviour {

	private float entryTime,exitTime,durrationOfAnim;
	private bool animFinished;
	public static bool aktivnaAnimSelfie;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animFinished = false;

		entryTime = Time.time;
		durrationOfAnim = stateInfo.length;
		aktivnaAnimSelfie = true;


	}
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){

		exitTime = Time.time;

		float pom = exitTime - entryTime;

		if (pom >= (durrationOfAnim - 2) && animFinished == false) {
			Debug.Log ("Pozvao zakoci u selfie mod iz skripte");
			GameObject.Find ("KontrolaAnimacija").SendMessage ("ZakociUSelfieMod");

			animFinished = true;

		}

	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){

		aktivnaAnimSelfie = false;

	}
	public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){





	}


}
