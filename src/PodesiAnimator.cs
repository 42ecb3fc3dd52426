/*
 * At start, it gives the slusanjeIsmaranje component on this object the small animator when the
 * saved VelicinaPande value is below 4, and the large one otherwise. An unset value counts as 6.
 */
using UnityEngine;

public class PodesiAnimator : MonoBehaviour {

	public Animator animMali;
	public Animator animVeliki;

	void Start () 
	{
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 6);

		if (velicinaPande < 4) 
		{
			GetComponent<slusanjeIsmaranje>().AvatarAnimator = animMali;
		}
		else
		{
			GetComponent<slusanjeIsmaranje>().AvatarAnimator = animVeliki;
		}
	}
}
