/*
 * Snaps a vertical ScrollRect to evenly spaced stops and maps the stop index to a year as 2017
 * minus the index. When a drag ends, a coroutine waits for vertical speed to drop to 30 or below.
 * It then zeroes the speed and picks the nearest stop, and Update lerps the content there.
 * Starting a new drag cancels that. The arrow methods first resnap if the content is still moving,
 * then step the index by one within bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnapujSlider : MonoBehaviour {



    private float[] pozicijeSlidera;
    //inspektorska varijabla da bi se znalo koja je visina cista scroll Recta
    public int velicinaScroll = 3240;
    public int brojPozicija = 81;
    /// <summary>
    /// Spacing between stops in content units. Stop i sits at i times this value.
    /// </summary>
    private  float  velicinaJednog = 40.12f;

    //samo privatne promenljive na osnovu kojih se izvrsava snap
    private int indexNajblizeg = 17;
    private bool pomerajSeKaPoziciji = false;

    public ScrollRect scrollRect;

    // Use this for initialization
    void Start () {
		
        if(scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        pozicijeSlidera = new float[brojPozicija];

        for (int i=0; i < brojPozicija; i++)
        {
            pozicijeSlidera[i] = i * velicinaJednog;
        }
       
        // Starts at stop 17, y = 17 × 40.12 = 682.04, which is year 2000.
        scrollRect.content.localPosition = new Vector3(0, pozicijeSlidera[17],0);
    }
	
	// Update is called once per frame
	void Update () {
        if(pomerajSeKaPoziciji)
        {
            
            // Moves 20% of the remaining distance each frame. Snapping ends once within 0.01, and
            // a drag or arrow click can stop it earlier.
            scrollRect.content.localPosition = Vector3.Lerp(scrollRect.content.localPosition, new Vector3(0, pozicijeSlidera[indexNajblizeg]), 0.2f);

            if (Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[indexNajblizeg]) < 0.01f)
            {
                pomerajSeKaPoziciji = false;
            }
        }
	}

    public void PoceoDrag()
    {
        pomerajSeKaPoziciji = false;

        StopCoroutine("ZavrshiAnimaciju");
    }

    public void ZavrshioDrag()
    {

        StartCoroutine("ZavrshiAnimaciju");

    }


    IEnumerator ZavrshiAnimaciju()
    {
        
        // Speed is rechecked every second frame.
        while(Mathf.Abs(scrollRect.velocity.y) > 30f)
        {
            yield return null;
            yield return null;
        }
        scrollRect.velocity = Vector2.zero;

        
        indexNajblizeg = 0;
        // The best distance starts at one step, so index 0 stays only if no inner stop is closer.
        // Stops 0 and 80 are skipped. E.g. y 100 is 19.76 from stop 2 (80.24), against 20.36 from
        // stop 3, so it picks 2.
        float razlikaNajblizeg = velicinaJednog;

        for (int i=1; i < brojPozicija-1; i++)
        {
            
            float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);

            if (trenutnaRazlika<razlikaNajblizeg)
            {
                razlikaNajblizeg = trenutnaRazlika;

                indexNajblizeg = i;
            }
        }
        Debug.Log("krece se ka: "+  indexNajblizeg);
        pomerajSeKaPoziciji = true;
    }

    public int VratiTrenutnoGodishte()
    {
        // E.g. index 17 gives 2000 and index 0 gives 2017.
        int godiste = 2017 - indexNajblizeg;
        return godiste;
    }


    public void KlikStrelicaGore()
    {
        // If the content is still moving, the nearest stop is recomputed from the current position
        // before stepping.
        if (Mathf.Abs(scrollRect.velocity.y)>0f)
        {
            pomerajSeKaPoziciji = false;

            StopCoroutine("ZavrshiAnimaciju");

            indexNajblizeg = 0;
            float razlikaNajblizeg = velicinaJednog;

            for (int i = 1; i < brojPozicija - 1; i++)
            {

                float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);

                if (trenutnaRazlika < razlikaNajblizeg)
                {
                    razlikaNajblizeg = trenutnaRazlika;

                    indexNajblizeg = i;
                }
            }
        }

        // Lowering the index raises the year, down to index 0, which is 2017.
        if (indexNajblizeg > 0)
        {
            indexNajblizeg--;
            pomerajSeKaPoziciji = true;
        }

    }

    public void KlikStrelicaDole()
    {
        if (Mathf.Abs(scrollRect.velocity.y) > 0f)
        {
            pomerajSeKaPoziciji = false;

            StopCoroutine("ZavrshiAnimaciju");

            indexNajblizeg = 0;
            float razlikaNajblizeg = 40f;

            for (int i = 1; i < brojPozicija - 1; i++)
            {

                float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);

                if (trenutnaRazlika < razlikaNajblizeg)
                {
                    razlikaNajblizeg = trenutnaRazlika;

                    indexNajblizeg = i;
                }
            }
        }

        // Raising the index lowers the year. The index can reach 78 at most, which is 1939.
        if (indexNajblizeg < 77)
        {
            indexNajblizeg++;
            pomerajSeKaPoziciji = true;
        }
    }


}
