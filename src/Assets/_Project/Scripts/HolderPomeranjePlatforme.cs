/*
 * Manages draggable platforms. Placement activates a pooled child, hides its arrows and records a
 * height cap 15 units above it. Each first landing reported through SkocioNa spawns the next child
 * near the top of the screen, with arrows left on, until the cap is passed. The one-time TapMove
 * hint appears with the first spawn.
 */
using UnityEngine;

public class HolderPomeranjePlatforme : MonoBehaviour {

    Transform[] Deca;
    int PomDeca = 0;

    float visina;
    float TrenutnaVisina;

    public GameObject TapMove;
    int broj = 5;

    void Start()
    {
        Deca = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            Deca[i] = transform.GetChild(i);
            transform.GetChild(i).GetComponent<PomeranjePlatforma>().PostaviIndex(i);
        }
    }

    public void NamestiNaPoziciji(Vector3 Pozicija, int pomoc)     //namesta na poziciju
    {
        int i = 0;
        while (transform.GetChild(i).gameObject.activeInHierarchy) //nadje prvi neaktivan
        {
            i++;
        }
        //postavlja potrebne stvari
        transform.GetChild(i).position = Pozicija;
        transform.GetChild(i).gameObject.SetActive(true);
        // This runs after activation, and activation turns the arrows on in OnEnable. Platforms
        // placed here therefore end up without arrows, unlike the ones SkocioNa spawns.
        transform.GetChild(i).SendMessage("UgasiStrelice");
        // Resets the cap for each placement. For example, a platform at y = 10 lets jump-spawned
        // platforms continue until a spawn height reaches 25.
        visina = Pozicija.y + 15;
    }

    public void SkocioNa(int index)
    {
        // The check uses the previous spawn height, so one more platform can still appear after
        // that height passes visina.
        if (TrenutnaVisina < visina)
        {
            int ind;
            if (index == transform.childCount - 1)
            {
                ind = 0;
            }
            else
            {
                ind = index + 1;
            }
            // This is the world y of a point seven eighths of the way up the screen, near its top
            // edge.
            TrenutnaVisina = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * 7f / 8f, 0)).y;
            Deca[ind].position = new Vector3(-2, TrenutnaVisina, 0);
            Deca[ind].gameObject.SetActive(true);
            // Shows the hint only while the key is absent. Writing any value makes later calls
            // skip it.
            if (!PlayerPrefs.HasKey("TapMove"))
            {
                TapMove.transform.position = new Vector3(0, TrenutnaVisina - 1, 0);
                TapMove.SetActive(true);
                PlayerPrefs.SetString("TapMove", "aaa");
            }
        }
    }
}
