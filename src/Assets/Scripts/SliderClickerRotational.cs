/*
 * Turns a color wheel by dragging it or tapping its buttons, and reports the chosen index to
 * InterfejsSkripta. Setuj_Vrednosti must run first to set the colors, the angle range and the
 * start angle. Update then follows one press at a time and decides whether it is a click or a
 * drag. After release it eases the wheel to the angle of the chosen color.
 */
using UnityEngine;

public class SliderClickerRotational : MonoBehaviour {

	// tocak sa dugmicima za boje: dugme i stoji na uglu -i*korak, pa je izabrana boja ona koja je okrenuta napred
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;
	public Camera HUDCamera;
	public Transform InterfejsSkripta;
	// ColorStuff za interfejse dekora i oblacenja, ObojiElement za DressUpSoba
	public string imeFunkcije = "ColorStuff";
	public float korak = 30f;
	public float stepeni_po_jedinici = 60f;

	int broj_boja;
	int izabrana_boja;
	int kliknuto_dugme = -1;
	float ugao;
	float krajnji_ugao;
	float pocetni_ugao;
	float levo_kraj;
	float desno_kraj;
	float granica_za_klik = 0.2f;
	bool bool_prst_dole;
	bool potencijalni_klik;
	Vector3 pocetna_pozicija_misa;

	/// <summary>
	/// Children past boje.Length are hidden. The wheel spans 0 to (n-1)*korak, so with 5 colors and
	/// korak 30 the range is 0 to 120, and index 2 starts at 60 degrees with no easing.
	/// </summary>
	public void Setuj_Vrednosti (Color[] boje, int indeks_boje)
	{
		broj_boja = boje.Length;
		for (int i = 0; i < parent_od_dugmica.childCount; i++)
		{
			if (i < broj_boja)
			{
				parent_od_dugmica.GetChild (i).gameObject.SetActive (true);
				parent_od_dugmica.GetChild (i).GetComponent<Renderer> ().material.color = boje [i];
			}
			else
			{
				parent_od_dugmica.GetChild (i).gameObject.SetActive (false);
			}
		}

		levo_kraj = 0f;
		desno_kraj = (broj_boja - 1) * korak;
		izabrana_boja = indeks_boje;
		krajnji_ugao = izabrana_boja * korak;
		ugao = krajnji_ugao;
		bool_prst_dole = false;
		potencijalni_klik = false;
		objekat_koji_se_pomera.localRotation = Quaternion.Euler (0f, 0f, ugao);
	}

	void Kliknuto_Dugme (int indeks_dugmeta)
	{
		izabrana_boja = indeks_dugmeta;
		krajnji_ugao = izabrana_boja * korak;
		InterfejsSkripta.SendMessage (imeFunkcije, indeks_dugmeta);
	}

	/// <summary>
	/// Returns an index only for a shown button hit directly. Hidden children and anything else
	/// give -1.
	/// </summary>
	int Dugme_Pod_Prstom (Transform pogodjen)
	{
		for (int i = 0; i < broj_boja && i < parent_od_dugmica.childCount; i++)
		{
			if (pogodjen == parent_od_dugmica.GetChild (i))
			{
				return i;
			}
		}
		return -1;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				kliknuto_dugme = Dugme_Pod_Prstom (hit.transform);
				// A press on the background can only become a drag, while a press on a button may
				// still become a click.
				if (kliknuto_dugme != -1 || hit.transform == pozadina_za_kliktanje)
				{
					bool_prst_dole = true;
					potencijalni_klik = kliknuto_dugme != -1;
					pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
					pocetni_ugao = ugao;
				}
			}
		}
		else if (Input.GetMouseButtonUp (0))
		{
			if (bool_prst_dole)
			{
				bool_prst_dole = false;
				if (potencijalni_klik)
				{
					Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit) && Dugme_Pod_Prstom (hit.transform) == kliknuto_dugme)
					{
						Kliknuto_Dugme (kliknuto_dugme);
					}
				}
				else
				{
					// A drag selects the nearest color: 70 degrees with korak 30 rounds to 2 and
					// eases to 60.
					Kliknuto_Dugme (Mathf.RoundToInt (ugao / korak));
				}
			}
		}
		else if (bool_prst_dole)
		{
			Vector3 trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
			float razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			// Moving more than 0.2 world units along x turns a button press into a drag for the
			// rest of the press.
			if (potencijalni_klik && Mathf.Abs (razlika_po_x) > granica_za_klik)
			{
				potencijalni_klik = false;
			}
			if (!potencijalni_klik)
			{
				// Dragging right lowers the angle. With 60 degrees per unit, 0.5 units to the
				// right moves the wheel one step of 30.
				ugao = Mathf.Clamp (pocetni_ugao - razlika_po_x * stepeni_po_jedinici, levo_kraj, desno_kraj);
				krajnji_ugao = ugao;
			}
		}

		if (!bool_prst_dole && ugao != krajnji_ugao)
		{
			// Closes 17% of the remaining gap each frame, then snaps once within 0.01 degrees so
			// the easing stops.
			ugao = Mathf.Lerp (ugao, krajnji_ugao, 0.17f);
			if (Mathf.Abs (ugao - krajnji_ugao) < 0.01f)
			{
				ugao = krajnji_ugao;
			}
		}
		objekat_koji_se_pomera.localRotation = Quaternion.Euler (0f, 0f, ugao);
	}
}
