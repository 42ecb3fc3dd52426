/*
 * Holds static flags and run values that other scripts share, such as the current score, length
 * and coin count read when a run ends. It also forwards calls to the Android activity by method
 * name.
 */
using UnityEngine;

public class KomunikacijaZmija : MonoBehaviour
{

    public static bool Chartboost;

    public static bool imaVideoReklame = false;
    public GameObject onemoguciKlikChartboost;
    public static bool zoveVideoReklameIzShop = false;

    private bool IzUnity = false;


    public static bool moguNotifikacije = true;

    public static bool prviPut = true;

    public static int trenutanSkor;
    public static int trenutnaDuzina;
    public static int brojKoina;

    /// <summary>
    /// Gets the current activity from UnityPlayer and calls the named Java method on it with one
    /// string argument; the using blocks dispose both Java handles afterwards.
    /// </summary>
    void PozoviEclipse(string imeFunkcije, string parametar) {

        Debug.Log("zove eclipse iz Zmijice: " + imeFunkcije);
        using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject androidObj = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                androidObj.Call(imeFunkcije,parametar);
            }
        }

    }

    void Awake()
    {


    }

    void PodesiNaPocetku()
    { 



    }


    public void OnemoguciResume() {


    }

    public void Reklame(string lok)
    {


    }

    public void ProveriVideoReklame()
    {
        PozoviEclipse("ProveraVideoReklama", "aaaa");

    }

    public void ProverioReklame(string pom)
    {

    }
    public void Vibriraj() {

    }

    public void VibrirajGameOver() {

    }

}
