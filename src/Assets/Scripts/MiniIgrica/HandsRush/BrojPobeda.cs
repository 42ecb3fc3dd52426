/*
 * Shows a win count by turning on the child at the matching position, or hides every child once
 * the count passes ten.
 */
using UnityEngine;

public class BrojPobeda : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	public void PodesiBrojPobeda(int arg)
	{
		if (arg <= 10)
		{
			for (int i = 0; i < transform.childCount; i++) 
			{
				
				// Only child arg-1 is changed, so a count of 3 turns on the third child and leaves
				// the others as they were; a count of zero or less turns nothing on.
				if (i == arg - 1)
				{
					transform.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			for (int i = 0; i < transform.childCount; i++) 
			{

				transform.GetChild(i).gameObject.SetActive(false);
			}
		}

	}
}
