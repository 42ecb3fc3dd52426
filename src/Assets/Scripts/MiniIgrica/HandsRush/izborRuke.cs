/*
 * Shows one hand among the children, sets how it layers, and fades in a red overlay on a hand's
 * first child. OdaberiRuku hides every hand and resets sorting to zero, then shows the chosen
 * hand. Positions 1 and 4 put the hand and its overlay at orders 0 and 1, and positions 2 and 3 at
 * orders 2 and 3. Two alpha counters, one for the upper overlay and one for the lower, grow on
 * each call and are cleared by ResetujCrvenilo.
 */
using UnityEngine;

public class izborRuke : MonoBehaviour {

	/// <summary>
	/// The counters are shared by all children, so a call for a different hand carries on from the
	/// same alpha.
	/// </summary>
	float crvenoGore , crvenoDole;

	// Use this for initialization
	void Start () {
	
	}
	
	public void  OdaberiRuku(int koja , int poz)
	{
		for (int i = 0; i < transform.childCount; i++) 
		{
			transform.GetChild(i).gameObject.SetActive(false);
         transform.GetChild(i).GetComponent<Renderer>().sortingOrder = 0;
		}

		transform.GetChild(koja).gameObject.SetActive(true);
		if (poz == 1){
           Debug.Log(" Ruka Gore se Brani ");
         transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 0;
         transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 1;

		}else if (poz == 2){
			Debug.Log(" Ruka Dole Napada ");
			transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 2;	
			transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 3;
		}else if (poz == 3){
			Debug.Log(" Ruka Gore Napada ");
			transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 2;
			transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 3;
			//Napad 

		}else if (poz == 4){

			Debug.Log(" Ruka Dole se Brani ");
			transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 0;
			transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 1;

		}

	}

	public void ResetujCrvenilo(){
		crvenoGore = 0;
		crvenoDole = 0;
		for (int i = 0; i < transform.childCount; i++) 
		{
			// Each child needs a first child with a SpriteRenderer; its alpha is set to zero here.
			transform.GetChild(i).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255 , 255 , 255 , 0) ;
		}
	}

	public void CrveniloGore(int arg ){
		// The check comes before the add, so alpha rises 0.1, 0.2 and so on, and calls stop
		// changing it once the counter goes past 1, after about ten calls.
		if (crvenoGore <= 1 ){
			crvenoGore += 0.1f;

		       transform.GetChild(arg).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255 , 255 , 255 , crvenoGore) ;

		}
	}

	public void CrveniloDole(int arg ){
		if (crvenoDole <= 1 ){
			crvenoDole += 0.1f;
		   
			transform.GetChild(arg).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255 , 255 , 255 , crvenoDole) ;
		}
	}
}
