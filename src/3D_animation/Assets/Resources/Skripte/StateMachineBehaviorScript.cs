using UnityEngine;

public class StateMachineBehaviorScript : StateMachineBehaviour {


}
