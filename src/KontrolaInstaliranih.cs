/*
 * Switches each icon between a plain and an installed variant, driven by a string of 'i'/'n'
 * characters, one per icon. It asks the object named Komunikacija to run ProveriDownloadObican
 * when enabled and when the app resumes. Keys R and W force every icon plain or installed.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolaInstaliranih : MonoBehaviour
{
    public GameObject[] DecaIkonice;
    public GameObject[] DecaIkoniceInstalirane;

    void Start()
    {

    }

    void Update ()
    {
        if(Input.GetKeyUp(KeyCode.R))
        {
            PodesiIkonice("nnnnnnn");
        }

        if(Input.GetKeyUp(KeyCode.W))
        {
            PodesiIkonice("iiiiiii");
        }
    }

    void OnEnable()
    {
        if(GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnApplicationPause(bool paused)
    {
        if(!paused && GameObject.Find("Komunikacija") != null)
        {
            // Sent without DontRequireReceiver, so Unity reports an error if Komunikacija has no
            // receiver.
            GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican");
        }
    }

    /// <summary>
    /// Character i of poruka drives icon pair i: 'i' shows the installed variant, anything else the
    /// plain one. poruka must be at least as long as DecaIkonice, and both arrays must be the same
    /// length.
    /// </summary>
    public void PodesiIkonice(string poruka)
    {
        for (int i = 0; i < DecaIkonice.Length; i++)
        {
            if(poruka[i] == 'i')
            {
                DecaIkonice[i].SetActive(false);
                DecaIkoniceInstalirane[i].SetActive(true);
            }
            else
            {
                DecaIkonice[i].SetActive(true);
                DecaIkoniceInstalirane[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// For each index reported as 'i', marks InstaliranaIgrica plus the index in PlayerPrefs, but
    /// only the first time (a missing key reads as "n"). It counts those new marks in koliko and
    /// records i/n per index in izJave.
    /// </summary>
    private void ProveriDobitak(string poruka)
    {
        string izJave = string.Empty;
        int koliko = 0;
        for (int i = 0; i < DecaIkonice.Length; i++)
        {
            if(poruka[i] == 'i') // INSTALLED
            {
                if(PlayerPrefs.GetString("InstaliranaIgrica" + i,"n") == "n")
                {
                    // Dobili smo coine, cuvaj za kasnije
                    // Uvecaj broj koliko igrica se pohvalilo da je kliknuto

                    PlayerPrefs.SetString("InstaliranaIgrica" + i, "i");
                    koliko++;
                    izJave += "i";
                }
                else
                {
                    // vec je bilo, nece nista
                    izJave += "n";
                }
            }
            else
            {
                // nema igricu nek se odszka dok ne instalira
                izJave += "n";
            }
        }
    }
}
