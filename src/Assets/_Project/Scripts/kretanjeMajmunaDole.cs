/*
 * Moves a monkey sideways at a fixed height. It uses the shared speed, its own direction, and a
 * speed correction, and it moves only while the kontrolaMajmuni flags allow. Edge triggers named
 * KolGranicaLevo and KolGranicaDesno reverse the direction. GranicaDesno pauses and resumes it
 * through Stopiraj and NastaviKretnju. PodesiBrzinuDole swaps between a narrow, faster collider
 * and a wide, normal one.
 */
using UnityEngine;

public class kretanjeMajmunaDole : MonoBehaviour {

    /// <summary>
    /// This value is static, so every instance moves at this base speed and a change affects them
    /// all.
    /// </summary>
    public static float brzinaMajmunaDole = 1f;

    public GameObject majmun;
    public bool levo;
    public bool DrugaVarijanta;

    private bool bombaPogodak;  //znak da je pogodjen
    private float alpha;
    public BoxCollider2D kolMajmun;
    public SpriteRenderer bomba;

    public bool desno = true;
    private int smer = 1;

    private float pozY;
    private bool stani;

    private float korigovanjeBrzine = 1f;
    private bool smanjen;
    private void Awake()
	{
        // The height is captured in Awake so FixedUpdate can pin y to it from the first step.
        pozY = transform.position.y;

    }
	void Start () {
        bombaPogodak = false;
        alpha = 0;
        bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, 0f);
     
        // If levo and desno are both set, or both unset, the default direction of 1 (rightward) is
        // kept.
        if (levo && !desno)
        {
            smer = -1;
        }
        else if(desno && !levo)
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
            // Inside FixedUpdate, Time.deltaTime gives the fixed step. With speed 1 and the factor
            // 1.1590909, the monkey covers about 1.16 units per second.
            majmun.transform.Translate(Vector3.right * smer * brzinaMajmunaDole * korigovanjeBrzine * Time.deltaTime);
        }


        // When the end animation plays, the monkey moves at 6 units per second in its current
        // direction, whatever the other flags are.
        if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre)
        {
            majmun.transform.Translate(Vector3.right * smer * 6f * Time.deltaTime);
        }


        //ovde odredjuje da bomba treba da se pojavi
        if(bombaPogodak)
        {
            
            // Opacity rises by one unit per second and is capped at 1, so the fade takes about one
            // second.
            alpha += Time.deltaTime;
            if(alpha>1)
            {
                alpha = 1;
            }
            bomba.color = new Color(bomba.color.r, bomba.color.g, bomba.color.b, alpha);
            
        }
    }


    /// <summary>
    /// Has no effect when DrugaVarijanta is set. Passing "smanji" makes the collider 0.9 wide with
    /// the faster factor. Any other string restores a width of 1.6 and a factor of 1.
    /// </summary>
    public void PodesiBrzinuDole(string arg)
    {
        if (!DrugaVarijanta)
        {
            if (arg == "smanji")
            {
                kolMajmun.size = new Vector2(0.9f, 0.35f);
                korigovanjeBrzine = 1.1590909f;

                smanjen = true;
            }
            else
            {
                kolMajmun.size = new Vector2(1.6f, 0.35f);
                korigovanjeBrzine = 1;
                smanjen = false;
            }
        }
    }

    /// <summary>
    /// Has no effect when DrugaVarijanta is set, so that variant keeps moving through
    /// GranicaDesno's calls.
    /// </summary>
    public void Stopiraj()
    {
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

        // The names are matched by substring. When the collider is narrowed, each bounce
        // re-applies the faster factor.
        if (collider.gameObject.name.Contains("KolGranicaLevo"))
        {
            smer = 1;
            if (smanjen)
            {
                korigovanjeBrzine = 1.1590909f;
            }
        }
        else if (collider.gameObject.name.Contains("KolGranicaDesno"))
        {
            smer = -1;
            if (smanjen)
            {
                korigovanjeBrzine = 1.1590909f;
            }
        }
    }
}
