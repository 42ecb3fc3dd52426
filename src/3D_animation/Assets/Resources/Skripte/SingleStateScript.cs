using UnityEngine;

[ExecuteInEditMode]
public class SingleStateScript : StateMachineBehaviour {


}
