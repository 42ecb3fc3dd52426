using UnityEngine;

public class KontrolaKamereManikir : MonoBehaviour {

	// skripta stoji na glavnoj kameri salona; za svaku pozu ruke po jedan lokator kamere
	public Transform[] pozicijePoziranja;

	private Vector3 pocetnaPozicija;
	private Quaternion pocetnaRotacija;

	public void UpalioPoziranje () {
		pocetnaPozicija = transform.position;
		pocetnaRotacija = transform.rotation;
		PostaviStanjePoziranje (0);
	}

	public void PostaviStanjePoziranje (int stanje) {
		transform.position = pozicijePoziranja [stanje].position;
		transform.rotation = pozicijePoziranja [stanje].rotation;
	}

	public void UgasioPoziranje () {
		transform.position = pocetnaPozicija;
		transform.rotation = pocetnaRotacija;
	}
}
