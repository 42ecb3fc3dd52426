/*
 * Restores the saved language and unlocked worlds from PlayerPrefs when the component wakes, or
 * records world 0 as unlocked on first run. The results sit in static fields that other scripts
 * can read without a reference to this component.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

public class GeneralPreferences : MonoBehaviour
{

    public static string currentLanguage = "Engleski";
    public static bool chartboostIsShown = false;
    public static int sessionNumber;
    public static List<int> unlockedWorlds;
    public static bool isEndlessUnlocked = true;
    public static bool returningFromGameplay = false;
    public static int activeWorld;
    public AudioMixer mixer;



    void Awake()
    {
        // A new list on each Awake keeps a repeated load from adding duplicate world indices.
        unlockedWorlds = new List<int>();

        if (PlayerPrefs.HasKey("gameWasStartedBefore"))
        {
            LoadPreferences();
        }
        else
        {
            InitialisePreferencesForTheFirstTime();
        }
    }


    void InitialisePreferencesForTheFirstTime()
    {
        // Only the presence of these keys matters, since loading checks them with HasKey.
        PlayerPrefs.SetString("worldUnlocked" + 0, "aaa");
        unlockedWorlds.Add(0);
        PlayerPrefs.SetString("gameWasStartedBefore", "aaa");
    }

    void LoadPreferences()
    {       
        currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");
        // The language is set first so the receiver can read it; a scene without an object named
        // xmlParser makes Find return null and this call throw.
        GameObject.Find("xmlParser").SendMessage("ChangeLanguage");
      
        // Only worlds 0 to 7 are checked.
        for (int i = 0; i < 8; i++)
        {
            if (PlayerPrefs.HasKey("worldUnlocked" + i))
            {
                unlockedWorlds.Add(i);
            }
        }

        currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");

    }


    void CancelLocalNotifications()
    {
    }


}
