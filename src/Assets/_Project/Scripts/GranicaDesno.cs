using UnityEngine;

public class GranicaDesno : MonoBehaviour {

    public kretanjeMajmunaDole majmunDole;
    public kretanjeMajmunaGore majmunGore;

    // Use this for initialization
    void Start () {
		
	}
	
	/// <summary>
	/// Only the first monkey to reach this boundary is stopped; the shared flag keeps later hits
	/// from stopping the other one.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider) {
        if(!kontrolaMajmuni.prviUdario)
        {
            kontrolaMajmuni.prviUdario = true;
            if (collider.name.Contains("MajmunGore"))
            {
                majmunGore.Stopiraj();
            }
            else if (collider.name.Contains("MajmunDole"))
            {
                majmunDole.Stopiraj();
            }
        }
        if (collider.name == "MajmunGore")//da li je udario onaj gde je trenutno desna granica, ako je on,
        //onda nastavi kretanje onog drugog
        {
            majmunDole.NastaviKretnju();
        }
        else
        {
            majmunGore.NastaviKretnju();
        }
    }
}
