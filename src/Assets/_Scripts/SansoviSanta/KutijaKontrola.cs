using UnityEngine;

/// <summary>
/// The animation loop runs fall (1), then idle (0) after 1.33 s, then a shake after 2 s, then idle
/// after 1.33 s, and repeats until disabled.
/// </summary>
public class KutijaKontrola : MonoBehaviour {

    // Use this for initialization
    void OnEnable()
    {
        PoklonPaoNaZemlju();
    }



    //ovde sam kreirao funkciju koja kada se kutija gasi otkazuje sve invoke metode da bi se izbegla greska koja se dogadjala da se metoda za stresanje kutije poziva i kada je kutija vec ugasena
    private void OnDisable()
    {
        CancelInvoke();
    }


   public void PoklonPaoNaZemlju()
    {
        GetComponent<Animator>().SetInteger("BrojAnimacijeKutija",1);
        Invoke("VratiSeUIdle", 1.33f);
    }

    public void VratiSeUIdle()
    {
        GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 0);
        Invoke("Shake",2f);
    }

    public void Shake()
    {
        // The upper bound is exclusive, so shakes use states 2 to 4, and state 5 stays for the
        // click.
        int rand = Random.Range(2, 5);
        GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", rand);
        Invoke("VratiSeUIdle", 1.33f);
    }

    public void KliknuoNaKutiju()
    {
        GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 5);

        // Clearing pending Invokes keeps an old Shake from overriding state 5, and the loop
        // restarts from idle.
        CancelInvoke();

        Invoke("VratiSeUIdle", 1.33f);
    }


}
