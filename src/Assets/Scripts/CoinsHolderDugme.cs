/*
 * Keeps a coin counter button sized to the coin total: it shows one of five background graphics
 * and shifts the count text to suit the number's size. OnEnable reads the saved total from
 * PlayerPrefs and lays the button out once. After that, Update polls the static
 * CoinsKontroler.brojKoina and lays it out again only when that value differs from the cached
 * count.
 */
using UnityEngine;

public class CoinsHolderDugme : MonoBehaviour {

    public TextMesh brojCoinaTxt;

    public GameObject grafika1;
    public GameObject grafika2;
    public GameObject grafika3;
    public GameObject grafika4;
    public GameObject grafika5;

    /// <summary>
    /// Last count the layout was built for, so Update reruns PodesiVelicinuDugmeta only when the
    /// count changes.
    /// </summary>
    private int trenutnibrojCoina;



    private void OnEnable()
    {
        // A missing "brojKoina" key yields 100, which selects the second graphic.
        int ukBrojKoina = PlayerPrefs.GetInt("brojKoina", 100);
        PodesiVelicinuDugmeta(ukBrojKoina);
        trenutnibrojCoina = ukBrojKoina;
    }

    /// <summary>
    /// Hides all five graphics, then shows one by range: 0–99 shows grafika1, 100–999 grafika2,
    /// 1000–9999 grafika3, 10000–999999 grafika4, and 1000000–100000000 grafika5. For example, 2500
    /// shows grafika3 with the text at x 0.14. A negative value or one above 100000000 leaves every
    /// graphic hidden and the text where it was.
    /// </summary>
    public void PodesiVelicinuDugmeta(int duzina)
    {
        grafika1.SetActive(false);
        grafika2.SetActive(false);
        grafika3.SetActive(false);
        grafika4.SetActive(false);
        grafika5.SetActive(false);
        if(duzina >= 0 && duzina < 100)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.057f, 0.314f, 0.0f);
            // In scenes 18 and 19 the text sits further left; the largest range has no such
            // override.
            if(Application.loadedLevel == 18 || Application.loadedLevel == 19)
            {
                brojCoinaTxt.transform.localPosition = new Vector3(0.000f, 0.314f, 0.0f);
            }
        } else
        {
            if(duzina > 99 && duzina < 1000)
            {
                grafika2.SetActive(true);
                brojCoinaTxt.transform.localPosition = new Vector3(0.086f, 0.314f, 0.0f);
                if (Application.loadedLevel == 18 || Application.loadedLevel == 19)
                {
                    brojCoinaTxt.transform.localPosition = new Vector3(0.000f, 0.314f, 0.0f);
                }
            } else
            {
                if(duzina > 999 && duzina < 10000)
                {
                    grafika3.SetActive(true);
                    brojCoinaTxt.transform.localPosition = new Vector3(0.14f, 0.314f, 0.0f);
                    if (Application.loadedLevel == 18 || Application.loadedLevel == 19)
                    {
                        brojCoinaTxt.transform.localPosition = new Vector3(0.05f, 0.314f, 0.0f);
                    }
                }
                else
                {
                    if(duzina > 9999 && duzina < 1000000)
                    {
                        grafika4.SetActive(true);
                        brojCoinaTxt.transform.localPosition = new Vector3(0.236f, 0.314f, 0.0f);
                        if (Application.loadedLevel == 18 || Application.loadedLevel == 19)
                        {
                            brojCoinaTxt.transform.localPosition = new Vector3(0.15f, 0.314f, 0.0f);
                        }
                    } else
                    {
                        if(duzina > 999999 && duzina <= 100000000)
                        {
                            grafika5.SetActive(true);
                            brojCoinaTxt.transform.localPosition = new Vector3(0.424f, 0.314f, 0.0f);
                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {
		// Compares against the shared static field, so a change made anywhere triggers a relayout.
		if(trenutnibrojCoina != CoinsKontroler.brojKoina)
        {
            trenutnibrojCoina = CoinsKontroler.brojKoina;
            PodesiVelicinuDugmeta(CoinsKontroler.brojKoina);
        }
	}
}
