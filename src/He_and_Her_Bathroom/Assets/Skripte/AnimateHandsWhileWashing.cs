/*
 * Drives the PranjeRuku float on one of two animators in a repeating 12-second cycle. OnEnable
 * picks the animator from the saved VelicinaPande value and schedules targets 0.2, 0.8, 1, 0.8,
 * 0.2 and 0 at two-second steps. Update eases the sent value 5% of the remaining gap toward the
 * target each frame, and OnDisable cancels the schedule.
 */
using UnityEngine;

public class AnimateHandsWhileWashing : MonoBehaviour {

	private Animator animKontroler;
	public Animator animMali;
	public Animator animVeliki;

	private float currentValue;
	private float tempValue;

	void OnEnable(){

		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",6);
		if(velicinaPande < 4){
			animKontroler = animMali;
		} else {
			animKontroler = animVeliki;
		}

		SetStateDefault();
		InvokeRepeating("SetStateOne",2f,12f);
		InvokeRepeating("SetStateTwo",4f,12f);
		InvokeRepeating("SetStateThree",6f,12f);
		InvokeRepeating("SetStateTwo",8f,12f);
		InvokeRepeating("SetStateOne",10f,12f);
		InvokeRepeating("SetStateDefault",12f,12f);
	}

	void OnDisable(){
		CancelInvoke();
	}

	void SetStateOne(){
		SetHands(.2f);
	}

	void SetStateTwo(){
		SetHands(.8f);
	}

	void SetStateThree(){
		SetHands(1f);
	}

	void SetStateDefault(){
		SetHands(0f);
	}

	void SetHands(float value){
		currentValue = value;
	}

	void Update(){
		if(tempValue != currentValue){
			tempValue = Mathf.Lerp(tempValue,currentValue,0.05f);
			animKontroler.SetFloat("PranjeRuku",tempValue);
		}
	}
}
