/*
 * Each time the object is enabled, it shows or hides the social buttons according to saved
 * PlayerPrefs keys, then spreads the active bottom buttons evenly across a band. OnEnable counts
 * the expected buttons, DodajDugmiceUNiz collects the active ones in their array order, and
 * PodesiDugmice positions them.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	private int brojDugmica;

	public Transform[] DugmiciDole;
	private Transform[]  nizDugmica;

	public Camera HudCamera;

	/// <summary>
	/// In landscape the band is a centered square as wide as the screen height; otherwise it is the
	/// full screen width. Each button sits in the middle of an equal slot. Example: a band from -3
	/// to 3 with 4 buttons gives razmak 1.5 and x values of -2.25, -0.75, 0.75 and 2.25.
	/// </summary>
	private void PodesiDugmice ()
	{
		float xMin;
		float xMax;

		float razmak;

		if (Screen.width > Screen.height) 
		{ 
			xMin = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 - Screen.height/2, 0, 0)).x;
			xMax = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + Screen.height/2, 0, 0)).x;
		}
		else
		{
			xMin = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
			xMax = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		}

		razmak = (xMax - xMin) / nizDugmica.Length;

		for (int i = 0; i < nizDugmica.Length; i++) 
		{
			nizDugmica[i].transform.position = new Vector3 (xMin + razmak/2 + i * razmak, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
		}
	}

	private void DodajDugmiceUNiz ()
	{
		// The array size comes from OnEnable. The number of active entries in DugmiciDole must
		// equal brojDugmica, or this loop runs past the end or leaves null slots that
		// PodesiDugmice then reads.
		nizDugmica = new Transform[brojDugmica];

		int brojac = 0;

		for (int i = 0; i < DugmiciDole.Length; i++) 
		{
			if(DugmiciDole[i].gameObject.activeInHierarchy)
			{
				nizDugmica[brojac] = DugmiciDole[i];
				brojac++;
			}
		}

		PodesiDugmice ();
	}

	void OnEnable () 
	{
		brojDugmica = 0;

		// Entries 1 to 3 are toggled only by whether their key exists; the stored value is never
		// read.
		if (PlayerPrefs.HasKey ("ImaInstagram")) 
		{
			brojDugmica++;
			DugmiciDole[1].gameObject.SetActive (true);
		}
		else
		{
			DugmiciDole[1].gameObject.SetActive (false);
		}

 		if (PlayerPrefs.HasKey ("ImaTwitter")) 
		{
			brojDugmica++;
			DugmiciDole[2].gameObject.SetActive (true);
		}
		else
		{
			DugmiciDole[2].gameObject.SetActive (false);
		}

		if (PlayerPrefs.HasKey ("ImaFacebook")) 
		{
			brojDugmica++;
			DugmiciDole[3].gameObject.SetActive (true);
		}
		else
		{
			DugmiciDole[3].gameObject.SetActive (false);
		}

		// Adds the two buttons that no key controls; they must already be active in DugmiciDole to
		// fill these slots.
		brojDugmica += 2;

		DodajDugmiceUNiz ();
	}
}
