/*
 * An animator state behaviour that, once per state entry, sends PustiIdle to the object named
 * KontrolaAnimacijaPranjeZuba. It does this when the time since entry reaches the state's length
 * minus 0.01 seconds and the loaded scene index is 19. While any other scene is loaded, no message
 * is sent.
 */
using UnityEngine;

public class SkriptaZaStanjaScenaPranjaZuba : StateMachineBehaviour {



	private float entryTime,exitTime,durrationOfAnim;
	private bool animFinished;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animFinished = false;

		entryTime = Time.time;

	}
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	
		exitTime = Time.time;
	
		durrationOfAnim = stateInfo.length;
	
		float pom = exitTime - entryTime;

		if (pom >= (durrationOfAnim - 0.01f) && animFinished == false && Application.loadedLevel == 19) {
			GameObject.Find ("KontrolaAnimacijaPranjeZuba").SendMessage ("PustiIdle");

			animFinished = true;

		}

	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){



	}
	public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){





	}


}
