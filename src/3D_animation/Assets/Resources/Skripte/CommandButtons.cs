/*
 * Sets the centres of three box colliders to local z -1 while enabled and back to zero when
 * disabled, so the offset lasts exactly as long as the component is on.
 */
using UnityEngine;

public class CommandButtons : MonoBehaviour {

	public BoxCollider xColl;
	public BoxCollider rotColl;
	public BoxCollider okColl;

	void OnEnable(){

		xColl.center = new Vector3(0,0,-1f);
		rotColl.center = new Vector3(0,0,-1f);
		okColl.center = new Vector3(0,0,-1f);
	}

	void OnDisable(){

		xColl.center = new Vector3(0,0,0);
		rotColl.center = new Vector3(0,0,0);
		okColl.center = new Vector3(0,0,0);	
	}
}
