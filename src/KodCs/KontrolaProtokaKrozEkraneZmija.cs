/*
 * Drives the snake game's flow between play, revive, end and pause by switching controls, HUD and
 * themes. It hands screens to KontrolaEkranaZmija and dialogs to KontrolaDijalogaZmija.
 * UpaliReviveEkran shows screen 0 and UpaliKrajEkran shows screen 1, and end-of-run totals are
 * saved to PlayerPrefs.
 */
using UnityEngine;


public class KontrolaProtokaKrozEkraneZmija : MonoBehaviour
{
    //Ovo ce da bude glavna skripta u kojoj treba da se vodi racuna o svakom ekranu u igrici

    public GameObject[] teme;

    public GameObject kontroleSve; // ovo je objekat u kome su kontrole za zmiju

    public KontrolaEkranaZmija ekrani; // za sve ekrane koji nisu dijalog

    public KontrolaDijalogaZmija dijalozi; // za sve dijaloge

    public KontrolaMatriceExpert kontrolaExpert;

    public GameObject loader; 

    public GameObject splash;
    public GameObject Muzika;

    public GameObject ceoHUD;

    public TextMesh brojOsvojenihCoina;
    public TextMesh brojOsvojenihPoena;
    public TextMesh highscorePoena;

    public static bool upaliPocetni = true;
    public static bool prvoUlazenjeUIgru = true;
    public void UgasiLoader()
    {
    }

    void Start()
    {

        Muzika.SetActive(true);
        PokreniIgru();
    }

    public void UpaliReviveEkran()
    {

       kontroleSve.SetActive(false);
        ekrani.UpaliEkran(0);
    }

    public void UpaliKrajEkran() {


        
        // Adds this run's coins to the stored total, for example a stored 120 plus 15 collected
        // saves 135; a missing key reads as 0.
        int skorPom = KomunikacijaZmija.trenutanSkor;
        int coini = KomunikacijaZmija.brojKoina;

        brojOsvojenihCoina.text = coini.ToString();
        brojOsvojenihPoena.text = skorPom.ToString();
        int ukupanBrojCoina = PlayerPrefs.GetInt("brojKoina");
        Debug.Log("Stari Broj Novcica je "+ukupanBrojCoina);
        Debug.Log("Treba da dodas "+coini);
        ukupanBrojCoina = ukupanBrojCoina+coini;
        Debug.Log("Ukupan broj Novcica je " + ukupanBrojCoina);
        PlayerPrefs.SetInt("brojKoina", ukupanBrojCoina);

        int highscore = PlayerPrefs.GetInt("highscoreZmija", 0);

        // The stored highscore is replaced only by a strictly greater score, and the best value is
        // the one displayed and sent on.
        if (skorPom > highscore)
        {
            highscore = skorPom;
            PlayerPrefs.SetInt("highscoreZmija", highscore);
        }

        // Reports only when an object named Komunikacija exists, so the end screen still works
        // without it.
        if (GameObject.Find("Komunikacija") != null) {

            GameObject.Find("Komunikacija").SendMessage("ScoreZaSnakes", highscore);
        }
        highscorePoena.text = highscore.ToString();
        ceoHUD.SetActive(false);

        ekrani.UpaliEkran(1);
    }

    public void PokreniIgru()
    {

        Muzika.SetActive(false);
        ekrani.UgasiSve(); // uvek pocinje od 0 
        kontroleSve.SetActive(true);
        teme[0].SetActive(true);


    }

    /// <summary>
    /// Resumes play after the revive screen: clears any screen, restores controls and HUD, calls
    /// kontrolaExpert.VratiZmiju and plays sound 3.
    /// </summary>
    public void Ozivi() {

        ekrani.UgasiSve();
       kontroleSve.SetActive(true);
        ceoHUD.SetActive(true);
        kontrolaExpert.VratiZmiju();

        GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",3);
    }

    public void UpaliPauzaDijalog() {

        dijalozi.PrikaziDijalog(0);
    }
 
}
