/*
 * Spawns falling drops on a timed loop. On enable it builds three lists of slot positions from
 * levelSetup and configYPositions, then schedules DropOneItem. Each DropOneItem randomly picks a
 * size and a color, moves the first pooled object of that kind into activeFallingObjects at a
 * chosen slot, and reschedules itself. The delay gets shorter as more elements are caught. In
 * endless mode it stops itself after every 20 drops, and ActiveObjectsHolder can lower that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class FallingControll : MonoBehaviour
{
    /// <summary>
    /// X coordinates of the spawn slots for each drop size. Each list is paired index by index with
    /// the Y list of the same size.
    /// </summary>
    List<float> sizeOnePositions;
    List<float> sizeTwoPositions;
    List<float> sizeThreePositions;

    List<float> sizeOneYPositions;
    List<float> sizeTwoYPositions;
    List<float> sizeThreeYPositions;

    [Header("Color1 Stuff----------------")]
    public Transform sizeOneObjectsColor1;
    public Transform sizeTwoObjectsColor1;
    public Transform sizeThreeObjectsColor1;

    [Header("Color2 Stuff----------------")]
    public Transform sizeOneObjectsColor2;
    public Transform sizeTwoObjectsColor2;
    public Transform sizeThreeObjectsColor2;

    [Header("Main Stuff----------------")]
    public Transform activeFallingObjects;

    public float widthOfPlayField = 4.83f;
    float leftSideX;
    float rightSideX;
    float ofsetWidth;

    [HideInInspector]
    public int[] levelSetup;
    [HideInInspector]
    public float[] configYPositions;

    private int numberOfFallen;
    private int sizeOfPrevios;



	void Start () {
        timeDiference = Mathf.Clamp(Random.Range(0.7f, 1f), 0.4f, 1f);
	}


    void OnEnable()
    {
        SetDropPositions();

        // Cancelling first keeps a re-enable from running two drop loops at once.
        CancelInvoke("DropOneItem");
        Invoke("DropOneItem", 1f);
    }

    void OnDisable()
    {
        CancelInvoke("DropOneItem");
    }

    void SetDropPositions()
    {
        // With the default width of 4.83, the field runs from -2.415 to 2.415 and each of the 12
        // slot widths is 0.4025.
        leftSideX = -widthOfPlayField / 2f;
        rightSideX = -leftSideX;
        ofsetWidth = widthOfPlayField / 12f;

        SetDropPositionsSizeOne();
        SetDropPositionsSizeTwo();
        SetDropPositionsSizeThree();
    }




    bool canThrowObject2 = true;
    /// <summary>
    /// Gives one slot per cell, numbered across all groups. For example, levelSetup {3,2} gives
    /// five centres: -2.21375, -1.81125, -1.40875, -1.00625 and -0.60375.
    /// </summary>
    void SetDropPositionsSizeOne()
    {
        sizeOnePositions = new List<float>();
        sizeOneYPositions = new List<float>();
        int sum = 0;
        for (int i = 0; i < levelSetup.Length; i++)
        {
            for (int j = 0; j < levelSetup[i]; j++)
            {
                sizeOnePositions.Add(leftSideX + ((ofsetWidth / 2f) + ofsetWidth * sum));
                // Drops spawn 10 units above the Y value configured for their group.
                sizeOneYPositions.Add(configYPositions[i] + 10);
                sum++;
            }
        }
    }


    /// <summary>
    /// Places a slot on each boundary between two neighbouring cells of the same group, so a group
    /// of n cells gives n-1 slots. For {3,2} the slots are -2.0125 and -1.61 for the first group
    /// and -0.805 for the second.
    /// </summary>
    void SetDropPositionsSizeTwo()
    {
        sizeTwoPositions = new List<float>();
        sizeTwoYPositions = new List<float>();
        int sum = 0;
        float offsetInside = leftSideX;

        for (int i = 0; i < levelSetup.Length; i++)
        {
            if (levelSetup[i] > 1)
            {
                for (int j = 1; j < levelSetup[i]; j++)
                {
                    sizeTwoPositions.Add(offsetInside + ofsetWidth * j);
                    sizeTwoYPositions.Add(configYPositions[i] + 10);
                }
            }

            // Moves the running left edge past this group so that the next group's boundaries are
            // measured from its own start.
            offsetInside += ofsetWidth * levelSetup[i];
            sum += levelSetup[i];
        }

        // Levels whose groups all have one cell yield no size-two slots, and that disables
        // size-two drops.
        canThrowObject2 = true;
        if (sizeTwoPositions.Count == 0)
        {
            canThrowObject2 = false;
        }
    }



    bool canThrowObject3 = true;
    /// <summary>
    /// Places a slot on the centre of each middle cell in a run of three cells within one group. A
    /// group of n cells gives n-2 slots. For {3,2} this gives only -1.81125, the middle of the
    /// first group.
    /// </summary>
    void SetDropPositionsSizeThree()
    {
        sizeThreePositions = new List<float>();
        sizeThreeYPositions = new List<float>();

        float offsetInside = leftSideX;
        for (int i = 0; i < levelSetup.Length; i++)
        {
            if (levelSetup[i] > 2)
            {
                for (int j = 2; j < levelSetup[i]; j++)
                {
                    sizeThreePositions.Add(offsetInside + (ofsetWidth*j) - ofsetWidth*0.5f);
                    sizeThreeYPositions.Add(configYPositions[i] + 10);
                }
            }

            offsetInside += ofsetWidth * levelSetup[i];

        }
        Debug.Log("pozicije: " + sizeThreePositions.Count);
        canThrowObject3 = true;
        if (sizeThreePositions.Count == 0)
        {
                              canThrowObject3 = false;
        }
    }


    float timeDiference = 1f;

   

    void DropOneItem()
    {
        int canDropSize;

        int random = Random.Range(0, 100);

        // When both larger sizes are possible, only rolls of 61 to 99 (39%) choose uniformly among
        // all three sizes; the rest drop size one. When only size two is possible, size one and
        // size two are each picked half the time.
        if (canThrowObject3 && canThrowObject2 && random > 60)
        {
            canDropSize = Random.Range(0, 3);
        }
        else if (!canThrowObject3 && canThrowObject2)
        {
            canDropSize = Random.Range(0, 2);
        }
        else
        {
            canDropSize = 0;
        }

        
        if (canDropSize == 2)
        {
            if (Random.Range(0, 100) < 50)
            {
                DropSizeThreeColor1();
            }else
            {
                DropSizeThreeColor2();
            }
        }
        else if (canDropSize == 1)
        {
            if (Random.Range(0, 100) < 50)
            {
                DropSizeTwoColor1();
            }
            else
            {
                DropSizeTwoColor2();
            }
        }
        else
        {
            if (Random.Range(0, 100) < 50)
            {
                DropSizeOneColor1();
            }
            else
            {
                DropSizeOneColor2();
            }
        }

        // The range for the next delay narrows toward 0.4 as caught elements times difficulty
        // grows. For example, 50 caught at difficulty 10 gives a range of 0.5 to 0.9975, and the
        // result is then clamped to [0.4, 1].
        float floater = Mathf.Clamp(Random.Range(0.7f - MainController.s_numberOfCaughtElements * (MainController.s_difficultyOfCurrentLevel* 0.0004f), 1f - MainController.s_numberOfCaughtElements * (MainController.s_difficultyOfCurrentLevel * 0.000005f)), 0.4f, 1f);;
        // At any ordinary frame time the lerp factor is above 1 and Mathf.Lerp clamps it, so this
        // effectively sets timeDiference to floater.
        timeDiference = Mathf.Lerp(timeDiference, floater, Time.deltaTime * 2000f);
        // sizeOfPrevios was set by the drop just made: 0 for size one, 1 for size two and 2 for
        // size three. Larger drops get a longer pause before the next spawn.
        if (sizeOfPrevios == 1)
        {
            timeDiference += 0.1f;
        }
        else if (sizeOfPrevios == 2)
        {
            timeDiference += 0.2f;
        }
        else
        {
            timeDiference += 0.07f;
        }

        numberOfFallen ++;
        if (MainController.s_isEndlessLevel)
        {
            // In endless mode every 20th drop deactivates this object. That stops the loop until
            // it is enabled again, which reschedules it.
            if (numberOfFallen % 20 == 0)
            {
                Debug.Log("bacio 20 komada");
                CancelInvoke("DropOneItem");
                gameObject.SetActive(false);
            }
            else
            {
                Invoke("DropOneItem", timeDiference);
            }
        }
        else
        {
            Invoke("DropOneItem", timeDiference);
        }
    }


    public void DecreaseNumberOfFallen(int amount)
    {
        numberOfFallen -= amount;
    }


    void DropSizeOneColor1()
    {
        sizeOfPrevios = 0;
        // The two-argument integer Random.Range excludes its upper bound.
        int pickedOne = Random.Range(0, sizeOnePositions.Count - 1);

        // Takes the first pooled drop of this kind. The pool must have at least one child, or
        // GetChild throws.
        Transform drop = sizeOneObjectsColor1.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeOnePositions[pickedOne], sizeOneYPositions[pickedOne], 0);

        // The used slot is moved to the end of both lists in the same way, so X and Y stay paired
        // by index.
        float temp = sizeOnePositions[pickedOne];
        sizeOnePositions.RemoveAt(pickedOne);
        sizeOnePositions.Insert(sizeOnePositions.Count, temp);

        temp = sizeOneYPositions[pickedOne];
        sizeOneYPositions.RemoveAt(pickedOne);
        sizeOneYPositions.Insert(sizeOneYPositions.Count, temp);

        drop.gameObject.SetActive(true);

    }

    /// <summary>
    /// Same pattern as the size-one drop, using the boundary slots.
    /// </summary>
    void DropSizeTwoColor1()
    {
        sizeOfPrevios = 1;
        int pickedOne = Random.Range(0, sizeTwoPositions.Count - 1);

        Transform drop = sizeTwoObjectsColor1.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeTwoPositions[pickedOne], sizeTwoYPositions[pickedOne], 0);

        float temp = sizeTwoPositions[pickedOne];
        sizeTwoPositions.RemoveAt(pickedOne);
        sizeTwoPositions.Insert(sizeTwoPositions.Count, temp);

        temp = sizeTwoYPositions[pickedOne];
        sizeTwoYPositions.RemoveAt(pickedOne);
        sizeTwoYPositions.Insert(sizeTwoYPositions.Count, temp);

        drop.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same pattern again, using the middle-cell slots.
    /// </summary>
    void DropSizeThreeColor1()
    {
        sizeOfPrevios = 2;
        int pickedOne = Random.Range(0, sizeThreePositions.Count - 1);

        Transform drop = sizeThreeObjectsColor1.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeThreePositions[pickedOne], sizeThreeYPositions[pickedOne], 0);

        float temp = sizeThreePositions[pickedOne];
        sizeThreePositions.RemoveAt(pickedOne);
        sizeThreePositions.Insert(sizeThreePositions.Count, temp);

        temp = sizeThreeYPositions[pickedOne];
        sizeThreeYPositions.RemoveAt(pickedOne);
        sizeThreeYPositions.Insert(sizeThreeYPositions.Count, temp);

        drop.gameObject.SetActive(true);
    }




    /// <summary>
    /// Color2 version of the size-one drop: it shares the slot lists with color1, and only the pool
    /// differs.
    /// </summary>
    void DropSizeOneColor2()
    {
        sizeOfPrevios = 0;
        int pickedOne = Random.Range(0, sizeOnePositions.Count - 1);

        Transform drop = sizeOneObjectsColor2.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeOnePositions[pickedOne], sizeOneYPositions[pickedOne], 0);

        float temp = sizeOnePositions[pickedOne];
        sizeOnePositions.RemoveAt(pickedOne);
        sizeOnePositions.Insert(sizeOnePositions.Count, temp);

        temp = sizeOneYPositions[pickedOne];
        sizeOneYPositions.RemoveAt(pickedOne);
        sizeOneYPositions.Insert(sizeOneYPositions.Count, temp);

        drop.gameObject.SetActive(true);

    }

    void DropSizeTwoColor2()
    {
        sizeOfPrevios = 1;
        int pickedOne = Random.Range(0, sizeTwoPositions.Count - 1);

        Transform drop = sizeTwoObjectsColor2.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeTwoPositions[pickedOne], sizeTwoYPositions[pickedOne], 0);

        float temp = sizeTwoPositions[pickedOne];
        sizeTwoPositions.RemoveAt(pickedOne);
        sizeTwoPositions.Insert(sizeTwoPositions.Count, temp);

        temp = sizeTwoYPositions[pickedOne];
        sizeTwoYPositions.RemoveAt(pickedOne);
        sizeTwoYPositions.Insert(sizeTwoYPositions.Count, temp);

        drop.gameObject.SetActive(true);
    }

    void DropSizeThreeColor2()
    {
        sizeOfPrevios = 2;
        int pickedOne = Random.Range(0, sizeThreePositions.Count - 1);

        Transform drop = sizeThreeObjectsColor2.GetChild(0);
        drop.parent = activeFallingObjects;
        drop.position = new Vector3(sizeThreePositions[pickedOne], sizeThreeYPositions[pickedOne], 0);

        float temp = sizeThreePositions[pickedOne];
        sizeThreePositions.RemoveAt(pickedOne);
        sizeThreePositions.Insert(sizeThreePositions.Count, temp);

        temp = sizeThreeYPositions[pickedOne];
        sizeThreeYPositions.RemoveAt(pickedOne);
        sizeThreeYPositions.Insert(sizeThreeYPositions.Count, temp);

        drop.gameObject.SetActive(true);
    }
}
