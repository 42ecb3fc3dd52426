/*
 * Serializable settings record, so Unity can show and save it inside lists such as
 * AnimationModifier.animType.
 */
using UnityEngine;

[System.Serializable]
public class AnimationType2 {

	public string nameOfAnim;
	
	public int indexOfAnim;
	
	public float lengthOfAnim;
	
	public bool returnToIdle;
	
	public bool multipleTimes;
	
	public bool disableClick;
	
	public bool hasSound;

	public int soundNumber;

	public float soundDelay;
}
