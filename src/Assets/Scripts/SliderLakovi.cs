/*
 * Snaps a horizontal ScrollRect to three pages. While dragging, ValueOfScroolChanged records the
 * normalized x. On release, Update rounds it, moves at most one page from the last settled page
 * and lights the matching dot. It then eases the content toward that page's x each frame until it
 * snaps exactly. The arrow methods change the target page directly and start the same easing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderLakovi : MonoBehaviour {

    public ScrollRect rectScroll;

    private float currPosition;
    private float tempPosition;

    private int stanje;
    /// <summary>
    /// stanje is the target page, and stvarnoStanje is the page settled at the last release. Only a
    /// release copies stanje into stvarnoStanje, so arrow clicks change stanje alone until then.
    /// </summary>
    private int stvarnoStanje;

    /// <summary>
    /// Content x for pages 0, 1 and 2. stanje indexes this array, so it must stay in 0..2.
    /// </summary>
    private float[] pozicijeStanje = { -300, -975, -1650 };

    private bool vratiScroll;
    public GameObject[] tackiceStanja;

    private float pozicijaX;

    /// <summary>
    /// Only the dot at kojaTacka is turned on. An index outside the array leaves every dot off.
    /// </summary>
    private void PodesiTackice(int kojaTacka) {
        for(int i=0;i< tackiceStanja.Length; i++) {
            if(i== kojaTacka) {
                tackiceStanja[i].SetActive(true);
            } else {
                tackiceStanja[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// During the tutorial, horizontal dragging is turned off, so only code moves the content.
    /// </summary>
    private void OnEnable() {
        // Ako je aktivan tutorijal, onda zabrani skrolovanje ruke
        if(MainMenuManikir.tutorijalManikirAktivan) {
            rectScroll.horizontal = false;
        } else {
            rectScroll.horizontal = true;
        }
    }

    /// <summary>
    /// Jumps the content straight to the target page, so easing cut short by disabling cannot leave
    /// it between pages.
    /// </summary>
    void OnDisable() {
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(pozicijeStanje[stanje], rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
    }

	// Update is called once per frame
	void Update () {
        // The recorded position is reset to the current page's normalized spot (0, 0.5 or 1), so a
        // press with no drag releases onto the same page.
        if(Input.GetMouseButtonDown(0)) {
            if(stanje==0) {
                pozicijaX = 0;
            } else if(stanje==1) {
                pozicijaX = .5f;
            } else {
                pozicijaX = 1;
            }
            vratiScroll = false;
        }       

        if (Input.GetMouseButtonUp(0)) {
            Debug.Log("Stara vrednost " + pozicijaX);

            // do 1dec
            pozicijaX = Mathf.Round(pozicijaX * 10f) / 10f;

            Debug.Log("nova vrednost " + pozicijaX);

            // After rounding: from page 0, 0.1 or more moves to page 1. From page 1, 0.4 or less
            // moves to 0, and 0.55 or more moves to 2. From page 2, 0.9 or less moves to 1. For
            // example, on page 1, 0.57 rounds to 0.6 and moves to page 2, while 0.54 rounds to 0.5
            // and stays.
            if(stvarnoStanje==0) {
                if(pozicijaX>=.1f) {
                    Debug.Log("prelazi iz 0 u 1");
                    stanje = 1;
                }
            } else   if(stvarnoStanje==1) {
                if(pozicijaX<=.4f) {
                    Debug.Log("prelazi iz 1 u 0");
                    stanje = 0;
                } else if(pozicijaX>=.55f) {
                    Debug.Log("prelazi iz 1 u 2");
                    stanje = 2;
                } else {
                    Debug.Log("ostaje u 1 "+pozicijaX);
                }
            } else if(stvarnoStanje==2) {
                if(pozicijaX<=.9f) {
                    Debug.Log("prelazi iz 2 u 1");
                    stanje = 1;
                }
            }

            stvarnoStanje = stanje;
            PodesiTackice(stvarnoStanje);
            vratiScroll = true;
            Debug.Log("GetMouseButtonUp");
        }

        if (vratiScroll)
        {
            currPosition = rectScroll.content.GetComponent<RectTransform>().localPosition.x;
            Debug.Log("Pozicija BRE Scroll: " + currPosition + "a tezi ka: " + pozicijeStanje[stanje]);
            // Within 0.01 of the target, the content is set exactly and easing stops. Otherwise it
            // covers a fraction of the remaining gap each frame: 10·deltaTime toward page 1 and
            // 7·deltaTime toward the ends.
            if (Mathf.Abs(currPosition - pozicijeStanje[stanje]) < 0.01f)
            {
                vratiScroll = false;

                float finalValue = pozicijeStanje[stanje]; // zbog ovog skoka na kraju
                rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(finalValue, rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
            }
            else
            {
                float currValue;
                    if (stanje == 1)
                    {
                        currValue = Mathf.Lerp(currPosition, pozicijeStanje[stanje], 10f * Time.deltaTime);

                    }
                    else
                    {
                        currValue = Mathf.Lerp(currPosition, pozicijeStanje[stanje], 7.0f * Time.deltaTime);
                    }
               
                rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(currValue, rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
               
            }
        }
    }

    public void ValueOfScroolChanged(Vector2 vec) {        
        Debug.Log("Pozicija Scroll: " + vec);
        // Changes during easing come from this script, so they are ignored and cannot overwrite
        // the recorded drag position.
        if (vratiScroll) {
            return;           
        }
        pozicijaX = vec.x;
    }

    /// <summary>
    /// Steps the target page with a clamp at 0..2 and starts easing; stvarnoStanje and the dots
    /// wait for the next release.
    /// </summary>
    public void KlikNaLevo() {
        if(stanje>0) {
            stanje--;
        }
        vratiScroll = true;
    }

    public void KlikNaDesno() {
        if(stanje<2) {
            stanje++;
        }
        vratiScroll = true;
    }
}
