/*
 * Marks penalty points by turning on the first grandchild under one of three children. Values 1 to
 * 3 each add one marker without clearing the others, and any other value clears all three.
 */
using UnityEngine;

public class NegativniPoeni : MonoBehaviour {

		// Use this for initialization
		void Start () {
			
		}

		public void PodesiNegativnePoene(int arg)
		{
			if (arg == 1)
			{
				transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			}
			else if (arg == 2)
			{
				transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
			}
			else if (arg == 3)
			{
               transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
			}
			else
			{
				// Each of the first three children must have a child of its own, or these lookups
				// fail.
				transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
			}

		}

	/// <summary>
	/// Turns all three markers on at once, whatever was shown before.
	/// </summary>
	public void PodesiNegativnePoene1()
	{
		transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
		transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
	}

	}
