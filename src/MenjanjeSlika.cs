/*
 * Eases this object's world position toward one of three fixed points (x 92.5, 107.5 or 100)
 * according to an integer state that the public methods set. The two methods that go back to x 100
 * first snap the object to the matching side point. Disabling clears the state and restores the
 * local position saved in Awake.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {

	private int stanje;
	private Vector3 pocetnapoz;

	private float brzina = 3;

	void Awake(){
		pocetnapoz = transform.localPosition;
	}

	void OnDisable(){

		stanje = 0;
		transform.localPosition = pocetnapoz;

	}

	void Start () {
	
	}

	void Update () {
	
		if (stanje == 1) {
			// Lerp with t = deltaTime*3 covers a fixed share of the remaining gap each frame, so
			// motion slows as it nears the target.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (92.5f, 0, 0) , Time.deltaTime*brzina);		
		}
		else if(stanje == 2){
			transform.position = Vector3.Lerp (transform.position, new Vector3 (107.5f, 0, 0) , Time.deltaTime*brzina);		
		}
		else if(stanje == 3){
			transform.position = Vector3.Lerp (transform.position, new Vector3 (100, 0, 0) , Time.deltaTime*brzina);		
		}
		else if(stanje == 4){
			transform.position = Vector3.Lerp (transform.position, new Vector3 (100, 0, 0) , Time.deltaTime*brzina);		
		}
	}


	public void IdleStanje(){
		stanje = 0;
	}

	public void ODSredineNaLevo(){
		stanje = 1;
	}

	public void ODSredineNaDesno(){
		stanje = 2;
	}

	public void ODLevoNaSredinu(){
		transform.position = new Vector3 (92.5f, 0, 0);
		stanje = 3;
	}

	public void ODDesnoNaSredinu(){
		transform.position = new Vector3 (107.5f, 0, 0);
		stanje = 4;
	}


}
