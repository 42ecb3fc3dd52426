/*
 * A vertical jumper. FixedUpdate applies gravity to a single vertical speed, moves the object and
 * keeps the best whole height above the start as the score. Falling below the bottom of the main
 * camera's view calls Umri, which freezes movement and shows the revive screen. From there Ozivi
 * relaunches the character from the screen bottom, or PotvrdioSmrt saves the high score, reports
 * it and shows the end screen.
 */
using UnityEngine;

public class Pudla : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can see the state; reset to false in Start.
    /// </summary>
    public static bool Mrtav;

    public float SilaSkoka = 12f;      //brzina navise posle odskoka od platforme
    public float Gravitacija = 25f;

    public GameObject ReviveEkran;     //ReviveEkranJump
    public GameObject KrajEkran;
    public TextMesh SkorTekst;
    public TextMesh HighscoreTekst;

    float brzina;                      //skace samo gore-dole, igrac pomera platforme
    float pocetnaVisina;
    int skor;

    void Start()
    {
        Mrtav = false;
        pocetnaVisina = transform.position.y;
    }

    void FixedUpdate()
    {
        if (Mrtav)
        {
            return;
        }
        // Inside FixedUpdate, Time.deltaTime is the fixed step. With 25 gravity and a 0.02 step,
        // speed drops by 0.5 per step, so a 12 bounce peaks after 24 steps.
        brzina -= Gravitacija * Time.deltaTime;
        transform.position += new Vector3(0, brzina * Time.deltaTime, 0);

        // The cast truncates toward zero, so 2.9 units above the start scores 2; the score never
        // decreases.
        int visina = (int)(transform.position.y - pocetnaVisina);
        if (visina > skor)
        {
            skor = visina;
        }

        //pao je ispod kamere
        if (Camera.main.WorldToScreenPoint(transform.position).y < 0)
        {
            Umri();
        }
    }

    /// <summary>
    /// Enter and stay both try a bounce, so contact that begins while the character is still rising
    /// can bounce once it starts falling.
    /// </summary>
    void OnTriggerEnter2D(Collider2D platforma)
    {
        Doskok(platforma);
    }

    void OnTriggerStay2D(Collider2D platforma)
    {
        Doskok(platforma);
    }

    /// <summary>
    /// A bounce needs all three: not dead, not rising, and above the platform's pivot. Each message
    /// uses DontRequireReceiver, so platforms without that method are unaffected.
    /// </summary>
    void Doskok(Collider2D platforma)
    {
        //odskace samo kad pada odozgo na platformu
        if (!Mrtav && brzina <= 0 && transform.position.y > platforma.transform.position.y)
        {
            brzina = SilaSkoka;
            platforma.SendMessage("SkocioNaMene", SendMessageOptions.DontRequireReceiver);   //pojavljivanje i pomeranje
            platforma.SendMessage("UgasiSeSkocio", SendMessageOptions.DontRequireReceiver);  //nestaju kad skocis
            platforma.SendMessage("PromeniStanje", SendMessageOptions.DontRequireReceiver);  //prekidaci
        }
    }

    void Umri()
    {
        Mrtav = true;
        brzina = 0;
        ReviveEkran.SetActive(true);
    }

    //posle odgledanog videa (Komunikacija salje na kobeGlavni)
    public void Ozivi()
    {
        ReviveEkran.SetActive(false);
        // Moves the character to the world y of the screen's bottom-left corner and gives it a
        // full bounce upward.
        Vector3 dno = Camera.main.ScreenToWorldPoint(Vector3.zero);
        transform.position = new Vector3(transform.position.x, dno.y, transform.position.z);
        brzina = SilaSkoka;
        Mrtav = false;
    }

    public void PotvrdioSmrt()
    {
        ReviveEkran.SetActive(false);

        // The best score is kept under "PoeniBroj", and it is the best score, not this run's, that
        // is sent to Komunikacija.
        int highscore = PlayerPrefs.GetInt("PoeniBroj", 0);
        if (skor > highscore)
        {
            highscore = skor;
            PlayerPrefs.SetInt("PoeniBroj", highscore);
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaJump", highscore);
        }
        SkorTekst.text = skor.ToString();
        HighscoreTekst.text = highscore.ToString();
        KrajEkran.SetActive(true);
    }
}
