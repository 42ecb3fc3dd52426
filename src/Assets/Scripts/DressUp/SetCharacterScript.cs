/*
 * Cycles a character's look. Eyes and fur swap textures loaded from Resources onto assigned
 * materials, while hair, glasses and clothes step through object arrays with only the chosen
 * object active and -1 meaning none. The choices live in static fields, so all instances share
 * them and they outlive any one object; the VratiIme methods turn them into object names. The
 * script also shows a level number on cake digit objects through blend shapes, and restarts
 * Animator animations through a short coroutine.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class SetCharacterScript : MonoBehaviour {

	public GameObject[] clothesObjects;


	//fur
	private int numberOfFurs = 7;
	public GameObject[] hairObjects;
    /// <summary>
    /// Static, so the fur choice is shared by all instances and kept when this object is destroyed.
    /// </summary>
    public static int currFur = 0;
	
	public Material adultMaterial;
	public Material headMaterial;

	//eyes
	private int numberOfEyes = 19;

	public GameObject[] glassesObjects;
	
	/// <summary>
	/// -1 means no item of that kind is shown; the Change methods cycle through -1 and every array
	/// index.
	/// </summary>
	public static int currCloth = -1;
	public static int curHair = -1;
	public static int curGlasses = -1;
    public static int currEyes = 0;

	public Material eyesMaterial;

	public bool canEdit = true;

	public SetTypeOfGlass glassScript;

	void Start()
    {
	}

    public void ChangeEyes()
    {
        // Advances and wraps to 0 on reaching numberOfEyes-1, so with 19 the index runs 0..17,
        // loading Eye0 to Eye17. A texture that fails to load becomes null through the as cast.
        currEyes++;

        if (currEyes == numberOfEyes-1)
        {
            currEyes = 0;
        }
		
		eyesMaterial.mainTexture = Resources.Load ("DressUp/Eyes/Eye" + currEyes.ToString()) as Texture2D;
	}

	public void ChangeFur(){
		
		currFur++;
		
		// Same wrap as ChangeEyes: with numberOfFurs at 7 the index cycles 0..5, and the adult and
		// head textures share that index.
		if (currFur == numberOfFurs-1) {
			currFur = 0;
		}

		adultMaterial.mainTexture = Resources.Load<Texture2D> ("DressUp/Furs/Adult/adultFur" + currFur.ToString()) as Texture2D;
		headMaterial.mainTexture = Resources.Load<Texture2D> ("DressUp/Furs/Head/headFur" + currFur.ToString()) as Texture2D;
	}
	public void ChangeHair(){
		
		// When canEdit is false, every hair, glasses and clothes change is ignored.
		if (canEdit) {
			
			curHair++;
			
			// Forward cycle with one extra none step: for 3 hair objects the index goes
			// 0→1→2→-1→0. The loop then activates only the chosen object, or none for -1.
			if (curHair == hairObjects.Length) {
				curHair = -1;
			}
			
			for (int i=0; i<hairObjects.Length; i++) {
				
				if (i == curHair) {
					
					hairObjects [i].SetActive (true);
				} else {
					
					hairObjects [i].SetActive (false);
				}
			}
		}
	}

	public void ChangeHairBack(){
		
		if (canEdit) {
			
			curHair--;
			
			// Backward cycle: -1 steps to -2, which wraps to the last index, so for 3 objects the
			// index goes -1→2→1→0→-1.
			if (curHair == -2) {
				curHair = hairObjects.Length - 1;
			}
			
			for (int i=0; i<hairObjects.Length; i++) {
				
				if (i == curHair) {
					
					hairObjects [i].SetActive (true);
				} else {
					
					hairObjects [i].SetActive (false);
				}
			}
		}
	}
	
	public void ChangeGlasses(){
		
		if (canEdit) {
			
			// Same forward cycle as ChangeHair, over glassesObjects.
			curGlasses++;
			
			if (curGlasses == glassesObjects.Length) {
				curGlasses = -1;
			}
			
			for (int i=0; i<glassesObjects.Length; i++) {
				
				if (i == curGlasses) {
					
					glassesObjects [i].SetActive (true);
				} else {
					
					glassesObjects [i].SetActive (false);
				}
			}
		}
	}
	
	public void ChangeGlassesBack(){
		
		if (canEdit) {
			
			curGlasses--;
			
			if (curGlasses == -2) {
				curGlasses = glassesObjects.Length - 1;
			}
			
			for (int i=0; i<glassesObjects.Length; i++) {
				
				if (i == curGlasses) {
					
					glassesObjects [i].SetActive (true);
				} else {
					
					glassesObjects [i].SetActive (false);
				}
			}
		}
	}
	
	public void ChangeClothes(){
		
		if (canEdit) {
			
			currCloth++;
			
			if (currCloth == clothesObjects.Length) {
				currCloth = -1;
			}
			
			for (int i=0; i<clothesObjects.Length; i++) {
				
				if (i == currCloth) {
					
					clothesObjects [i].SetActive (true);
				} else {
					
					clothesObjects [i].SetActive (false);
				}
			}
		}
	}
	
	public void ChangeClothesBack(){
		
		if (canEdit) {
			
			currCloth--;
			
			if (currCloth == -2) {
				currCloth = clothesObjects.Length - 1;
			}
			
			for (int i=0; i<clothesObjects.Length; i++) {
				
				if (i == currCloth) {
					
					clothesObjects [i].SetActive (true);
				} else {
					
					clothesObjects [i].SetActive (false);
				}
			}
		}
	}

	public string VratiImeAktivneKose(){
		if(curHair==-1){return "none";}
		return hairObjects[curHair].name;
	}
	
	public string VratiImeAktivneOdece(){
		// Clamps the static index into the current array's range before indexing, so a value left
		// from a longer array cannot run past the end.
		currCloth = Mathf.Clamp(currCloth,-1,clothesObjects.Length-1);
		if(currCloth==-1){return "none";}
		return clothesObjects[currCloth].name; 
	}

	public string VratiImeAktivneNaocare(){
		if(curGlasses==-1){return "none";}
		return	glassesObjects[curGlasses].name;
	}

	public void SetGlass(int number){
		glassScript.SetType (number);
	}

	public GameObject[] cakeNumbers;
	
	public void SetCakeLevel(int level){
		// Each decimal digit d drives one cake number as blend shape d-1, with the ones digit in
		// slot 0. Level 123 sets slots 0, 1 and 2 to shapes 2, 1 and 0. A 0 digit gives -1, which
		// leaves that slot with no shape raised; levels of 1000 or more change nothing.
		if (level < 10) {
			SetNumber (0, level-1);
			SetNumber(1,-1);
			SetNumber(2,-1);
		} else if (level < 100) {
			SetNumber (0, level%10-1);
			SetNumber (1, level/10-1);
			SetNumber(2,-1);
		} else if (level < 1000) {
			SetNumber (0, level%10-1);
			SetNumber (1, level/10%10-1);
			SetNumber (2, level/100-1);
		}
	}
	
	private void SetNumber(int idNum,int number){
		// Sets blend shapes 0 to 8: the matching one to 100 and the rest to 0. A number of -1
		// zeroes all nine.
		for (int i = 0; i < 9; i++) {
			if(i==number){
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
			} else {
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
			}
		}
	}
	
	//current animation
	public void PlayAnimation(int anim){
		// The string form of StopCoroutine stops a Play run started by name, so only the latest
		// request finishes.
		StopCoroutine ("Play");
		StartCoroutine ("Play", anim);
	}

	public void StopAnimation(){
		StopCoroutine ("Play");
		GetComponent<Animator> ().SetInteger ("BrojAnimacije", -1);
	}
	
	IEnumerator Play(int anim){
		// Writes -1 and then the requested value 0.01 seconds apart, so BrojAnimacije changes even
		// when the same number is requested twice in a row.
		GetComponent<Animator> ().SetInteger ("BrojAnimacije", -1);
		yield return new WaitForSeconds (0.01f);
		GetComponent<Animator> ().SetInteger ("BrojAnimacije", anim);
	}
}
