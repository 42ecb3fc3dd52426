/*
 * Keeps the screen awake and, through two inspector switches, can wipe all saved preferences or
 * unlock worlds 0 to 7 and set progress 5 for worlds 1 to 8.
 */
using UnityEngine;

public class PermanentStuff : MonoBehaviour
{
    public bool deleteAll = false;
    public bool unlockAll = false;
	void Awake()
	{


        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The wipe runs before the unlock step, so with both switches on only the unlocks remain.
        if (deleteAll)
            PlayerPrefs.DeleteAll();

        if (unlockAll)
        {
            for (int i = 0; i < 8; i++)
            {
                PlayerPrefs.SetString("worldUnlocked" + i, "aaa");
            }

			for(int i=1;i<9;i++)
			{
				PlayerPrefs.SetInt("ProgressWorld"+i,5);
			}

		}
	}
}
