/*
 * Places four HUD buttons evenly across the width the HUD camera sees, keeping each button's y and
 * z. This runs in Start and again whenever PodesiDugmice is called.
 */
using UnityEngine;

public class DugmiciSredinaTut : MonoBehaviour {

	public Camera HUDCamera;
	public Transform[] dugmiciEnergija;
	
	void Start () {
	
		PodesiDugmice();
	
	}


	public void PodesiDugmice(){
	   float rightSide;
       float leftSide;
       float razmak;
       

       // Each edge is pulled 0.57 world units inward, so the outer buttons stay inside the screen.
       rightSide=HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x - 0.57f;
       leftSide=HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x + 0.57f;

       dugmiciEnergija[0].position= new Vector3(leftSide,dugmiciEnergija[0].position.y,dugmiciEnergija[0].position.z);

       // Four slots leave three equal gaps. With edges at -4 and 4, razmak is 8/3, so the middle
       // buttons land near -1.33 and 1.33.
       razmak=(rightSide-leftSide)/3;	

		

		dugmiciEnergija[1].position= new Vector3(leftSide+razmak ,dugmiciEnergija[1].position.y,dugmiciEnergija[1].position.z);

		dugmiciEnergija[2].position= new Vector3(rightSide-razmak,dugmiciEnergija[2].position.y,dugmiciEnergija[2].position.z);

		dugmiciEnergija[3].position= new Vector3(rightSide,dugmiciEnergija[3].position.y,dugmiciEnergija[3].position.z);

	}

	
	
}
