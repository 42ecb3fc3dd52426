/*
 * Holds the coloring book's shared static settings and acts as its bridge to the Komunikacija
 * object, which is used only when that object is found in the scene. On Start it finds that
 * object, sets up the screens through ScreensControl, logs an entry event and reports an
 * achievement once every image has been finished. The share, banner, toast, gallery, ad and
 * analytics methods each forward to Komunikacija and do nothing when it was not found. Leaving the
 * book picks a target scene by design size and shows the loader.
 */
using UnityEngine;

public class CommunicationColoringPages : MonoBehaviour
{


    public DialogsControl dialogControl;
    public ScreensControl scrControl;
    public GameObject loader;
    public static bool TestMode = false;

    public static bool Editor = false;

    public static bool smallScreen = true;

    public static int numOfImages = 30; // specificirati tacan broj slika koje ima bojanka

    public static float verScrollPoz = 0; // pozicija vertikalni rol nije zabelezena

    /// <summary>
    /// Sized from numOfImages, which is initialized first, so it holds 30 zeros until filled
    /// elsewhere. ScreensControl searches it to find the next image.
    /// </summary>
    public static int[] imagesArrangeArray = new int[numOfImages];

    /// <summary>
    /// Identity order from 0 to 29, one entry per image.
    /// </summary>
    public static int[] OriginalImagesArrangeArray = new int[] {   0 , 1 , 2, 3 , 4 , 5 , 6 , 7 , 8 , 9 , 10 , 11 , 12 , 13 , 14 , 15 , 16 , 17 , 18 , 19 , 20 , 21 , 22 , 23 , 24 , 25 , 26 , 27 , 28 , 29 , };

    Komunikacija kom;

    private float vremeIzlaska;
    private float vremeVracanja;
    bool pauza;

    public static bool RoomDecorIzBojanke = false;




    void Start()
    {

        // kom must be assigned before the LogFlurryEvent call below, because every forwarding
        // method checks it.
        if (GameObject.Find("Komunikacija") != null) // ako je ucitavan iz bojanke kao poseban prikazivac
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        RoomDecorIzBojanke = false; // da se ne bi desio problem kod prikazivanja premium heda u glavnom meniju ( kada se debaguje sobica napravi se izeseca pijemum hat)


        pauza = true;


        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        scrControl.SetUPScreensStart();

  
        LogFlurryEvent("MiniIgrice:Ulaz Bojanka");



        int donePaintingCounter=0;

        // An image counts as finished when a "finishedTex" key for its index exists. The
        // achievement needs all 30 and an existing brojacAchivement object.
        for(int i=0;i<numOfImages;i++)
        {
            if(PlayerPrefs.HasKey("finishedTex"+i))
            {
                donePaintingCounter++;
            }
        }


        if (donePaintingCounter == numOfImages && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ObojeneSveSlikeBojanke();
        }

    }


    #region ukomunikacije pozivi


    public void InterstitialAds(string arg)
    {
        // A failed ad show is reported before the end-of-game ad request is forwarded.
        AndroidModel.AdShowFailed();

        if (kom != null)
        {
            kom.Reklame("KrajMiniIgrice");
        }

    }


    public void TurnOnBanner()
    {
        if (kom != null)
        {
            kom.RazneFunkcije("TurnOnBanner");
        }
    }

    public void TurnOffBanner()
    {
        if (kom != null)
        {
            kom.RazneFunkcije("TurnOffBanner");
        }

    }

    public void VideoWatchReaward(string arg)
    {

        if (GameObject.Find("DialogsControl") != null)
        {
            GameObject.Find("DialogsControl").SendMessage("TurnOffAllDialogs");
        }
        

        // The stored coin count and the live CoinsKontroler total are both raised by the same
        // reward. For example, 50 stored coins and a reward of 20 give 70.
        int tempMoney = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", tempMoney + Komunikacija.dobitakVideo);

        CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;

        if (GameObject.Find("Screens") != null)
        {
            GameObject.Find("Screens").GetComponent<ScreensControl>().OsveziBrojCoina();
        }

        GameObject.Find("6ShopZaCoinsEkran").SendMessage("OdgledaoVideoBojanke");

    }

  
    public void FaceImageShare(string arg)
    {
        if (kom != null)
        {
            kom.FaceShareSlike(arg);
        }

    }

    public void TwitterImageShare(string arg)
    {
        if (kom != null)
        {
            kom.TwitterShareSlike(arg);
        }
    }

    public void InstagramImageShare(string arg)
    {
        if (kom != null)
        {
            kom.InstagramShareSlike(arg);
        }

    }
    public void VKImageShare(string arg)
    {
    }

    public void SaveImage(string arg)
    {
        if (kom != null)
        {
            kom.OsveziGaleriju(arg);
        }
    }

    public void DefaultImageShare(string arg)
    {

        if (kom != null)
        {
            kom.DefaultShareSlike(arg);
        }
    }

    public void Toastuj(string arg)
    {
        if (kom != null)
        {
            kom.Toastuj(arg);
        }
    }

    public void LogFlurryEvent(string arg)
    {
        if (kom != null)
        {
            kom.LogujFlurryDogadjaj(arg);
        }
    }

    public void QuitFromApp()
    {
        // Designs smaller than 4 go to the coloring book's parent menu scene (24) and all others
        // to the main scene (2). With no stored value, the default of 6 picks scene 2.
        int sizeOfDesign = PlayerPrefs.GetInt("VelicinaPande", 6);

        if (sizeOfDesign < 4)
        {
            BeetweenScenesManager.sceneToLoad = 24; // parent menu bojanke
        }
        else
        {
            BeetweenScenesManager.sceneToLoad = 2; // main scene
        }

        // No scene is loaded here; the loader object is activated only after sceneToLoad has been
        // set.
        loader.SetActive(true);


        Debug.Log("Ucitaj Glavnu Scenu");
    }



    #endregion

    public void CheckAvailableMem()
    {
    }

    /// <summary>
    /// Calls the named Java method, with one string argument, on the current Unity Android
    /// activity. The using blocks release both Java references.
    /// </summary>
    void CallEclipse(string imeFunkcije, string parametar)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(imeFunkcije, parametar);
            }
        }
    }


    void OnApplicationPause(bool arg)
    {
    }
}
