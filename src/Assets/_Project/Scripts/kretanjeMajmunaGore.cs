/*
 * Moves an attached monkey left or right while the static kontrolaMajmuni flags allow it. The
 * bounding triggers set the direction, and at game end with the animation flag it runs off at a
 * fixed speed. This object's own y is pinned to its starting value and its z to 0 on every physics
 * step.
 */
using UnityEngine;

public class kretanjeMajmunaGore : MonoBehaviour {

    public static float brzinaMajmunaGore = 1f;

    public GameObject majmun;
    public bool levo;
    public bool DrugaVarijanta;

    /// <summary>
    /// With levo and desno both true, or both false, neither Start branch runs and smer stays 1
    /// (right).
    /// </summary>
    public bool desno = true;
    private int smer = 1;

    private float pozY;
    private bool stani;

    private void Awake()
    {
        // Captured in Awake, so the height is fixed before any movement.
        pozY = transform.position.y;
    }

    void Start () {
        if (levo && !desno)
        {
            smer = -1;
        }
        else if (desno && !levo)
        {
            smer = 1;
        }
    }

    void FixedUpdate()
    {
        //uvek iste y pozicije
        transform.position = new Vector3(transform.position.x, pozY, 0);
        //kretanje u zavisnosti od smera
        if (kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza
            && kontrolaMajmuni.gamePlay && !stani && !kontrolaMajmuni.zastaniStartStop)
        {
            // Moves majmun, not necessarily this transform. All six conditions must hold, and
            // stani stops only this branch.
            majmun.transform.Translate(Vector3.right * smer * brzinaMajmunaGore * Time.deltaTime);
        }

        if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre)
        {
            // The exit run ignores stani and brzinaMajmunaGore, using a fixed speed of 6 in the
            // current direction.
            majmun.transform.Translate(Vector3.right * smer * 6f * Time.deltaTime);
        }
    }

    public void Stopiraj()
    {
        // With DrugaVarijanta set, Stopiraj and NastaviKretnju have no effect.
        if (!DrugaVarijanta)
        {
            stani = true;
        }
    }

    public void NastaviKretnju()
    {
        if (!DrugaVarijanta)
        {
            stani = false;
        }
    }

    //granice krajeva
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Uses Contains, so any trigger whose name includes these strings turns the monkey around:
        // the left bound sends it right, the right bound sends it left.
        if (collider.gameObject.name.Contains("KolGranicaLevo"))
        {
            smer = 1;
        }
        else if (collider.gameObject.name.Contains("KolGranicaDesno"))
        {
            smer = -1;
        }
    }
}
