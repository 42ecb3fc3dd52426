/*
 * Drives a horizontally scrolling strip of buttons from mouse or touch input, telling taps apart
 * from drags and snapping the strip to whole-step positions. Update works as a state machine over
 * bool_prst_dole (finger held on the strip), bool_prst_gore (released and coasting) and
 * potencijalni_klik (the press may still become a tap). Presses are found by raycasting from
 * HUDCamera against the children of parent_od_dugmica, the background and two arrow transforms.
 * Drags move objekat_koji_se_pomera toward the finger. A release turns the last movement into a
 * speed and an end target, and coasting frames ease toward that target and snap it to the grid.
 * Zadnja_pozicija sets the start position and the scroll bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArabicSupport;

public class Slajder_i_Kliker : MonoBehaviour {

	public Transform strelicaLevoKategorije;
	public Transform strelicaDesnoKategorije;
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;
	/// <summary>
	/// Only read and cleared on release; when it is set, the pressed transform replays its Bounce3
	/// animation from the start.
	/// </summary>
	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	public Camera HUDCamera;
	public Transform InterfejsSkripta;

	Transform temp_transform;
	/// <summary>
	/// Set once the coasting target has been snapped to the grid, so snapping happens only once; it
	/// is cleared when a drag is released.
	/// </summary>
	bool prosao_kroz_petlju = false;
	
	/// <summary>
	/// Grid step and scroll bounds in local x, all set only in Setuj_Vrednosti.
	/// </summary>
	float korak;
	float levo_kraj;
	float desno_kraj;

	/// <summary>
	/// Coasting speed below which the end target gets snapped to the grid.
	/// </summary>
	float granicna_brzina = 2;

	float razlika_po_x;
	float razlika_po_y;

	float brzina_kretanja;
	/// <summary>
	/// Distance in world units the pointer may move from the press point, on either axis, before a
	/// press stops counting as a tap.
	/// </summary>
	float granica_za_klik = 0.2f;
	/// <summary>
	/// True after a release with negative speed and false after a positive one; it picks the
	/// snapping direction when the speed is exactly zero.
	/// </summary>
	bool prethodno_isao_na_desno = true;
	bool bool_prst_dole;
	bool bool_prst_gore;
	bool potencijalni_klik;

	Vector3 pocetna_pozicija_misa;
	Vector3 trenutna_pozicija_misa;
	Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	Vector3 temp_pozicija_misa;
	Vector3 granica_pozicije;
	
	
	/// <summary>
	/// Local x the strip is placed at when Setuj_Vrednosti runs; 1.5 equals desno_kraj.
	/// </summary>
	float zadnja_zabelezena_pozicija = 1.5f;
	
	
	void Prst_Dole_Na_Dugme (int indeks)
	{
	}
	void Prst_Gore_Dugme ()
	{
	}
	public void Dugme_Selektovano (int indeks)
	{
	}
	public void Deselektuj_Sve_Dugmice()
	{
		
	}
	/// <summary>
	/// Remembers the pressed arrow so the release is only accepted when it lands on the same
	/// transform.
	/// </summary>
	void Klik_na_dole_na_dugme (Transform dugme)
	{
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}	
	void Kliknuto_Dugme (int indeks_dugmeta)
	{
		Deselektuj_Sve_Dugmice();
	}
	void Kliknuto_OK ()
	{
		Deselektuj_Sve_Dugmice();
	}
	void Kliknuto_Back ()
	{
		Deselektuj_Sve_Dugmice();
	}
	void Kliknuto_Unlock ()
	{
	}
	void Kliknuto_Get_It_Sivo ()
	{
	}
	void Kliknuto_Get_It_Zeleno ()
	{
	}
	/// <summary>
	/// Aims the end target one unit left of the strip and enters coasting with speed -1 toward it.
	/// </summary>
	void KliknutoDesnoKategorije ()
	{
		brzina_kretanja = -1;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
		bool_prst_gore = true;

		potencijalni_klik = false;

		// Restarts the half-second CekajKlik wait; a new press in Update stops it.
		StopCoroutine ("CekajKlik");
		StartCoroutine ("CekajKlik");
	}
	void KliknutoLevoKategorije ()
	{
		// Mirror of the right arrow: aims one unit right with speed +1.
		brzina_kretanja = +1;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
		bool_prst_gore = true;

		potencijalni_klik = false ;

		StopCoroutine ("CekajKlik");
		StartCoroutine ("CekajKlik");

	}

	IEnumerator CekajKlik()
	{
		yield return new WaitForSeconds (0.5f);
		
		
		
	}

	/// <summary>
	/// Besides storing the x, this recomputes the bounds from the current button count, so it has
	/// to follow any change to that count.
	/// </summary>
	public void Zadnja_pozicija (float poz_x)
	{

		zadnja_zabelezena_pozicija = poz_x;

		Setuj_Vrednosti (parent_od_dugmica.childCount);

	}
	void OnEnable ()
	{

	}
	void Setuj_Vrednosti (int broj_elemenata)
	{
		korak = 1;
		// With n buttons the left bound is 5.5 - n: for example, 10 buttons give -4.5, so the
		// strip spans -4.5 to 1.5. The bounds differ by the whole number n - 4, so grids counted
		// from either end line up.
		levo_kraj = -broj_elemenata + 5.5f;
		Debug.Log ("br elemenata = " + broj_elemenata);
		Debug.Log ("Levi kraj = " + levo_kraj);
		desno_kraj = 1.5f;

		// Places the strip at the stored x and resets the current, start and end positions to it,
		// so no old drag or coast target pulls it elsewhere.
		objekat_koji_se_pomera.localPosition = new Vector3 (zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		
		
		
	}
	void Update ()
	{
		
		if (Input.GetMouseButtonDown (0))
		{
			
			
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit))
			{
				// A new press cancels any pending CekajKlik wait left by an arrow click.
				StopCoroutine ("CekajKlik");
				// The loop runs one extra pass, with i equal to childCount, to test the
				// background; a hit on either a button or the background starts a drag.
				for (int i = 0; i < parent_od_dugmica.childCount+1; i++)
				{
					if (i < parent_od_dugmica.childCount)
					{
						if (hit.transform == parent_od_dugmica.GetChild(i))
						{
							
							// A press while coasting only grabs the strip; it can become a tap
							// only if the strip was at rest.
							if (!bool_prst_gore)
							{
								potencijalni_klik = true;
								Prst_Dole_Na_Dugme(i);
							}
							bool_prst_dole = true;
							bool_prst_gore = false;
							// Press point in world space and the strip position become the origin
							// for the drag offsets computed in the held branch.
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

							razlika_po_x = 0;
							razlika_po_y = 0;

						}
					} else
					{
						if (hit.transform == pozadina_za_kliktanje)
						{
							
							if (!bool_prst_gore)
							{
								potencijalni_klik = true;
							}
							bool_prst_dole = true;
							bool_prst_gore = false;
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0;
							razlika_po_y = 0;
							
						}
					}
				}
				
				
				// Arrows don't drag: both state flags are cleared, so neither the held nor the
				// coasting branch runs, and the release goes to the potencijalni_klik branch
				// below.
				if (hit.transform == strelicaLevoKategorije)
				{
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme (strelicaLevoKategorije);
				}
				else if (hit.transform == strelicaDesnoKategorije)
				{
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme (strelicaDesnoKategorije);
				}
			}
		} else
			if (Input.GetMouseButtonUp (0))
			{
				Prst_Gore_Dugme ();
				if (pustena_animacija_dugmeta)
				{
					transform_koji_se_animira.GetComponent<Animation> () ["Bounce3"].time = 0f;
					transform_koji_se_animira.GetComponent<Animation> ().Play ("Bounce3");
					pustena_animacija_dugmeta = false;
				}
				// The press stayed within granica_za_klik, so raycast again and report a tap only
				// if the release is over a button.
				if (bool_prst_dole && potencijalni_klik)
				{
					bool_prst_dole = false;
					bool_prst_gore = true;
					Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit))
					{
						for (int i = 0; i < parent_od_dugmica.childCount; i++)
						{

							if (i < parent_od_dugmica.childCount)
							{
								if (hit.transform == parent_od_dugmica.GetChild (i))
								{
									
									Kliknuto_Dugme (i);
									
								}
							}

						}
					}
					
				} else
					if (bool_prst_dole)
					{
						prosao_kroz_petlju = false;
						// Release speed is 5% of the gap between the finger target and the lagging
						// strip, divided by the frame time: a gap of 0.2 with deltaTime 0.02 gives
						// 0.5.
						brzina_kretanja = 0.05f * (trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x) / Time.deltaTime;
						bool_prst_dole = false;
						bool_prst_gore = true;
						// Released past a bound, aim back at that bound with a small inward speed;
						// otherwise aim one speed-length further along.
						if (objekat_koji_se_pomera.localPosition.x < levo_kraj)
						{
							krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
							brzina_kretanja = 0.1f;

						} else if (objekat_koji_se_pomera.localPosition.x > desno_kraj)
						{
							krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
							brzina_kretanja = -0.1f;

						} else
							{
								krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
							}
						
						// Record the direction for the zero-speed case of the snapping below.
						if (brzina_kretanja > 0)
						{
							prethodno_isao_na_desno = false;
						} else if (brzina_kretanja < 0)
						{
							prethodno_isao_na_desno = true;
						}
						
					} else if (potencijalni_klik)
					{
						Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit))
						{
							if (hit.transform == temp_transform)
							{
								if (hit.transform == strelicaLevoKategorije)
								{
									KliknutoLevoKategorije ();
								} else if (hit.transform == strelicaDesnoKategorije)
								{
									KliknutoDesnoKategorije ();
								}
							}
						}
					}
			} else if (bool_prst_dole)
				{
					// Held: offset of the pointer from the press point in world units.
					trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
					razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
					razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
					if (potencijalni_klik)
					{
						
						// Moving more than 0.2 on either axis turns the press into a drag for the
						// rest of the hold.
						if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik)
						{
							Debug.Log ("a ovde a je li bre");
							potencijalni_klik = false;
							Prst_Gore_Dugme ();
							
						} else
							if (razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
							{
								Debug.Log ("a ovde a je li bre");
								potencijalni_klik = false;
								Prst_Gore_Dugme ();
								
							}
					}
					
					if (!potencijalni_klik)
					{
						// The strip follows the finger offset from its start x. Past 0.25 beyond a
						// bound it is held 0.1 beyond it, which gives a short overscroll.
						trenutna_pozicija_objekta_koji_se_pomera.x = (razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x);
						
						
						if (trenutna_pozicija_objekta_koji_se_pomera.x < (levo_kraj-0.25f))
						{
							trenutna_pozicija_objekta_koji_se_pomera.x = (levo_kraj-0.1f);
						} 
						if (trenutna_pozicija_objekta_koji_se_pomera.x > (desno_kraj + 0.25f))
						{
							trenutna_pozicija_objekta_koji_se_pomera.x = (desno_kraj+0.1f);
						}
						
						
						// Easing 10% of the way each frame makes the strip trail the finger; the
						// release speed measures this lag.
						objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
						
						
					}} else
						if (bool_prst_gore)
						{
							// Coasting: each frame the speed decays 10% toward zero and the strip
							// moves 17% of the way to the end target.
							brzina_kretanja = Mathf.Lerp (brzina_kretanja, 0f, 0.1f);
							objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);
							// Once the speed is under 2 and the target lies strictly inside the
							// bounds, the target is snapped to the grid, once per release.
							if (Mathf.Abs (brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj)
							{
								
								if (Mathf.Abs (brzina_kretanja) > 0.2f)
								{
									int i = 0;
									if (brzina_kretanja > 0)
									{
										// Moving right picks the nearest grid point at or right of
										// the target. With left bound -4.5 and target -2.3, the
										// loop stops at i = 3, giving -1.5.
										while (krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + i*korak))
										{
											i++;
										}
										krajnja_pozicija_objekta_koji_se_pomera.x = i*korak + levo_kraj;
										Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
										prosao_kroz_petlju = true;
									} else if (brzina_kretanja < 0)
									{
										// Moving left picks the nearest grid point at or left of
										// the target, counted down from the right bound.
										while (krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - i*korak))
										{
											i++;
										}
										krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i*korak;
										Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
										prosao_kroz_petlju = true;
										
									}
									
								} else
								{
									int i = 0;
									// Slow release: the direction comes from the speed or, at
									// exactly zero, from the last recorded direction. The speed is
									// set to 1.5 in that direction so the strip keeps coasting to
									// the snapped point.
									if (brzina_kretanja > 0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno))
									{
										brzina_kretanja = 1.5f;
										while (krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + i*korak))
										{
											i++;
										}
										krajnja_pozicija_objekta_koji_se_pomera.x = i*korak + levo_kraj;
										Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
										prosao_kroz_petlju = true;
									} else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno))
									{
										brzina_kretanja = -1.5f;
										while (krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - i*korak))
										{
											i++;
										}
										krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i*korak;
										Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
										prosao_kroz_petlju = true;
										
									}
								}
								
							} else if (Mathf.Abs (brzina_kretanja) < 0.15f)
							{
								if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.001f)
								{
									krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
								} else if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.001f)
								{
									krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
								} else
									{
										
										brzina_kretanja = 0f;
										bool_prst_gore = false;
										
										
										
										if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
										{
											objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;

										}
									}
								
								
							}
							// While coasting, the strip is clamped to 0.5 beyond either bound, and
							// the target is reset to that bound.
							if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.5f)
							{
								trenutna_pozicija_objekta_koji_se_pomera.x = (desno_kraj + 0.5f);
								objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
								krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
								
							} else if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.5f)
							{
								
								trenutna_pozicija_objekta_koji_se_pomera.x = (levo_kraj - 0.5f);
								objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
								krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
								
							}
						}
		
		
	}
}
