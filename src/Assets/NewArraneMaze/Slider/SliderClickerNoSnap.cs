/*
 * Drives a vertically dragged list of buttons from the primary mouse button and a HUD camera
 * raycast. It tells taps from drags using a 0.3-unit movement threshold. A press on a child of
 * parent_od_dugmica or on the background starts tracking. Movement past the threshold turns it
 * into a drag that follows the finger with limited overscroll. Release either reports a tap
 * through SendMessage or starts a coast that eases toward a target and settles between levo_kraj
 * and desno_kraj. There is no snapping to items: the list stops wherever the coast ends, unless it
 * is past a bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderClickerNoSnap : MonoBehaviour 
{	
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;
	/// <summary>
	/// Scales the release speed into the coast distance, so 0.25 of the finger speed is added to
	/// the end position.
	/// </summary>
	private float koeficijent_za_brzinu_kretanja_swipea = 0.25f;
	/// <summary>
	/// Fraction of the remaining distance to the end position that the list covers on each coasting
	/// frame.
	/// </summary>
	private float koeficijent_za_usporavanje_swipe_a = 0.1f;
	/// <summary>
	/// Fraction of the gap to the finger target that the list closes on each dragging frame, so the
	/// list lags slightly behind the finger.
	/// </summary>
	private float koeficijent_pracenja_prsta = 0.4f;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira = null;
	public Transform transformSaSkriptom = null;
	private bool prosao_kroz_petlju = false;
	private float koeficijent_smanjenja_brzine = 0.1f;
	/// <summary>
	/// Above this absolute speed the coast speed decays by 10% per frame; at or below it, the decay
	/// is 15%.
	/// </summary>
	private float granicna_vrednost_za_smanjenje_brzine = 2f;
	private float koeficijent_smanjenja_brzine_2 = 0.15f;
	private float granicna_brzina = 1f;
	private float korak = 0;
	/// <summary>
	/// Lower and upper limits for the list's local y, despite the left and right names. Start sets
	/// them from brojElemenata, and Setuj_Granice can override them.
	/// </summary>
	private float levo_kraj = 0;
	private float desno_kraj = 0;
	private float razlika_po_x = 0;
	private float razlika_po_y = 0;
	private float brzina_kretanja = 0;
	/// <summary>
	/// Number of elements that fit without scrolling. Each element beyond it widens the range by
	/// c_korak.
	/// </summary>
	private int c_osnovni_broj_elemenata = 9;
	private float c_korak = 1f;
	public bool dozvoljenSwipe = true;
	private bool bool_prst_dole = false;
	private bool bool_prst_gore = false;
	/// <summary>
	/// True from a press until the pointer moves more than granica_za_klik on either axis. While it
	/// is true, a release counts as a tap and not a swipe.
	/// </summary>
	private bool potencijalni_klik = false;
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;
	private bool prethodno_isao_na_desno = true;
	/// <summary>
	/// Movement in world units on either axis that turns a press into a drag.
	/// </summary>
	private float granica_za_klik = 0.3f;
	public int brojElemenata = 13;

	public Camera HUDCamera;

	void Prst_Dole_Na_Dugme(int indeks)
	{
	}
	void Prst_Gore_Dugme()
	{
	}
	public void Dugme_Selektovano(int indeks)
	{
	}
	public void Deselektuj_Sve_Dugmice()
	{
	}
	void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
	}
	/// <summary>
	/// Receivers get a 1-based index, so the first child reports 1.
	/// </summary>
	void Kliknuto_Dugme(int indeks_dugmeta)
	{
		transformSaSkriptom.SendMessage("ButtonClicked",indeks_dugmeta + 1);
	}
	void PrstDole()
	{
		transformSaSkriptom.SendMessage("FingerDownMaydayMayday");
	}
	void Kliknuto_OK()
	{
	}
	void Kliknuto_Back()
	{
	}
	
	void Start()
	{
		Setuj_Vrednosti(brojElemenata);
	}
	/// <summary>
	/// Sets the scroll range directly and places the list's local x at the upper bound. It resets
	/// all three tracked positions to that spot so no drag or coast carries over.
	/// </summary>
	public void Setuj_Granice(float _desno_kraj, float _levo_kraj)
	{
		korak 		  = c_korak;
		levo_kraj     = _levo_kraj;
		desno_kraj    = _desno_kraj;
		objekat_koji_se_pomera.localPosition = new Vector3(desno_kraj,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}
	/// <summary>
	/// Derives the range from the element count: levo_kraj is fixed at 3 and desno_kraj is 3 +
	/// (count − 9) × 1. For example, the default of 13 elements gives a range of 3 to 7, and 9
	/// elements gives a range of 3 to 3.
	/// </summary>
	void Setuj_Vrednosti(int broj_elemenata)
	{
		int osnovni_broj_elemenata = c_osnovni_broj_elemenata;
		korak 		  = c_korak;
		levo_kraj     = 3f;
		desno_kraj	  = levo_kraj + (broj_elemenata - osnovni_broj_elemenata) * korak;
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit3 = new RaycastHit();
			Ray ray3 = HUDCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray3,out hit3))
			{
				// The loop runs one step past the last child. Steps below childCount test the
				// buttons, and the final step tests the background.
				for (int i = 0; i < parent_od_dugmica.childCount + 1; i ++)
				{
					if (i < parent_od_dugmica.childCount)
					{
						
						if (hit3.transform == parent_od_dugmica.GetChild(i))
						{
							potencijalni_klik = true;
							Prst_Dole_Na_Dugme(i);
							bool_prst_dole = true;
							bool_prst_gore = false;
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
						    trenutna_pozicija_misa = pocetna_pozicija_misa;
						    trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						    pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						    krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
					}
					
					else
					{
						if (hit3.transform == pozadina_za_kliktanje)
						{
							// A press on the background while a coast is still running leaves
							// potencijalni_klik as it was. It still stops the coast and starts a
							// new drag from the current position.
							if (!bool_prst_gore)
							{
								potencijalni_klik = true;
							}
							bool_prst_dole = true;
							bool_prst_gore = false;
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
						    trenutna_pozicija_misa = pocetna_pozicija_misa;
						    trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						    pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
					}
				}
			}
		}
		//KADA PRST NE IDE DOLE
		else if(Input.GetMouseButtonUp(0))
		{
			
			Prst_Gore_Dugme();
			if (pustena_animacija_dugmeta == true)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			// A release that never left the tap threshold raycasts again. It reports a button
			// click or a background tap only for what lies under the pointer now.
			if (bool_prst_dole == true && potencijalni_klik == true)
			{
				bool_prst_dole = false;
				bool_prst_gore = true;
				RaycastHit hit3 = new RaycastHit();
				Ray ray3 = HUDCamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray3,out hit3))
				{
					for (int i = 0; i < parent_od_dugmica.childCount; i ++)
					{
						if (i < parent_od_dugmica.childCount)
						{
							if (hit3.transform == parent_od_dugmica.GetChild(i))
							{
								// Clearing bool_prst_gore after a button click keeps the coasting
								// branch from running.
								bool_prst_gore = false;
								Kliknuto_Dugme(i);
							}
						}
					}
					if (hit3.transform == pozadina_za_kliktanje)
					{
						PrstDole();
					}
				}
			}
			
			else if (bool_prst_dole == true)
			{
				prosao_kroz_petlju = false;
				// The finger target leads the lagging list, so the gap per frame gives the fling
				// speed. For example, a target y of 5.0, a list y of 4.8 and deltaTime 0.02 give
				// 0.25 × 0.2 / 0.02 = 2.5, so the end position becomes 4.8 + 2.5 = 7.3.
				brzina_kretanja = koeficijent_za_brzinu_kretanja_swipea * (trenutna_pozicija_objekta_koji_se_pomera.y - objekat_koji_se_pomera.localPosition.y) / Time.deltaTime;
				bool_prst_dole = false;
				bool_prst_gore = true;
				// When the list is released past a bound, the coast heads back to that bound
				// instead. A small non-zero speed keeps the coasting branch from settling at once.
				if (objekat_koji_se_pomera.localPosition.y < levo_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
					brzina_kretanja = 0.1f;
				}
				else if (objekat_koji_se_pomera.localPosition.y > desno_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
					brzina_kretanja = -0.1f;
				} 
				else
				{
					krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
				}
				if (brzina_kretanja > 0)
				{
					prethodno_isao_na_desno = false;
				}
				else if (brzina_kretanja < 0)
				{
					prethodno_isao_na_desno = true;
				}
			}
		}
		
		//KADA PRST IDE DOLE
		else if(bool_prst_dole == true)
		{
			// Drag distance is measured in world space from the press point, so the threshold and
			// the following movement use the same units as the list.
			trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
			
			razlika_po_x =  trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y =  trenutna_pozicija_misa.y - pocetna_pozicija_misa.y; 
			
			//za swipe
			if (potencijalni_klik == true)
			{
				if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
				{
					potencijalni_klik = false;
					Prst_Gore_Dugme();
				}
			}
			
			if (potencijalni_klik == false && dozvoljenSwipe)
			{
				// The list follows the finger's y offset from where it was grabbed; the x offset
				// only counts toward cancelling the tap.
				trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;
				
				// Overscroll is limited: going more than 1.25 past a bound pulls the target back
				// to 1 past that bound.
				if (trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj - 1.25f)
				{
					trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 1;
				}
				if (trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj + 1.25f)
				{
					trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 1;
				}
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, koeficijent_pracenja_prsta);
			}
		}
		else if (bool_prst_gore == true && dozvoljenSwipe)
		{
			// In this branch speed no longer moves the list, which eases toward krajnja_pozicija
			// on its own. Speed only decays and decides when to settle. For example, 2.5 drops to
			// 2.25 and then 2.025 at 10% per frame, then at 15% per frame until it falls below
			// 0.15.
			if (brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
			{
				brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,koeficijent_smanjenja_brzine);
			}
			else
			{
				brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,koeficijent_smanjenja_brzine_2);
			}
			objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition,krajnja_pozicija_objekta_koji_se_pomera,koeficijent_za_usporavanje_swipe_a);
			
			//proveravam da li se zaglavio u mrtvu tacku
			if (Mathf.Abs(brzina_kretanja) < 0.15f)
			{
				if (objekat_koji_se_pomera.localPosition.y < levo_kraj + 0.01f)
				{
					krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
				}
				else if (objekat_koji_se_pomera.localPosition.y > desno_kraj - 0.01f)
				{
					krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
				}
				else if (Mathf.Abs(objekat_koji_se_pomera.localPosition.y - krajnja_pozicija_objekta_koji_se_pomera.y) > 0.1f)
				{
					brzina_kretanja = 0.15f;
				}
				else
				{
					brzina_kretanja = 0;
					bool_prst_gore = false;
					if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
					{
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
				}
			}
			// Hard limit while coasting: the list is never left more than 2 units beyond a bound,
			// and is then aimed back at that bound.
			if (objekat_koji_se_pomera.localPosition.y > desno_kraj + 2)
			{
				trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
			}
			else if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 2)
			{
				trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
			}
		}
	}


}
