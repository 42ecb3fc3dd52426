/*
 * Switches between the coloring book's screens, tracks which image is open and manages the coins
 * kept in the "brojKoina" preference. SetUPScreensStart, called from
 * CommunicationColoringPages.Start, refreshes the coins, hides every screen and points the main
 * camera at a big or small render texture. It then shows the main menu or, when nextImage is set,
 * moves to the image that follows textureNum in the arranged order. One screen is active at a time
 * and the last one opened can be restored, and the coin labels are refreshed again whenever the
 * app resumes.
 */
using UnityEngine;

public class ScreensControl : MonoBehaviour
{

    /// <summary>
    /// Holds the id of the image being painted, not its position in the order, and is shared with
    /// other scripts.
    /// </summary>
    public static int textureNum;
    int lastOpened;

    public DialogsControl dialogCon;

    public PaintControlLogic paintControl;
    public GameObject[] screens;

    SoundControl soundCtrl;

    public static bool nextImage = false;
    public static bool subscribeFromSettings = false;

    public RenderTexture bigRT;
    public RenderTexture smallRT;
    public Material rtMat;

    public Camera mainCam;

    public TextMesh[] coinsNum;

    bool pauza;





    void Start()
    {
        pauza = true;

    }

    public void SetUPScreensStart()
    {
        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }

        OsveziBrojCoina();
        TurnOffAllScreens();
        SetUpMainCam();

        if (!nextImage)
            EnableScreen(0); // glavni meni
        else
        {
            int tempIndex = 0;

            // Finds the position of the current image. If the image is absent, tempIndex stays 0,
            // so the next image is the one at position 1.
            for (int i = 0; i < CommunicationColoringPages.imagesArrangeArray.Length; i++)
            {
                if (textureNum == CommunicationColoringPages.imagesArrangeArray[i])
                {
                    tempIndex = i;
                    break; // izadji iz fora imamo i
                }


            }

            Debug.Log("Redni Broj Slike ScreenControl " + tempIndex);

            tempIndex++;

            // For example, an image at position 7 moves on to position 8. From position 29 the
            // index becomes 30, which equals numOfImages, so textureNum resets and the scene
            // reloads with nextImage cleared, which shows the main menu.
            if (tempIndex < CommunicationColoringPages.numOfImages)
            {
                textureNum = CommunicationColoringPages.imagesArrangeArray[tempIndex];


                OpenNextImage();


            }
            else
            {
                textureNum = 0;
                nextImage = false;

                UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            }

            Debug.Log("NextSlika: " + textureNum);
        }



        if (soundCtrl != null)
        {
            soundCtrl.PustiZvuk(4); // puzta zvuk intro
        }



    }

    public void EnableScreen(int arg)
    {

        for (int i = 0; i < screens.Length; i++)
        {
            if (screens[i] != null)
                screens[i].SetActive(false);
        }


        // Remembered so that EnableLastScreen can return to this screen.
        lastOpened = arg;

        if (screens[arg] != null)
            screens[arg].SetActive(true);
    }

    public void EnableLastScreen()
    {
        for (int i = 0; i < screens.Length; i++)
        {
            if (screens[i] != null)
                screens[i].SetActive(false);
        }


        if (screens[lastOpened] != null)
            screens[lastOpened].SetActive(true);
    }

    void TurnOffAllScreens()
    {
        for (int i = 0; i < screens.Length; i++)
        {
            if (screens[i] != null)
                screens[i].SetActive(false);
        }
    }

    void SetUpMainCam()
    {
        // The camera output and the material that displays it must use the same texture.
        if (!CommunicationColoringPages.smallScreen)
        {
            mainCam.targetTexture = bigRT;
            rtMat.mainTexture = bigRT;
        }
        else
        {
            mainCam.targetTexture = smallRT;
            rtMat.mainTexture = smallRT;
        }
    }

    public void DestroyInActiveScreens()
    {


        // Destroys screens 0 and 4, then frees assets that are no longer referenced.
        Destroy(screens[0]);
        Destroy(screens[4]);
        Resources.UnloadUnusedAssets();
    }


    public void OpenImageFromLibrary()
    {
        Debug.Log("Otvara sliku bespaltna posle akcije " + textureNum);

        EnableScreen(1);
        paintControl.SetUpPaintPlane("library"); // lib je za libraru

    }

    public void OpenNextImage()
    {


        // A locked next image leaves nextImage set and falls back to the main menu.
        if (PlayerPrefs.HasKey("unlocked" + textureNum))
        {

            Debug.Log("Otvara next sliku bespaltna posle akcije " + textureNum);
            EnableScreen(1);
            paintControl.SetUpPaintPlane("library"); // lib je za libraru

            nextImage = false;

        }
        else
        {
            EnableScreen(0);
        }


    }

    public bool BuyWithCoins(int price)
    {


        Debug.Log("Proverava Kupovinu za Cenu " + price);

        // With no stored value the player starts with 1000. For example, 1000 coins and a price of
        // 300 leave 700 stored and shown and return true, while a price of 1200 returns false and
        // changes nothing. The global CoinsKontroler total is set by OsveziBrojCoina, not here.
        int currentCoins = PlayerPrefs.GetInt("brojKoina", 1000);



        if (currentCoins >= price) // ima para
        {
            currentCoins -= price;

            PlayerPrefs.SetInt("brojKoina", currentCoins);



            for (int i = 0; i < coinsNum.Length; i++)
            {
                if (coinsNum[i] != null)
                {
                    coinsNum[i].text = currentCoins.ToString();
                }
            }


            return true;
        }

        return false;
    }

    public void OsveziBrojCoina()
    {
        int currentCoins = PlayerPrefs.GetInt("brojKoina", 1000);

        for (int i = 0; i < coinsNum.Length; i++)
        {
            if (coinsNum[i] != null)
            {
                coinsNum[i].text = currentCoins.ToString();
            }
        }

        CoinsKontroler.brojKoina = currentCoins; // da se izmeni globalno prikazivanje coina

    }

    public static bool InternetStatus()
    {
        // Any reachability other than NotReachable, whether carrier data or a local network,
        // counts as online.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {

            return true;
        }


        return false;
    }

    bool FreeImage()
    {

        int the4Cond = 0;

        // A missing ImaFacebook or ImaTwitter key satisfies the matching social condition, but the
        // email subscription is always required. All four conditions plus no video ads return
        // true.
        if (PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
        {
            the4Cond++;
        }

        if (PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            the4Cond++;
        }

        if (PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
        {
            the4Cond++;
        }

        if (PlayerPrefs.HasKey("emailSubscribe"))
        {
            the4Cond++;
        }

        if (the4Cond == 4 && !Komunikacija.imaVideoReklame)
        {
            return true;
        }

        return false;
    }

    void OnApplicationPause(bool arg)
    {

        // pauza is set only in Start, so only resumes (arg false) that happen after Start refresh
        // the coins.
        if (pauza)
        {
            if (!arg)
            {
                OsveziBrojCoina();
            }
        }
    }
}
